/*
 * Records one person liking another by id, and whether it is mutual.
 */
namespace Raltetor.Src.Model {
    public class Like : ModelBase {

        public int LikerId { get; set; }

        public int LikedId { get; set; }

        public bool IsMutual { get; set; }
    }
}
