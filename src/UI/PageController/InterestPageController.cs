/*
 * Internal class holding only an empty constructor; it does no work.
 */
namespace Raltetor.Src.UI.PageController {
    internal class InterestPageController {
        public InterestPageController() {
            

        }

       
    }
}
