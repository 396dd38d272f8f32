namespace Raltetor.Profile
{
    public static class Alert
    {
        /// <summary>
        /// Shows the alert on the current main page; the task ends when it is closed.
        /// </summary>
        public static Task Display(string title, string message, string cancel)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, cancel);
        }
    }
}
