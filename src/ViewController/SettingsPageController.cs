using System;
using System.Linq;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Raltetor.ViewInterfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace Raltetor.ViewController
{
    /// <summary>
    /// Controller for the settings page, covering password change and account deletion.
    /// </summary>
    public class SettingsPageController
    {
        private ISettingsPage page;
        private IPersistenceProvider<Src.Model.Person> personPersistence; // Interface zur Datenbankinteraktion
        private IImageCloudService cloudService;// Interface zum Cloudservice für die Bilder

        private SettingsPageController() { }

        public SettingsPageController(ISettingsPage page)
        {
            this.page = page;

            // Die im MauiProgram.cs regirstrierten Interfaces holen
            this.personPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
            // Like the profile controller, this needs the current main page to have a handler.
            this.cloudService = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IImageCloudService>();
        }

        public void ResetUser()
        {
            // Anything that reads Global.account after this gets null, so this is the last step
            // before leaving the page.
            Global.account = null;
        }

        public void ReturnToMainPage()
        {
            Application.Current.MainPage = new MainPage_AppShell();
        }

        /// <summary>
        /// The old password is checked against the hash and salt fetched fresh from the database,
        /// not against the cached account.
        /// </summary>
        public async void ChangePassword()
        {
            // Passwort Eingabe abfragen und als Output an userPassword weiterleiten
            var userPasswordOutput = await Application.Current.MainPage.DisplayPromptAsync("Passwort ändern..", "Gib zunächst dein altes Passwort ein");

            // Null from a cancelled prompt and empty input both end here without a message.
            if (!String.IsNullOrEmpty(userPasswordOutput))
            {
                Src.Model.Person matched;
              
                try {
                    matched = await personPersistence.GetById(Global.account.Id);
                }
                catch (Exception)
                {
                    // Wahrscheinlich hat der Inputstream einen Verbindungsfehler, oder die DB hat ein Problem
                    Profile.Alert.Display("Fehler", "Es gab einen kritischen Fehler mit der Datebank (Serverseitig).\n\nVersuche es später erneut.", "OK");
                    return;
                }

                if (matched == null)
                {
                    Profile.Alert.Display("Fehler", "Konto oder Passwort Fehler.", "OK");
                    return;
                }

                var p = new Profile.HashedString(matched.Password, matched.Salt);

                if (p.IsEqualTo(userPasswordOutput))
                {
                    // Code 2:   Falls das Passwort __akzeptiert__ wird:
                    string newPasswordOutput;
                    // Cancel returns null, which counts as empty here, so the loop only ends with
                    // a non-empty entry.
                    while (true)
                    {
                        newPasswordOutput = await Application.Current.MainPage.DisplayPromptAsync("Neues Passwort", "Neues Passwort eingeben:");

                        if (String.IsNullOrEmpty(newPasswordOutput))
                        {
                            await Profile.Alert.Display("Fehler!", "Ein leeres Passwort als neues Passwort ist nicht gültig!\n\nBitte gib' ein gültiges Passwort ein.", "OK");
                        }
                        else
                        {
                            break;
                        }
                    }

                    var pwd = new Profile.Password(p);

                    // Lasse noch einmal rechencheck ob das Passwort übereinstimmt (abfange von read-only manipulation (condition race))
                    pwd.changePassword(userPasswordOutput, newPasswordOutput);

                    // Hash and salt are replaced together. Storing one without the other would
                    // make the next check against the stored pair fail.
                    Global.account.Password = pwd.password.hash;
                    Global.account.Salt = pwd.password.salt;

                    // Update also den eingeetragenen Wert in der Datenbank 
                    try
                    {
                        await personPersistence.Update(Global.account.Id, Global.account);
                    }
                    catch (Exception)
                    {
                        // The database keeps the old pair, so the cached account takes it back.
                        Global.account.Password = p.hash;
                        Global.account.Salt = p.salt;
                        Profile.Alert.Display("Fehler", "Es gab einen kritischen Fehler mit der Datebank (Serverseitig).\n\nVersuche es später erneut.", "OK");
                        return;
                    }

                    // Sage dem Nutzer das Passwort wurde erfolgreich geändert
                    await Profile.Alert.Display("Fertig!", "Wir haben dein Passwort aktualisiert.", "OK");
                }
                else
                {
                    // Code 1:   Falls das Passwort __nicht__ akzeptiert wird:
                    await Profile.Alert.Display("Fehler", "Das eingegebene alte Passwort war falsch", "OK");
                    return;
                }
            }

            // Code 3: Falls der Prompt abgebrochen wurde:
            return;
        }

        public async void DeleteAccount()
        {
            var dialogResponse = await Application.Current.MainPage.DisplayAlert("Wirklich Account löschen?", "Wenn du deinen Account löschst, kannst du Ihn nicht nie wieder herstellen. Er geht dauerhaft verloren (eine sehr sehr lange Zeit). Bist du dir sicher?", "Ja, löschen!", "Nein, abbrechen!");
            // Steps 1 and 2 still read Global.account, so the reset and the page change must come
            // last. The database record goes first, so a failed picture delete cannot keep the
            // account.
            if (dialogResponse)
            {
                // 1: Löschen aus der Datenbank
                try
                {
                    await personPersistence.Delete(Global.account.Id);
                }
                catch (Exception)
                {
                    Profile.Alert.Display("Fehler", "Es gab einen kritischen Fehler mit der Datebank (Serverseitig).\n\nVersuche es später erneut.", "OK");
                    return;
                }

                // 2: Lösche das Profilbild aus der Cloud
                var downloadedFileProfilePath = Global.account.ProfilePicUrl.Split("/").Last();

                // Falls das aktuelle Profilbild NICHT das Standardbild ist -> LOESCHE das BILD aus der Cloud
                if (!(String.IsNullOrEmpty(downloadedFileProfilePath) || downloadedFileProfilePath.Contains("default.jpg") || downloadedFileProfilePath.Contains("profilename_ico.png")))
                {
                    // A delete error is swallowed so that the reset and navigation still run once
                    // the record is gone.
                    try
                    {
                        await cloudService.Delete(downloadedFileProfilePath);
                    }
                    catch (Exception)
                    {
                        // Erlaube hier das weglaufen des Codes wenn das Löschen außerhalb des Codes /von der cloud geschieht und bereits gelöscht wurde
                    }
                }


                // 3: Reset useraccount Objekt

                ResetUser();


                // 4: Redirect to mainpage
                ReturnToMainPage();
            }
        }
    }
}
