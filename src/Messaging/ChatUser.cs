/*
 * Plain data holder pairing a chat user's display name with a UID.
 */
namespace Raltetor.Src.Messaging {
    public class ChatUser {
        public string Username { get; set; }

        public string UID { get; set; }
    }
}
