/*
 * Holds the texts, picture and like-button addresses and the show, hide and enable switches of a
 * profile page, all driven by its controller. The same members serve the own profile and another
 * person's, so the controller picks which of them to use.
 */
namespace Raltetor.ViewInterfaces
{
    /// <summary>
    /// A profile page as its controllers see it: the own profile and another person's.
    /// </summary>
    public interface IProfileViewPage
    {
        string profileName { get; set; }
        string profileSternzeichen { get; set; }
        string profileAszendent { get; set; }
        string profileDeszendent { get; set; }
        string profileVenusSign { get; set; }
        string profileBio { get; set; }
        string profileShortBio { get; set; }
        /// <summary>
        /// Set-only: through this interface a controller can write the picture and like-button
        /// addresses but never read them back.
        /// </summary>
        string profilePicUrl { set; }
        string likeButtonUrl { set; }
        INavigation navigation { get; }

        /// <summary>
        /// The visibility and enabled switches are separate properties, so a controller has to set
        /// each one itself.
        /// </summary>
        bool ProfileBioLabel_Visible { get; set; }
        bool ProfileBioEditor_Visible { get; set; }
        bool ProfileShortBioLabel_Visible { get; set; }
        bool ProfileShortBioEditor_Visible { get; set; }
        bool OwnProfileNotice_Visible { get; set; }
        bool ProfileShortBioNotice_Visible { get; set; }
        bool ProfileBioNotice_Visible { get; set; }
        bool LikeButton_Visible { get; set; }
        bool ProfileBioEditor_Enabled { get; set; }
        bool ProfileShortBioEditor_Enabled { get; set; }
    }
}
