namespace Raltetor.ViewInterfaces
{
    /// <summary>
    /// The settings page as its controller holds it.
    /// </summary>
    public interface ISettingsPage
    {
    }
}
