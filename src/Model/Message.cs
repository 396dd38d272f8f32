/*
 * One chat message: sender and receiver ids, text, and send time.
 */
using System;

namespace Raltetor.Src.Model {
    public class Message : ModelBase {
        public int SenderId { get; set; }

        public int ReceiverId { get; set; }

        public string Content { get; set; }

        public DateTime TimeSent { get; set; }
    }
}
