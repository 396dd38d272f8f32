/*
 * Defines a MAUI page that shows a profile, either the user's own or another person's, and keeps
 * no profile logic itself. The page picks a controller in its constructor and then forwards every
 * tap and lifecycle event to it. The controller works the other way through the IProfileViewPage
 * properties below, which read and write the XAML labels, editors, images and visibility flags
 * directly. Each time the page appears the UI is refreshed from the controller, and each time it
 * disappears the controller is asked to save the profile to the database.
 */
using System;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

using Raltetor.ViewInterfaces;
using Raltetor.ViewController;
using Raltetor.Src.Model;

namespace Raltetor;

public partial class SelfProfileViewPage : ContentPage, IProfileViewPage
{
    
    /// <summary>
    /// Set once per constructor, before setupPage runs, so every handler below can assume it is not
    /// null.
    /// </summary>
    IProfileViewController controller;

    /// <summary>
    /// Must only be called after controller is assigned. It fills the UI once right away and then
    /// subscribes to Appearing, so on first display the update runs twice: once here and once when
    /// the page appears.
    /// </summary>
    private void setupPage() {
        controller.UpdateUIForProfile();

        Appearing += OnPageAppearing;
    }

    /// <summary>
    /// Without a Person argument the page shows the user's own profile through
    /// SelfProfileViewPageController.
    /// </summary>
    public SelfProfileViewPage()
	{
        InitializeComponent();

        controller = new SelfProfileViewPageController(this);

        setupPage();
    }
    
    /// <summary>
    /// Shows another person's profile. The account and the visibility flag are passed on to
    /// OtherProfileViewPageController and are not kept by the page.
    /// </summary>
    public SelfProfileViewPage(Person account, bool visibility)
    {
        InitializeComponent();

        controller = new OtherProfileViewPageController(this, account, visibility);

        setupPage();
    }

    void OnPageAppearing(object sender, EventArgs e)
    {
        controller.UpdateUIForProfile();
    }

    /// <summary>
    /// Calls the base handler first and then awaits the controller's database save. Because the
    /// method is async void, the page does not wait for the save to finish.
    /// </summary>
    protected override async void OnDisappearing()
    {
        base.OnDisappearing();
        await controller.UpdateProfileInDatabase();
    }


    //Event implementierungen

    void AszendentLabelClicked(object sender, EventArgs e)
    {
        controller.DisplayAszendentInfo();
    }

    void DeszendentLabelClicked(object sender, EventArgs a)
    {
        controller.DisplayDeszendentInfo();
    }

    void VenuszeichenLabelClicked(object sender, EventArgs a)
    {
        controller.DisplayVenuszeichenInfo();
    }

    void SternzeichenLabelClicked(object sender, EventArgs e) {
        controller.DisplaySternzeichenInfo();
    }

    void ProfilePicClicked(object sender, EventArgs e) {
        controller.ChangeProfilePic();
    }

    /// <summary>
    /// Ends the short bio edit before handing this tap to the controller. ProfileShortBioClicked
    /// does the same in the opposite direction.
    /// </summary>
    void ProfileBioClicked(object sender, EventArgs e) {
        controller.EndProfileShortBioEdit();
        controller.ProfileBioClicked();
    }
    void ProfileShortBioClicked(object sender, EventArgs e) {
        controller.EndProfileBioEdit();
        controller.ProfileShortBioClicked();
    }

    /// <summary>
    /// Ends both edits, so any tap that reaches this handler closes whichever editor is open.
    /// </summary>
    void ClickedIntoNowhere(object sender, EventArgs e) {
        controller.EndProfileBioEdit();
        controller.EndProfileShortBioEdit();
    }

    void Complete(object sender, EventArgs e)
    {
        controller.EndProfileBioEdit();
        controller.EndProfileShortBioEdit();
    }

    void LikeButtonClicked(object sender, EventArgs e) {
        controller.LikeProfile();
    }

    private void AddInterestButton_Clicked(object sender, EventArgs e)
    {
        controller.OpenInterestsPage();
    }

    public string profileName {
        get {
            return Lab_ProfileName.Text;
        }
        set {
            Lab_ProfileName.Text = value;
        }
    }

    public string profileSternzeichen {
        get {
            return Lab_ProfileSternzeichen.Text;
        }
        set {
            Lab_ProfileSternzeichen.Text = value;
        }
    }

    public string profileAszendent {
        get {
            return Lab_ProfileAszendent.Text;
        }
        set {
            Lab_ProfileAszendent.Text = value;
        }
    }

    public string profileDeszendent {
        get {
            return Lab_ProfileDeszendent.Text;
        }
        set {
            Lab_ProfileDeszendent.Text = value;
        }
    }

    public string profileVenusSign {
        get {
            return Lab_ProfileVenuszeichen.Text;
        }
        set {
            Lab_ProfileVenuszeichen.Text = value;
        }
    }

    /// <summary>
    /// The getter reads the editor rather than the label, so text the user has typed is what the
    /// controller reads back. The setter writes to both so they never disagree.
    /// </summary>
    public string profileBio {

        get {
            return Edit_ProfileBio.Text;
        }
        set {
            Lab_ProfileBio.Text = value;
            Edit_ProfileBio.Text = value;
        }
    }

    /// <summary>
    /// Works like profileBio: the getter reads the editor, and the setter copies the value into
    /// both the label and the editor.
    /// </summary>
    public string profileShortBio {
        get {
            return Edit_ProfileShortBio.Text;
        }
        set {
            Lab_ProfileShortBio.Text = value;
            Edit_ProfileShortBio.Text = value;
        }
    }

    /// <summary>
    /// Wird von der Controller Klasse genutzt um eine Profilbild Url zu schicken
    /// </summary>
    public string profilePicUrl {
        // If assigning the value as the image source throws, a fixed fallback picture address is
        // used instead.
        set {
            try
            {
                Img_ProfilePic.Source = value;
            } catch (Exception) {
                Img_ProfilePic.Source = "https://images.example/raltetor/bernd.png";
            }
        }
    }

    public string likeButtonUrl {
        set {
            LikeButton.Source = value;
        }
    }

    /// <summary>
    /// Exposes the page itself and its Navigation so the controller can show dialogs or push pages
    /// without holding a reference to this concrete class.
    /// </summary>
    public Page page {
        get {
            return this;
        }
    }

    public INavigation navigation {
        get {
            return Navigation;
        }
    }

    public bool ProfileBioLabel_Visible {
        get {
            return Lab_ProfileBio.IsVisible;
        }
        set {
            Lab_ProfileBio.IsVisible = value;
        }
    }

    public bool ProfileBioEditor_Visible {
        get {
            return Edit_ProfileBio.IsVisible;
        }
        set {
            Edit_ProfileBio.IsVisible = value;
        }
    }

    public bool ProfileShortBioLabel_Visible {
        get {
            return Lab_ProfileShortBio.IsVisible;
        }
        set {
            Lab_ProfileShortBio.IsVisible = value;
        }
    }

    public bool ProfileShortBioEditor_Visible {
        get {
            return Edit_ProfileShortBio.IsVisible;
        }
        set {
            Edit_ProfileShortBio.IsVisible = value;
        }
    }

    public bool OwnProfileNotice_Visible {
        get {
            return Lab_OwnProfileNotice.IsVisible;
        }
        set {
            Lab_OwnProfileNotice.IsVisible = value;
        }
    }
    
    public bool ProfileShortBioNotice_Visible {
        get {
            return Lab_ShortBioNotice.IsVisible;
        }
        set {
            Lab_ShortBioNotice.IsVisible = value;
        }
    }

    public bool ProfileBioNotice_Visible {
        get {
            return Lab_BioNotice.IsVisible;
        }
        set {
            Lab_BioNotice.IsVisible = value;
        }
    }

    public bool LikeButton_Visible {
        get {
            return LikeButton.IsVisible;
        }
        set {
            LikeButton.IsVisible = value;
        }
    }

    public bool ProfileBioEditor_Enabled {
        get {
            return Edit_ProfileBio.IsEnabled;
        }
        set {
            Edit_ProfileBio.IsEnabled = value;
        }
    }

    public bool ProfileShortBioEditor_Enabled {
        get {
            return Edit_ProfileShortBio.IsEnabled;
        }
        set {
            Edit_ProfileShortBio.IsEnabled = value;
        }
    }
}
