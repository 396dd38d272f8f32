using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Raltetor.Src.Messaging.IO;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;

namespace Raltetor.Src.Messaging
{
    /// <summary>
    /// Talks to the chat server at the "Chat:Host" and "Chat:Port" settings in PacketBuilder's
    /// packets: ConnectOpCode with the account's id announces the account; MessageOpCode carries
    /// the other person's id, then the text (to the server the receiver, from it the sender).
    /// </summary>
    public class TcpMessagingService : IMessagingService
    {
        public const byte ConnectOpCode = 1;
        public const byte MessageOpCode = 5;

        private readonly IConfiguration configuration;
        private readonly IPersistenceProvider<Person> personPersistence;
        private TcpClient? client;
        private int connectedAccountId;

        public event Action<Person, string>? MessageReceived;

        public TcpMessagingService(IConfiguration configuration, IPersistenceProvider<Person> personPersistence)
        {
            this.configuration = configuration;
            this.personPersistence = personPersistence;
        }

        /// <summary>
        /// Keeps an open connection of the same account; another account connects anew.
        /// </summary>
        public async Task ConnectAsync(Person account)
        {
            if (client != null && connectedAccountId == account.Id)
                return;

            client?.Dispose();
            client = new TcpClient();
            await client.ConnectAsync(configuration["Chat:Host"]!, int.Parse(configuration["Chat:Port"]!));
            connectedAccountId = account.Id;

            PacketBuilder connectPacket = new PacketBuilder();
            connectPacket.WriteOpCode(ConnectOpCode);
            connectPacket.WriteString(account.Id.ToString());
            await client.GetStream().WriteAsync(connectPacket.GetPacketBytes());

            TcpClient connection = client;
            _ = Task.Run(() => ReadPackets(connection));
        }

        public async Task SendMessageAsync(Person receiver, string message)
        {
            PacketBuilder messagePacket = new PacketBuilder();
            messagePacket.WriteOpCode(MessageOpCode);
            messagePacket.WriteString(receiver.Id.ToString());
            messagePacket.WriteString(message);
            await client!.GetStream().WriteAsync(messagePacket.GetPacketBytes());
        }

        private async Task ReadPackets(TcpClient connection)
        {
            PacketReader reader = new PacketReader(connection.GetStream());
            try
            {
                while (reader.ReadByte() == MessageOpCode)
                {
                    int senderId = int.Parse(reader.ReadMessage());
                    string message = reader.ReadMessage();

                    Person? sender = await personPersistence.GetById(senderId);
                    if (sender != null)
                        MessageReceived?.Invoke(sender, message);
                }
            }
            catch (Exception e) when (e is IOException or ObjectDisposedException)
            {
                // The connection was closed: by the server, or by a new ConnectAsync.
            }
        }
    }
}
