/*
 * Drives a page that shows another user's profile. It fills the page from a Person, derives sun,
 * rising, descendant and Venus signs from the birthday, and shows alerts describing each sign.
 * Likes are records of liker id, liked id and a mutual flag, read and written through an injected
 * persistence provider. CheckLiked and LikeProfile set alreadyLiked and likeId, and
 * changeColorHeart reads the flag to choose the heart icon. The editing members of the interface
 * do nothing here.
 */
using Raltetor.Profile;
using Newtonsoft.Json.Linq;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Microsoft.Extensions.DependencyInjection;
using SixLabors.ImageSharp.Formats;
using static System.Net.WebRequestMethods;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Raltetor.ViewInterfaces;
using Microsoft.Maui.Graphics;

namespace Raltetor.ViewController
{
    public class OtherProfileViewPageController : IProfileViewController
    {
        IProfileViewPage page;
        ReadJson astroDescriptions;
        Person profile;
        /// <summary>
        /// True while the current account has a like record for this profile; likeId then holds
        /// that record's id, which LikeProfile deletes on the next press.
        /// </summary>
        bool alreadyLiked;
        int likeId;
        IPersistenceProvider<Like> likePersistence;
        private OtherProfileViewPageController() { }

        /// <summary>
        /// The like provider comes from the current main page's handler services. The notices are
        /// hidden, and visibility only controls whether the like button shows.
        /// </summary>
        public OtherProfileViewPageController(IProfileViewPage page, Person profile, bool visibility)
        {
            likePersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Like>>();
            alreadyLiked = false;
            this.page = page;
            this.profile = profile;
            page.OwnProfileNotice_Visible = false;
            page.ProfileBioNotice_Visible = false;
            page.ProfileShortBioNotice_Visible = false;
            page.LikeButton_Visible = visibility;
            astroDescriptions = new ReadJson();

            // Started without awaiting, so the icon may switch to the filled heart after the
            // constructor has returned.
            CheckLiked();
        }
        /// <summary>
        /// Scans the current account's outgoing likes for one aimed at this profile; a hit stores
        /// its id, sets the flag and redraws the icon, otherwise the defaults stay.
        /// </summary>
        public async void CheckLiked()
        {
            ICollection<Like> likes = await likePersistence.GetByProperty("LikerId", Global.account.Id.ToString()) ?? new List<Like>();
            if (likes != null)
            {
                foreach (Like like in likes)
                {
                    if (like.LikedId == profile.Id)
                    {
                        likeId = like.Id;
                        alreadyLiked = true;
                        changeColorHeart();
                        break;
                    }
                }
            }
        }
        public void changeColorHeart()
        {
            if (alreadyLiked)
            {
                this.page.likeButtonUrl = "heart.png";
            }
            else
            {
                this.page.likeButtonUrl = "matches_tab_ico.png";
            }
        }
        public void UpdateUIForProfile()
        {
            // The rising sign needs the sun sign, and the descendant comes only from the rising
            // sign, so these three calls must run in this order.
            Sign sunSign = SignCalculations.SunSignCalculation(profile.Birthday);
            Sign AscendantSign = SignCalculations.RisingCalculation(profile.Birthday, sunSign);
            Sign DescendantSign = SignCalculations.DescendantCalculation(AscendantSign);
            string venus = VenusSignCalculation.FindVenusSign(profile.Birthday);

            page.profileName = profile.Name;
            page.profileSternzeichen = sunSign.ToString();
            page.profileAszendent = AscendantSign.ToString();
            page.profileDeszendent = DescendantSign.ToString();
            page.profileVenusSign = venus;

            page.profileBio = profile.SelfBio;
            page.profileShortBio = profile.ShortSelfBio;

            page.profilePicUrl = profile.ProfilePicUrl;
        }
        /// <summary>
        /// Looks the text up by the sign already shown on the page, so UpdateUIForProfile has to
        /// run before any of these info methods.
        /// </summary>
        public void DisplaySternzeichenInfo()
        {
            string astroInfo = astroDescriptions.ReadSigns(page.profileSternzeichen, "Sternzeichen");
            Alert.Display($"Das Sternzeichen '{page.profileSternzeichen}'", astroInfo, "Ok");
        }

        public void DisplayAszendentInfo()
        {
            string astroInfo = astroDescriptions.ReadSigns(page.profileAszendent, "Aszendent");
            Alert.Display($"Der Aszendent '{page.profileAszendent}'", astroInfo, "Ok");
        }

        public void DisplayDeszendentInfo()
        {
            string astroInfo = astroDescriptions.ReadSigns(page.profileDeszendent, "Deszendent");
            Alert.Display($"Der Deszendent '{page.profileDeszendent}'", astroInfo, "Ok");
        }

        public void DisplayVenuszeichenInfo()
        {
            string astroInfo = astroDescriptions.ReadSigns(page.profileVenusSign, "Venus");
            Alert.Display($"Das Venuszeichen '{page.profileVenusSign}'", astroInfo, "Ok");
        }
        public async void LikeProfile()
        {
            // A second press removes the like: it deletes this account's record, then clears the
            // mutual flag on the profile owner's like that points back here.
            if (alreadyLiked)
            {
                try
                {
                    await likePersistence.Delete(likeId);
                    // The other's like is no longer answered.
                    foreach (Like otherLike in await likePersistence.GetByProperty("LikerId", profile.Id.ToString()) ?? new List<Like>())
                    {
                        if (otherLike.LikedId == Global.account.Id && otherLike.IsMutual)
                        {
                            otherLike.IsMutual = false;
                            await likePersistence.Update(otherLike.Id, otherLike);
                        }
                    }
                }
                catch (Exception)
                {
                    Alert.Display("Fehler", "Es gab einen kritischen Fehler mit der Datebank (Serverseitig).\n\nVersuche es später erneut.", "OK");
                    return;
                }
                alreadyLiked = false;
                changeColorHeart();
                return;
            }

            // Example: B liked A earlier. When A likes B, B's record is set mutual, A's new record
            // is created with IsMutual true, and a match alert is shown.
            ICollection<Like> likes = await likePersistence.GetByProperty("LikerId", profile.Id.ToString()) ?? new List<Like>();
            Like likeLiked = new Like()
            {
                LikerId = Global.account.Id,
                LikedId = profile.Id,
                IsMutual = false
            };
            if (likes != null)
            {
                foreach (Like like in likes)
                {
                    if (like.LikedId == Global.account.Id)
                    {
                        like.IsMutual = true;
                        likePersistence.Update(like.Id, like);
                        likeLiked.IsMutual = true;
                        Alert.Display("Match", "Es ist ein Match!", "Ok");
                        break;
                    }
                }
            }

            // The id returned by Create is kept so that the next press can delete exactly this
            // record.
            Like addedLike = await likePersistence.Create(likeLiked);
            likeId = addedLike.Id;
            alreadyLiked = true;
            changeColorHeart();

        }
        /// <summary>
        /// Profile editing does not apply to someone else's profile, so these interface members
        /// have empty bodies.
        /// </summary>
        public async void ChangeProfilePic() { }
        public void EndProfileBioEdit() { }
        public void ProfileBioClicked() { }
        public void EndProfileShortBioEdit() { }
        public void ProfileShortBioClicked() { }
        public async Task UpdateProfileInDatabase() { }
        public void OpenInterestsPage()
        { }
    }
}
