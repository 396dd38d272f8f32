/*
 * Builds the signed-in user's ranked match list on a match page. FillMatchList clears earlier
 * items and loads stored matches where the account is on either side. It then computes and stores
 * new matches against all other people, sorts everything by points and adds one clickable profile
 * item for each match whose other person still exists. Clicking an item opens that person's
 * profile. Both stores come from the app's service container, and Global.account must be set
 * before filling.
 */
using Raltetor.CustomControls;
using Raltetor.Profile;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Microsoft.Maui.Controls;

namespace Raltetor
{
    public class MatchPageController
    {

        private IMatchPage page;
        private IPersistenceProvider<Person> personPersistence;
        private IPersistenceProvider<Match> matchPersistence;

        /// <summary>
        /// Tracks the items this controller added, so ClearMatchList removes only those from the
        /// page's view list.
        /// </summary>
        private List<ProfileListItem> matchListItems = new List<ProfileListItem>();

        private MatchPageController()
        { }
        public MatchPageController(IMatchPage page)
        {
            this.page = page;
            personPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
            matchPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Match>>();
        }
        public void ClearMatchList()
        {
            foreach (var view in matchListItems)
            {
                page.matchViewList.Remove(view);
            }
            matchListItems.Clear();
        }
        public async void FillMatchList()
        {
            ClearMatchList();
            // A null result from either query is treated as an empty list.
            ICollection<Match> matchList = await matchPersistence.GetByProperty("PersonAId", Global.account.Id.ToString()) ?? new List<Match>();
            ICollection<Match> matchListAsPersonB = await matchPersistence.GetByProperty("PersonBId", Global.account.Id.ToString()) ?? new List<Match>();
            

            foreach(var match in matchListAsPersonB)
            {
                matchList.Add(match);
            }


            ICollection<Person> peopleList = await personPersistence.GetAll();
            peopleList.Remove(Global.account);

            Matching matching = new Matching(Global.account, (List<Person>)peopleList);
            foreach (Match match in matching.Matches)
            {
                try
                {
                    // Each newly computed match is stored and the returned record kept; a match
                    // whose creation throws is left out of the list.
                    matchList.Add(await matchPersistence.Create(match));
                }
                catch { }
            }

            // Highest score first, e.g. matches with 80, 45 and 92 points are shown as 92, 80, 45.
            matchList = matchList.OrderByDescending(item => item.Points).ToList();



            foreach (var match in matchList)
            {
                // Every loaded or created match is checked again, so only matches involving the
                // account become items.
                if (match.PersonAId == Global.account.Id || match.PersonBId == Global.account.Id)
                {
                    // We go till the person whose id is not our account id.
                    int otherPersonId;
                    if (match.PersonAId == Global.account.Id) otherPersonId = match.PersonBId;
                    else otherPersonId = match.PersonAId;

                    // A deleted account leaves its matches behind.
                    Person? otherPerson = await personPersistence.GetById(otherPersonId);
                    if (otherPerson == null)
                        continue;

                    ProfileListItem listItem = new ProfileListItem()
                    {
                        LinkedMatch = otherPerson,
                        ProfileMatchScore = $"{match.Points}%"
                    };
                    // The handler casts the sender back to the item to find which person to open.
                    listItem.clickEvent += MatchClickEvent;

                    matchListItems.Add(listItem);
                    page.matchViewList.Add(listItem);
                }
            }
        }
        private void MatchClickEvent(object sender, EventArgs e)
        {
            ProfileListItem listItem = (ProfileListItem)sender;

            // Pushing onto the match page's navigation means going back returns to this list.
            page.navigation.PushAsync(new SelfProfileViewPage(listItem.LinkedMatch, true));
        }

    }
}
