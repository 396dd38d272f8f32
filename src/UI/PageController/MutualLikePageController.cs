/*
 * Gathers the account's likes from both directions, keeps the mutual ones and shows one
 * ProfileListItem per other person. A tap then looks up the chat the two share, if any, and pushes
 * a ChatPage for that person. Both methods read Global.account, so it must be set before the page
 * fills its list.
 */
using Raltetor.CustomControls;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Raltetor.Src.UI.PageInterfaces;

namespace Raltetor.Src.UI.PageController
{
    /// <summary>
    /// Lists the people who share a mutual like with the account; tapping one opens the chat.
    /// </summary>
    public class MutualLikePageController
    {
        private readonly IMutualLikePage page;
        private readonly IPersistenceProvider<Person> personPersistence;
        private readonly IPersistenceProvider<Like> likePersistence;
        private readonly IPersistenceProvider<Chat> chatPersistence;

        public MutualLikePageController(IMutualLikePage page)
        {
            this.page = page;
            // The stores are resolved through the main page's MauiContext, so
            // Application.Current.MainPage and its Handler must exist when the page builds this
            // controller.
            personPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
            likePersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Like>>();
            chatPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Chat>>();
        }

        public async void FillMutualLikeList()
        {
            string accountId = Global.account.Id.ToString();
            // The account can be on either side of a like.
            ICollection<Like> likes = await likePersistence.GetByProperty("LikerId", accountId) ?? new List<Like>();
            // GetByProperty gives null when nothing matches, and the ?? keeps the loop and the Add
            // from failing.
            foreach (Like like in await likePersistence.GetByProperty("LikedId", accountId) ?? new List<Like>())
            {
                likes.Add(like);
            }

            // The other person's id is whichever side is not the account, and Distinct shows each
            // person once: for account 1, mutual likes 1→7 and 7→1 both give 7, listed once.
            IEnumerable<int> otherIds = likes
                .Where(like => like.IsMutual)
                .Select(like => like.LikerId == Global.account.Id ? like.LikedId : like.LikerId)
                .Distinct();

            foreach (int otherId in otherIds)
            {
                // A deleted account leaves its likes behind.
                Person? person = await personPersistence.GetById(otherId);
                if (person == null)
                    continue;

                // ScoreVisibility is off, so this list shows no match score.
                ProfileListItem listItem = new ProfileListItem()
                {
                    LinkedMatch = person,
                    ScoreVisibility = false
                };
                // The handler reads the person back from the tapped item's LinkedMatch.
                listItem.clickEvent += MutualLikeClickEvent;
                page.mutualLikeViewList.Add(listItem);
            }
        }

        /// <summary>
        /// Opens the chat with the stored Chat of the two, or null before their first message.
        /// </summary>
        private async void MutualLikeClickEvent(object? sender, EventArgs e)
        {
            Person person = ((ProfileListItem)sender!).LinkedMatch;
            string accountId = Global.account.Id.ToString();

            // The same two-sided lookup as for likes, this time over the chat store.
            ICollection<Chat> chats = await chatPersistence.GetByProperty("PersonAId", accountId) ?? new List<Chat>();
            foreach (Chat chat in await chatPersistence.GetByProperty("PersonBId", accountId) ?? new List<Chat>())
            {
                chats.Add(chat);
            }

            // Every chat here already holds the account, so a match on either side means the chat
            // is between the two: for account 1, chats (1, 7) and (7, 1) both match person 7.
            Chat? sharedChat = chats.FirstOrDefault(chat => chat.PersonAId == person.Id || chat.PersonBId == person.Id);
            await page.navigation.PushAsync(new ChatPage(person, sharedChat));
        }
    }
}
