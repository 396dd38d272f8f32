/*
 * Builds the MAUI app: it registers fonts and the main page, then merges the embedded
 * appsettings.json into the app configuration. It also wires the services that controllers resolve
 * later: FTP image upload, JPEG processing, an API-backed generic persistence provider, a shared
 * HttpClient and TCP messaging.
 */
using Raltetor.Src.Persistence;
using Microsoft.Extensions.Configuration;
using System.Reflection;

namespace Raltetor
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder()
                .UseMauiApp<App>()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                    fonts.AddFont("Daylight.otf", "Daylight");
                });


            builder.Services.AddSingleton<MainPage>();

            // The resource name is the default namespace plus the file name, so appsettings.json
            // has to be built as an embedded resource.
            Assembly assembly = Assembly.GetExecutingAssembly();
            using Stream appSettingsStream = assembly.GetManifestResourceStream("Raltetor.appsettings.json")!;
            IConfigurationRoot configuration = new ConfigurationBuilder()
                .AddJsonStream(appSettingsStream)
                .Build();

            // Merging makes these settings available through the built app's configuration as well
            // as the local variable.
            builder.Configuration.AddConfiguration(configuration);

            // FtpCredentials is built on first request, taking the server URL from the
            // Ftp:ServerUrl key and a remote directory path. The open generic registration lets
            // IPersistenceProvider of Person, Match or any other type resolve to the matching
            // ApiPersistenceProvider.
            builder.Services
                .AddSingleton(s => new FtpCredentials(

                    // never in productive code
                    configuration["Ftp:ServerUrl"],
                    "<FTP_USER>",
                    "<FTP_PASSWORD>",
                    "httpdocs/weblinks/raltetor/")
                    )
                .AddTransient<IImageProcessor, JpegProcessor>()
                .AddTransient<IImageCloudService, FtpCloudService>()
                .AddScoped(typeof(IPersistenceProvider<>), typeof(ApiPersistenceProvider<>))
                .AddSingleton(typeof(HttpClient), new HttpClient())
                .AddScoped(typeof(Src.Messaging.IMessagingService), typeof(Src.Messaging.TcpMessagingService));

            return builder.Build();
        }
    }
}
