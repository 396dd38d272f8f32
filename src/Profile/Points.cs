/*
 * Stores one integer score per sign name; SternzeichenMatch uses it as its Ranking.
 */
namespace Raltetor.Profile
{
    /// <summary>
    /// Every score is 0 until it is set.
    /// </summary>
    public class Points
    {
       public int Steinbock { get; set; }
       public int Wassermann { get; set; }
       public int Fische { get; set; }
       public int Widder { get; set; }
       public int Stier { get; set; }
       public int Zwillinge { get; set; }
       public int Krebs { get; set; }
       public int Loewe { get; set; }
       public int Jungfrau { get; set; }
       public int Waage { get; set; }
       public int Skorpion { get; set; }
       public int Schuetze { get; set; }
  



    }
}
