// Backend stand-in (see Program.cs): the chat server that TcpMessagingService talks to, in the
// packets of the app's PacketBuilder and PacketReader (opcodes in the README).
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Raltetor.Src.Messaging.IO;

namespace Raltetor.Backend;

public sealed class ChatServer
{
    const byte ConnectOpCode = 1;
    const byte MessageOpCode = 5;

    readonly Store store;
    readonly TcpListener listener;
    readonly Dictionary<int, List<NetworkStream>> connected = new Dictionary<int, List<NetworkStream>>();

    public ChatServer(Store store, int port)
    {
        this.store = store;
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public void Start()
    {
        listener.Start();
        _ = AcceptClients();
    }

    public void Stop() => listener.Stop();

    async Task AcceptClients()
    {
        try
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException)
        {
            // stopped
        }
    }

    void Serve(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        PacketReader reader = new PacketReader(stream);
        int accountId = 0;
        try
        {
            while (true)
            {
                byte opcode = reader.ReadByte();
                if (opcode == ConnectOpCode)
                {
                    accountId = int.Parse(reader.ReadMessage());
                    lock (connected)
                    {
                        if (!connected.TryGetValue(accountId, out List<NetworkStream>? streams))
                            connected[accountId] = streams = new List<NetworkStream>();
                        streams.Add(stream);
                    }
                }
                else if (opcode == MessageOpCode)
                {
                    int receiverId = int.Parse(reader.ReadMessage());
                    Deliver(accountId, receiverId, reader.ReadMessage());
                }
                else
                {
                    break;
                }
            }
        }
        catch (IOException)
        {
            // the app went away
        }
        finally
        {
            lock (connected)
            {
                if (connected.TryGetValue(accountId, out List<NetworkStream>? streams))
                    streams.Remove(stream);
            }
            client.Dispose();
        }
    }

    /// <summary>
    /// Stores the message, appends it to the chat of the two and passes it to the receiver's
    /// open connections.
    /// </summary>
    void Deliver(int senderId, int receiverId, string text)
    {
        JsonObject message = store.Create("Message", new JsonObject
        {
            ["SenderId"] = senderId,
            ["ReceiverId"] = receiverId,
            ["Content"] = text,
            ["TimeSent"] = DateTime.Now,
        })!;
        store.AppendToChat(senderId, receiverId, (int)message["Id"]!);

        PacketBuilder packet = new PacketBuilder();
        packet.WriteOpCode(MessageOpCode);
        packet.WriteString(senderId.ToString());
        packet.WriteString(text);
        byte[] bytes = packet.GetPacketBytes();

        List<NetworkStream> receivers;
        lock (connected)
        {
            receivers = connected.TryGetValue(receiverId, out List<NetworkStream>? streams) ? streams.ToList() : new List<NetworkStream>();
        }
        foreach (NetworkStream receiver in receivers)
        {
            try
            {
                lock (receiver)
                {
                    receiver.Write(bytes);
                }
            }
            catch (Exception e) when (e is IOException or ObjectDisposedException)
            {
                // that connection is closing
            }
        }
    }
}
