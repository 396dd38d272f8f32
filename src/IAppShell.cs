namespace Raltetor
{
    /// <summary>
    /// A shell that the app shows as its main page; the last one built is kept in Global.appShell.
    /// </summary>
    public interface IAppShell
    {
    }
}
