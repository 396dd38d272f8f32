/*
 * Checks matching and chat end to end. MutualLike registers two people, has each like the other
 * through the device, and then signs the second one in. OtherDevice gives the first person a
 * second TcpMessagingService connection, so messages can be sent and received outside the device.
 * The tests check the matches tab, delivery both ways, history order and the profile opened from a
 * chat. PacketTests checks the packet format on its own over a loopback socket.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Raltetor.Src.Messaging;
using Raltetor.Src.Messaging.IO;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;

namespace Raltetor.Tests;

[Collection("App")]
public class ChatTests
{
    readonly AppFixture app;

    public ChatTests(AppFixture app) => this.app = app;

    /// <summary>
    /// Two people who like each other, the second signed in on the device.
    /// </summary>
    (Person other, string me) MutualLike()
    {
        string other = AppFixture.NewName("her"), me = AppFixture.NewName("him");
        app.Register(other, "pw", "1985-08-01", "08:00");
        app.Register(me, "pw");
        // Register leaves "me" signed in, so this like goes from me to the other person; the two
        // Logins below switch sides for the returned like and end signed in as me.
        app.Do("tab 2", $"tap {other}", "tap LikeButton");
        app.Login(other, "pw");
        app.Do("tab 2", $"tap {me}", "tap LikeButton");
        app.Login(me, "pw");
        // Reads the other person back from the backend by name, so the returned Person holds the
        // stored fields that OtherDevice and the chat checks use.
        return (new ApiPersistenceProvider<Person>(new HttpClient(), Configuration()).GetByProperty("Name", other).Result!.Single(), me);
    }

    static IConfiguration Configuration() => new ConfigurationBuilder()
        .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "raltetor.appsettings.json")).Build();

    /// <summary>
    /// The other person's side of the chat: the app's own messaging service on its own connection.
    /// </summary>
    static TcpMessagingService OtherDevice(Person account, BlockingCollection<string> received)
    {
        IConfiguration configuration = Configuration();
        TcpMessagingService messaging = new TcpMessagingService(configuration, new ApiPersistenceProvider<Person>(new HttpClient(), configuration));
        // Each message is queued as "sender: text", so tests can wait for it with TryTake and a
        // timeout.
        messaging.MessageReceived += (sender, message) => received.Add($"{sender.Name}: {message}");
        messaging.ConnectAsync(account).Wait();
        return messaging;
    }

    [Fact]
    public void MatchesListsEachMutualLikeOnceWithoutScore()
    {
        (Person other, string me) = MutualLike();
        string oneSided = AppFixture.NewName("fan");
        app.Register(oneSided, "pw", "1978-11-30", "22:10");
        app.Do("tab 2", $"tap {me}", "tap LikeButton");
        app.Login(me, "pw");

        string matches = app.Do("tab 3");
        // Exactly one line starts with the other person's name, and once trimmed it is only "Item:
        // name |", so neither description text nor a score follows.
        Assert.Equal($"Item: {other.Name} |", Assert.Single(matches.Split('\n'), line => line.StartsWith($"Item: {other.Name} |")).Trim());
        // A one-sided like from "fan" must not make a match.
        Assert.DoesNotContain(oneSided, matches);

        app.Login(other.Name, "pw");
        Assert.Contains($"Item: {me} |", app.Do("tab 3"));
    }

    [Fact]
    public void ChatSendsAndReceivesAtOnce()
    {
        (Person other, string me) = MutualLike();
        BlockingCollection<string> received = new BlockingCollection<string>();
        TcpMessagingService otherDevice = OtherDevice(other, received);

        Assert.Contains("=== ChatPage ===", app.Do("tab 3", $"tap {other.Name}"));
        // "send.png" finds the send ImageButton by its image file, which Find treats as its shown
        // text.
        string sent = app.Do("type Input Hallo du", "tap send.png");
        Assert.Contains("Own message: Hallo du\n", sent);
        Assert.Contains("Editor Input: \"\"", sent);
        Assert.True(received.TryTake(out string? message, 5000));
        Assert.Equal($"{me}: Hallo du", message);

        otherDevice.SendMessageAsync(Global.account, "Hallo zurück").Wait();
        // Gives the incoming message time to reach the device before the screen is printed.
        Thread.Sleep(500);
        Assert.Contains("Their message: Hallo zurück\n", app.Do("show"));

        // A message of only spaces is neither shown nor sent, so the chat stores exactly two
        // message ids: "Hallo du" and "Hallo zurück".
        Assert.DoesNotContain("Own message:    ", app.Do("type Input    ", "tap send.png"));
        Assert.False(received.TryTake(out _, 500));
        Assert.Equal(2, app.Stored("Chat", "PersonAId", Global.account.Id).Single()!["MessageIds"]!.AsArray().Count);
    }

    [Fact]
    public void ReopenedChatShowsTheHistoryInOrder()
    {
        (Person other, string me) = MutualLike();
        TcpMessagingService otherDevice = OtherDevice(other, new BlockingCollection<string>());
        app.Do("tab 3", $"tap {other.Name}", "type Input eins", "tap send.png");
        otherDevice.SendMessageAsync(Global.account, "zwei").Wait();
        app.Do("type Input drei", "tap send.png");

        string history = app.Do("back", $"tap {other.Name}");
        // Own messages print after 20 spaces and theirs with none; Contains matches from the first
        // "Own message", so the expected text holds the indent only before "drei".
        Assert.Contains("Own message: eins\nTheir message: zwei\n                    Own message: drei\n", history);
    }

    [Fact]
    public void ChatPictureOpensTheProfileWithoutLikeButton()
    {
        (Person other, string me) = MutualLike();
        app.Do("tab 3", $"tap {other.Name}");
        string profile = app.Do("tap Img_ProfilePic");
        Assert.StartsWith("=== SelfProfileViewPage ===", profile);
        Assert.Contains($"Lab_ProfileName: {other.Name}\n", profile);
        // Opened from a chat, the profile page offers no like button.
        Assert.DoesNotContain("LikeButton", profile);
    }

}

public class PacketTests
{
    [Fact]
    public void PacketsRoundTripEvenWhenLongerThanOneRead()
    {
        // Port 0 lets the system pick a free port; the listener stops once the single connection
        // is accepted.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using TcpClient sender = new TcpClient();
        sender.Connect((IPEndPoint)listener.LocalEndpoint);
        using TcpClient receiver = listener.AcceptTcpClient();
        listener.Stop();

        // "Grüße " is 6 characters but 8 UTF-8 bytes, so the text is 240000 characters and 320000
        // bytes, far more than one read returns.
        string longText = string.Concat(Enumerable.Repeat("Grüße ", 40000));
        PacketBuilder packet = new PacketBuilder();
        packet.WriteOpCode(TcpMessagingService.MessageOpCode);
        packet.WriteString("42");
        packet.WriteString(longText);
        // Started without waiting, since a write this large may not finish until the reader below
        // drains the socket.
        Task sending = sender.GetStream().WriteAsync(packet.GetPacketBytes()).AsTask();

        PacketReader reader = new PacketReader(receiver.GetStream());
        Assert.Equal(TcpMessagingService.MessageOpCode, reader.ReadByte());
        Assert.Equal("42", reader.ReadMessage());
        Assert.Equal(longText, reader.ReadMessage());
        sending.Wait();
    }
}
