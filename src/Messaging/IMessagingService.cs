using Raltetor.Src.Model;

namespace Raltetor.Src.Messaging
{
    public interface IMessagingService
    {
        /// <summary>
        /// Raised off the UI thread for each message the chat server passes on.
        /// </summary>
        event Action<Person, string>? MessageReceived;

        Task ConnectAsync(Person account);

        Task SendMessageAsync(Person receiver, string message);
    }
}
