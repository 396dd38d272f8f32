/*
 * A list-row control that shows a profile picture, name, description and match score through
 * bindable string properties, plus a flag for whether the score is visible. Assigning a Person to
 * LinkedMatch copies its name, short bio and picture into those properties, or resets them when
 * the value is null. Either way the score text is cleared. A click is re-raised as clickEvent with
 * this control as sender.
 */
using Raltetor.Src.Model;

namespace Raltetor.CustomControls;

public partial class ProfileListItem : ContentView
{
    /// <summary>
    /// This is the picture property's default, and the setter below restores it when LinkedMatch is
    /// set to null.
    /// </summary>
    const string defaultProfilePic = "profilename_ico.png";
	public static readonly BindableProperty ProfilePictureProperty = BindableProperty.Create(
		nameof(ProfilePic),
		typeof(string),
		typeof(ProfileListItem),
		defaultProfilePic,
		BindingMode.TwoWay);
	public string ProfilePic
	{
		get => GetValue(ProfilePictureProperty) as string;
		set => SetValue(ProfilePictureProperty, value);
	}

	public static readonly BindableProperty ProfileNameProperty = BindableProperty.Create(
		nameof(ProfileName),
		typeof(string),
		typeof(ProfileListItem),
		"Error!",
		BindingMode.TwoWay);
	public string ProfileName
	{
		get => GetValue(ProfileNameProperty) as string;
		set => SetValue(ProfileNameProperty, value);
	}

	public static readonly BindableProperty ProfileDescriptionProperty = BindableProperty.Create(
		nameof(ProfileDescription),
		typeof(string),
		typeof(ProfileListItem),
		"Error!",
		BindingMode.TwoWay);
	public string ProfileDescription
	{
		get => GetValue(ProfileDescriptionProperty) as string;
		set => SetValue(ProfileDescriptionProperty, value);
	}


    public static readonly BindableProperty ProfileMatchScoreProperty = BindableProperty.Create(
        nameof(ProfileMatchScore),
        typeof(string),
        typeof(ProfileListItem),
        "0%",
        BindingMode.TwoWay);
    public string ProfileMatchScore
    {
        get => GetValue(ProfileMatchScoreProperty) as string;
        set => SetValue(ProfileMatchScoreProperty, value);
    }

    public static readonly BindableProperty ScoreVisibilityProperty = BindableProperty.Create(
        nameof(ScoreVisibility),
        typeof(bool),
        typeof(ProfileListItem),
        true,
        BindingMode.TwoWay);
    public bool ScoreVisibility
    {
        // The direct cast relies on the property being created with a non-null bool default of
        // true.
        get => (bool)GetValue(ScoreVisibilityProperty);
        set => SetValue(ScoreVisibilityProperty, value);
    }

    public static readonly BindableProperty LinkedMatchProperty = BindableProperty.Create(
		nameof(LinkedMatch),
		typeof(Person),
		typeof(ProfileListItem),
		null,
		BindingMode.TwoWay);
    public Person LinkedMatch
    {
        get => GetValue(LinkedMatchProperty) as Person;
        set
        {
            // The copying below runs only when this setter is called in code. A binding writes
            // through SetValue and skips it.
            SetValue(LinkedMatchProperty, value);
            if (value != null)
            {
                this.ProfileName = value.Name;
                this.ProfileDescription = value.ShortSelfBio;
                this.ProfilePic = value.ProfilePicUrl;
                // The score text is blanked in both branches, so any score must be set after
                // LinkedMatch for it to show.
                this.ProfileMatchScore = "";
            }
            else
            {
                this.ProfileName = "";
                this.ProfileDescription = "";
                this.ProfilePic = defaultProfilePic;
                this.ProfileMatchScore = "";
            }
        }
    }

    public event EventHandler clickEvent;
    void clickevent(object sender, EventArgs e)
    {
        // Subscribers always get this control as sender and empty args, never the original sender
        // or event data.
        clickEvent?.Invoke(this, EventArgs.Empty);
    }

    public ProfileListItem()
	{
		InitializeComponent();
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        
    }
}
