namespace Raltetor.ViewInterfaces
{
    /// <summary>
    /// What the profile page asks of its controller, for the own profile and another person's.
    /// </summary>
    public interface IProfileViewController
    {
        void UpdateUIForProfile();
        void DisplaySternzeichenInfo();
        void DisplayAszendentInfo();
        void DisplayDeszendentInfo();
        void DisplayVenuszeichenInfo();
        void ChangeProfilePic();
        void EndProfileBioEdit();
        void ProfileBioClicked();
        void EndProfileShortBioEdit();
        void ProfileShortBioClicked();
        void LikeProfile();
        Task UpdateProfileInDatabase();
        void OpenInterestsPage();
    }
}
