/*
 * Code-behind for the registration page. It loads its XAML, hands itself to a
 * RegisterPageController as the IRegisterPage view, and exposes the username, password and birth
 * date/time controls as properties the controller can read and write. The register button only
 * forwards to the controller.
 */
using Raltetor.ViewController;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using System;

namespace Raltetor;

//Seite fürs Registrieren und Account erstellen
public partial class RegisterPage : ContentPage, IRegisterPage
{
    //Controller, der die Logik der Registrierung übernimmt
    private RegisterPageController controller;

    public RegisterPage()
    {
        //Zuerst wird die XAML datei dieser Seite geladen
        InitializeComponent();

        // Created after InitializeComponent, so the named controls already exist when the
        // controller receives this page.
        controller = new RegisterPageController(this);
    }

    public INavigation navigation { get { return this.Navigation; } }

    //Events:
    //WENN auf den REGISTRIEREN knopf geklickt wird
    private async void RegisterButton_Clicked(object sender, EventArgs e)
    {
        controller.RegisterAccountAndOpenProfile();
    }

    public String AccountName_Textbox{get{return TBox_Username.Text;}set{TBox_Username.Text = value;}}

    public String AccountPassword_Textbox { get { return TBox_Password.Text; } set { TBox_Password.Text = value; } }

    public DateTime AccountBirthdate_InputField { 
        get 
        { 
            // Joins the picker's date with the time picker's hours and minutes, with seconds fixed
            // at 0, e.g. 2001-05-03 with 14:37 gives 2001-05-03 14:37:00; an empty Date or Time
            // throws on Value.
            return new DateTime(DatePick_Birthdate.Date.Value.Year, 
                                DatePick_Birthdate.Date.Value.Month,
                                DatePick_Birthdate.Date.Value.Day,
                                TimePick_Birthtime.Time.Value.Hours,
                                TimePick_Birthtime.Time.Value.Minutes,
                                0);
        } 
        set 
        {
            DatePick_Birthdate.Date = new DateTime(value.Year, value.Month, value.Day);
            // Seconds are written to the time picker but dropped again by the getter.
            TimePick_Birthtime.Time = new TimeSpan(value.Hour, value.Minute, value.Second);
        }
    }
}
