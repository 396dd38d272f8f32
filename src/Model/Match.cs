/*
 * Pairs two persons by id with a points score for their match.
 */
namespace Raltetor.Src.Model {
    public class Match : ModelBase {

        public int PersonAId { get; set; }

        public int PersonBId { get; set; }

        public int Points { get; set; }
    }
}
