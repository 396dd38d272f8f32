using System;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Raltetor.ViewInterfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Media;

namespace Raltetor.ViewController
{
    /// <summary>
    /// Controller for the user's own profile page. It keeps snapshots of the bio, short bio and
    /// picture URL so that UpdateProfileInDatabase saves only when one of them changed.
    /// </summary>
    public class SelfProfileViewPageController : IProfileViewController
    {
        private IProfileViewPage page;

        IPersistenceProvider<Src.Model.Person> personPersistence; // Interface zur Datenbankinteraktion
        IImageCloudService cloudService;// Interface zum Cloudservice für die Bilder

        Profile.ReadJson astroDescriptions;

        private string oldBio;
        private string oldShortBio;
        private string oldProfilePic;

        private SelfProfileViewPageController() { }

        public SelfProfileViewPageController(IProfileViewPage page)
        {
            this.page = page;
            this.page.OwnProfileNotice_Visible = true;
            this.page.ProfileBioNotice_Visible = true;
            this.page.ProfileShortBioNotice_Visible = true;
            this.astroDescriptions = new Profile.ReadJson();

            // Die im MauiProgram.cs regirstrierten Interfaces holen
            this.personPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
            // Both services come from the current main page's handler, so this constructor needs
            // Application.Current.MainPage to have one already. GetService returns null for a type
            // that is not registered.
            this.cloudService = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IImageCloudService>();
        }

        public void UpdateUIForProfile()
        {
            // A missing picture gets the default URL and is stored before the snapshot below, so
            // the default alone does not count as an unsaved change.
            if (String.IsNullOrEmpty(Global.account.ProfilePicUrl)) {
                Global.account.ProfilePicUrl = "https://images.example/raltetor/default.jpg";
                this.personPersistence.Update(Global.account.Id, Global.account);
            }

            // Aufrufen der Berechnung auf dem Modelwert
            Profile.Sign sunSign = Profile.SignCalculations.SunSignCalculation(Global.account.Birthday);
            Profile.Sign rising = Profile.SignCalculations.RisingCalculation(Global.account.Birthday, sunSign);
            // The descendant depends only on the rising sign, which needs both the birthday and
            // the sun sign.
            Profile.Sign descendant = Profile.SignCalculations.DescendantCalculation(rising);
            String venusSign = Profile.VenusSignCalculation.FindVenusSign(Global.account.Birthday);


            // Refreshen der View auf dem Modelvorgang
            this.page.profileName = Global.account.Name;
            // These display strings are later passed to ReadSigns as lookup keys, so the shown
            // text must match the keys of the description data.
            this.page.profileSternzeichen = sunSign.ToString();
            this.page.profileAszendent = rising.ToString();
            this.page.profileDeszendent = descendant.ToString();
            this.page.profileVenusSign = venusSign;
            this.page.profileBio = Global.account.SelfBio;
            this.page.profileShortBio = Global.account.ShortSelfBio;
            this.page.profilePicUrl = Global.account.ProfilePicUrl;

            // Falls keine Bio da ist -> erstelle ein leerer String
            if(Global.account.SelfBio == null) Global.account.SelfBio = String.Empty;
            // Turning null into empty before the snapshot keeps oldBio and oldShortBio non-null
            // for the Equals calls in UpdateProfileInDatabase.
            if (Global.account.ShortSelfBio == null) Global.account.ShortSelfBio = String.Empty;

            // Löged die alten Werte für den Abgleich zwischen update oder nicht update
            oldBio = Global.account.SelfBio;
            oldShortBio = Global.account.ShortSelfBio;
            oldProfilePic = Global.account.ProfilePicUrl;

            // Falls keine Bio angegeben ist, setze einen temporären "Ändern"-Text ein bei der Bio und der ShortBio
            setIndicatorTempBioIfEmpty();
            setIndicatorTempShortBioIfEmpty();
        }

        /// <summary>
        /// Only the page text gets the hint and the model keeps the empty string. Opening the
        /// editor reloads from the model, so the hint is not taken as a bio.
        /// </summary>
        private void setIndicatorTempBioIfEmpty()
        {
            if (String.IsNullOrEmpty(Global.account.SelfBio))
            {
                this.page.profileBio = "Hier klicken um deine Bio zu ändern.";
            }
        }

        private void setIndicatorTempShortBioIfEmpty()
        {
            if (String.IsNullOrEmpty(Global.account.ShortSelfBio))
            {
                this.page.profileShortBio = "Hier klicken um deine Kurzbeschreibung zu ändern.";
            }
        }

        /// <summary>
        /// Uses the sign text currently on the page, so UpdateUIForProfile must have run first. The
        /// same holds for the three methods below.
        /// </summary>
        public void DisplaySternzeichenInfo()
        {
            //In der Klassenvariablen wird die Methode im Dicitionary aufgerufen. Der tzeichenString wird erst zum aufrutzeitpunkt definiert  
            String descriptionSign = this.astroDescriptions.ReadSigns(page.profileSternzeichen, "Sternzeichen");
            //Anzeigead Dummypage mit der Methode aus Alert, mit dem Signwert und Signname als Paramter und geniereter Beschreibung
            Profile.Alert.Display("Das Sternzeichen '" + page.profileSternzeichen + "'", descriptionSign, "Ok");
        }

        public void DisplayAszendentInfo()
        {
            //In der Klassenvariablen wird die Methode im Dicitionary aufgerufen. Der tzeichenString wird erst zum aufrutzeitpunkt definiert  
            String descriptionSign = this.astroDescriptions.ReadSigns(page.profileAszendent, "Aszendent");
            //Anzeigead Dummypage mit der Methode aus Alert, mit dem Signwert und Signname als Paramter und geniereter Beschreibung
            Profile.Alert.Display("Der Aszendent '" + page.profileAszendent + "'", descriptionSign, "Ok");
        }
        public void DisplayDeszendentInfo()
        {
            //In der Klassenvariablen wird die Methode im Dictionarz aufgerufen. Der Zeichen String wird erst zum Aufrufzeitpunkt definiert
            String descriptionSign = this.astroDescriptions.ReadSigns(page.profileDeszendent, "Deszendent");
            // Anzeige der Dummypage mit der Methode aus Alert, mit dem Signwert und Signame als Paramenter und geninerierter Beschreibung

            Profile.Alert.Display("Der Deszendent '" + page.profileDeszendent + "'", descriptionSign, "Ok");
        }
        public void DisplayVenuszeichenInfo()
        {
            String descriptionSign = this.astroDescriptions.ReadSigns(page.profileVenusSign, "Venus");
            Profile.Alert.Display("Das Venuszeichen '" + page.profileVenusSign + "'", descriptionSign, "Ok");
        }

        /// <summary>
        /// The old cloud image is removed before the new one is uploaded. A cancelled picker or a
        /// failed delete returns early and leaves the model unchanged; a failed upload leaves the
        /// default picture.
        /// </summary>
        public async void ChangeProfilePic()
        {
            // Öffne den Image Picker und wähle ein Bild
            var imageFile = await MediaPicker.PickPhotoAsync();

            // Falls das imageFile Objekt NULL ist -> die Methode abbrechen, denn der Nutzer hat kein Bild geändert (Cancelled oder Null Obj)
            if (imageFile == null) return;

            // hole den aktuellen DownloadString
            var currentProfilePicUrl = Global.account.ProfilePicUrl;

            // Falls das aktuelle Profilbild NICHT das Standardbild ist -> LOESCHE das BILD aus der Cloud
            if (!(String.IsNullOrEmpty(currentProfilePicUrl) || currentProfilePicUrl.Contains("default.jpg") || currentProfilePicUrl.Contains("profilename_ico.png")))
            {
                // Netzwerk-oder Berechtigungsfehler abfangen
                try
                {
                    // Reached only for a non-empty URL containing neither default.jpg nor
                    // profilename_ico.png, so the default pictures stay in the cloud.
                    await cloudService.Delete(currentProfilePicUrl);
                }
                catch (Exception ex)
                {
                    await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
                    return;
                }
            }

            // Setze das Profilbild im Model auf den neuen Upload
            // The model takes the new URL only after the upload returns. The page is refreshed
            // last, after the database update.
            try
            {
                Global.account.ProfilePicUrl = await cloudService.Upload(imageFile.FullPath);
            }
            catch (Exception ex)
            {
                // The old picture may be gone already, so the account takes the default picture.
                Global.account.ProfilePicUrl = String.Empty;
                UpdateUIForProfile();
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
                return;
            }

            // Das Benutzerkonto updaten
            await personPersistence.Update(Global.account.Id, Global.account);

            // Setze die View auf die neue URl 
            this.page.profilePicUrl = Global.account.ProfilePicUrl;
        }

        // Beendet den Editiermodus der Bio und übernimmt sie in das Model
        public void EndProfileBioEdit()
        {
            // Does nothing while the label is shown, so UpdateProfileInDatabase can call this
            // unconditionally without copying hint text into the model.
            if (this.page.ProfileBioEditor_Visible)
            {
                //Übernehme Text aus Editor in das Model (falls erfasste Editierung / falls nicht - Editorwert ändern -> Zurücksetzen)
                Global.account.SelfBio = this.page.profileBio;

                this.page.profileBio = Global.account.SelfBio; // gleiche Editortext mit Labeltext ab
                setIndicatorTempBioIfEmpty();

                // Lock the Editor field again
                this.page.ProfileBioEditor_Enabled = false;
                this.page.ProfileBioEditor_Enabled = true;
                this.page.ProfileBioEditor_Visible = false;
                this.page.ProfileBioLabel_Visible = true;
                this.page.ProfileBioEditor_Enabled = false;
            }
        }

        // Beendet den Editiermodus der Kurzbio und übernimmt sie in das Model
        public void EndProfileShortBioEdit()
        {
            if (this.page.ProfileShortBioEditor_Visible)
            {
                //Übernehme Text aus Editor in das Model (falls erfasste Editierung / falls nicht - Editorwert ändern -> Zurücksetzen)
                Global.account.ShortSelfBio = this.page.profileShortBio;

                this.page.profileShortBio = Global.account.ShortSelfBio; // gleiche Editortext mit Labeltext ab
                setIndicatorTempShortBioIfEmpty();

                // Lock the Editor field again
                this.page.ProfileShortBioEditor_Enabled = false;
                this.page.ProfileShortBioEditor_Enabled = true;
                this.page.ProfileShortBioEditor_Visible = false;
                this.page.ProfileShortBioLabel_Visible = true;
                this.page.ProfileShortBioEditor_Enabled = false;
            }
        }

        /// <summary>
        /// Toggles between label and editor. Opening loads the model value rather than the hint, so
        /// an empty bio opens an empty editor. Closing commits through EndProfileBioEdit.
        /// </summary>
        public void ProfileBioClicked()
        {
            // Falls Editor angezeigt wird --> In Model übernehmen --> Labelview anzeigen
            if (this.page.ProfileBioEditor_Visible)
            {
                this.EndProfileBioEdit();
            }

            // Falls Labelfeld angezeigt wird--> Zeige stattdessen den Editor
            else
            {
                //Hole den Inhalt aus Modelfeld in den Editor
                this.page.profileBio = Global.account.SelfBio;

                // Blende den Editor ein
                this.page.ProfileBioEditor_Visible = true;

                // Blende das Labelfeld aus
                this.page.ProfileBioLabel_Visible = false;

                // Unlock the Editor field
                this.page.ProfileBioEditor_Enabled = true;
            }
        }

        public void ProfileShortBioClicked()
        {
            // Falls Editor angezeigt wird --> In Model übernehmen --> Labelview anzeigen
            if (this.page.ProfileShortBioEditor_Visible)
            {
                this.EndProfileShortBioEdit();
            }

            // Falls Labelfeld angezeigt wird--> Zeige stattdessen den Editor
            else
            {
                //Hole den Inhalt aus Modelfeld in den Editor
                this.page.profileShortBio = Global.account.ShortSelfBio;

                // Blende den Editor ein
                this.page.ProfileShortBioEditor_Visible = true;

                // Blende das Labelfeld aus
                this.page.ProfileShortBioLabel_Visible = false;

                // Unlock the Editor field
                this.page.ProfileShortBioEditor_Enabled = true;
            }
        }
        public void LikeProfile(){
        }
        
        // Updatet die Profilinformationen nur dann, wenn sich die Werte verändert haben
        public async System.Threading.Tasks.Task UpdateProfileInDatabase()
        {
            // Speichere alle Profiländerungen falls Änderungen tatsächlich vorhanden
            this.EndProfileBioEdit();
            // Closing any open editor first commits its text to the model, so the comparison below
            // sees the latest edits.
            this.EndProfileShortBioEdit();

            // UpdateUIForProfile must have run, since the snapshots start out null. They are not
            // refreshed here, so a later call still compares against the values loaded then.
            if (!oldBio.Equals(Global.account.SelfBio) ||
                !oldShortBio.Equals(Global.account.ShortSelfBio) ||
                !oldProfilePic.Equals(Global.account.ProfilePicUrl))
            // Code wird in die Datenbank hochgeladen
            {
                await personPersistence.Update(Global.account.Id, Global.account);
            }
        }

        private async void AddInterestButton_Clicked()
        {
            
        }
        public void OpenInterestsPage(){
            this.page.navigation.PushAsync(new Raltetor.Src.UI.Pages.InterestPage());
        }
    }
}
