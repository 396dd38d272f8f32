/*
 * Stores a chat between two persons by their ids, with its message ids.
 */
using System.Collections.Generic;


namespace Raltetor.Src.Model {
    public class Chat : ModelBase {
        public int PersonAId { get; set; }

        public int PersonBId { get; set; }

        public ICollection<int> MessageIds { get; set; }
    }
}
