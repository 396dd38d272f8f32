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
        /// <summary>
        /// Async void: exceptions are not observable by the caller, and overlapping calls can
        /// interleave and add duplicate items.
        /// </summary>
        public async void FillMatchList()
        {
            ClearMatchList();
            // A person can be on either side of a match, so both sides are fetched; a null result
            // becomes an empty list so the merge below still works.
            ICollection<Match> matcheList1 = await matchPersistence.GetByProperty("PersonAId", Global.account.Id.ToString()) ?? new List<Match>();
            ICollection<Match> matcheList = await matchPersistence.GetByProperty("PersonBId", Global.account.Id.ToString()) ?? new List<Match>();
            

            foreach(var match in matcheList)
            {
                matcheList1.Add(match);
            }


            ICollection<Person> peopleList;
            ICollection<Person> collectionsList = await personPersistence.GetAll();
            {
                peopleList = collectionsList;
            }
            // Removes the signed-in person so they are not matched with themselves; this depends
            // on Person equality matching the loaded instance.
            peopleList.Remove(Global.account);

            // The cast requires GetAll to return a List; any other collection type throws here.
            Matching persistenceMatching = new Matching(Global.account, (List<Person>)peopleList);
            foreach (Match match in persistenceMatching.Matches)
            {
                // A failed create, for example a match already stored, is swallowed so the
                // remaining matches are still saved and shown.
                try
                {
                    Match tempMatch;
                    Match temp = await matchPersistence.Create(match);
                    {
                        tempMatch = temp;
                    }

                    matcheList1.Add(tempMatch);
                }
                catch { }
            }

            // Highest score first, so a match worth 90 points is listed above one worth 75.
            matcheList1 = matcheList1.OrderByDescending(item => item.Points).ToList();



            // Matches not involving the signed-in account are skipped, so only their own matches
            // become list items.
            foreach (var match in matcheList1)
            {
                if (match.PersonAId == Global.account.Id || match.PersonBId == Global.account.Id)
                {
                    // We go till the person whose id is not our account id.
                    int accountLessMatchId;
                    if (match.PersonAId == Global.account.Id) accountLessMatchId = match.PersonBId;
                    else accountLessMatchId = match.PersonAId;

                    Person tempPerson;
                    ProfileListItem tempListItem;
                    Person temp = await personPersistence.GetById(accountLessMatchId);
                    {
                        tempPerson = temp;
                    }
                    tempListItem = new ProfileListItem()
                    {
                        LinkedMatch = tempPerson,
                        ProfileMatchScore = $"{match.Points}%"
                    };
                    tempListItem.clickEvent += MatchClickEvent;

                    // Each item is tracked here as well as on the page so ClearMatchList can
                    // remove exactly these views on the next refill.
                    matchListItems.Add(tempListItem);
                    page.matchViewList.Add(tempListItem);
                }
            }
        }
        private void MatchClickEvent(object sender, EventArgs e)
        {
            ProfileListItem tempListItem = (ProfileListItem)sender;

            page.navigation.PushAsync(new SelfProfileViewPage(tempListItem.LinkedMatch, true));
        }

    }
}
