extern alias backend;

using System.Diagnostics;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using backend::Raltetor.Backend;
using Raltetor.Device;

namespace Raltetor.Tests;

/// <summary>
/// The app on the device stand-in, as the start command runs it, with the backend stand-in and
/// an FTP server; one per test run, since the app runs once per process.
/// </summary>
public sealed class AppFixture : IDisposable
{
    public static readonly JsonNode Settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "raltetor.appsettings.json")))!;

    public readonly DeviceHost Device;
    public readonly HttpClient Rest = new HttpClient { BaseAddress = new Uri((string)Settings["Backend"]!["Url"]!) };
    public readonly string FtpFolder = Directory.CreateTempSubdirectory("raltetor-ftp").FullName;
    WebApplication backend;
    readonly Process ftp;

    public AppFixture()
    {
        backend = StartBackend();
        Directory.CreateDirectory(Path.Combine(FtpFolder, "httpdocs/weblinks/raltetor"));
        ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", new[]
        {
            "-m", "pyftpdlib", "-i", "127.0.0.1", "-p", "2121", "-w", "-d", FtpFolder, "-u", "<FTP_USER>", "-P", "<FTP_PASSWORD>",
        }) { RedirectStandardError = true, RedirectStandardOutput = true })!;
        ftp.BeginErrorReadLine();
        ftp.BeginOutputReadLine();
        WaitForPort(2121);
        Device = DeviceHost.Start(TextWriter.Null);
    }

    static WebApplication StartBackend()
    {
        WebApplication app = BackendServer.Build(Array.Empty<string>());
        app.StartAsync().Wait();
        return app;
    }

    static void WaitForPort(int port)
    {
        for (int tries = 0; tries < 100; tries++)
        {
            try
            {
                using TcpClient probe = new TcpClient("127.0.0.1", port);
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        throw new TimeoutException($"Nothing answers on port {port}.");
    }

    /// <summary>
    /// Runs the test's code while the backend is down; it comes back empty.
    /// </summary>
    public void WithoutBackend(Action action)
    {
        backend.StopAsync().Wait();
        try
        {
            action();
        }
        finally
        {
            backend = StartBackend();
        }
    }

    /// <summary>
    /// Device commands, one a line; returns what the device printed for them.
    /// </summary>
    public string Do(params string[] lines) => string.Concat(lines.Select(Device.Do));

    /// <summary>
    /// The start page, with no one signed in, as after logging out.
    /// </summary>
    public string StartPage()
    {
        Device.OnUiThread(() => Application.Current!.MainPage = new MainPage_AppShell());
        Device.OnUiThread(() => Global.account = null!);
        return Do("show");
    }

    public static string NewName(string name) => name + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Registers from the start page; the app then shows the own profile.
    /// </summary>
    public string Register(string name, string password, string date = "1990-03-12", string time = "14:35")
    {
        StartPage();
        return Do("tap Registrieren", $"type TBox_Username {name}", $"type TBox_Password {password}",
            $"date DatePick_Birthdate {date}", $"time TimePick_Birthtime {time}", "tap Registrieren");
    }

    public string Login(string name, string password)
    {
        StartPage();
        return Do("tap Anmelden", $"type TBox_Username {name}", $"type TBox_Password {password}", "tap Login");
    }

    /// <summary>
    /// The stored items of a model type whose property has the value, as the backend holds them.
    /// </summary>
    public JsonArray Stored(string type, string property, object value)
        => JsonNode.Parse(Rest.GetStringAsync($"{type}?{property}={value}").Result)!.AsArray();

    public void Dispose()
    {
        ftp.Kill();
        backend.StopAsync().Wait();
        Directory.Delete(FtpFolder, true);
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
