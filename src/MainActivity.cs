/*
 * Android launcher activity that hosts the MAUI app, handling the listed configuration changes in
 * place instead of restarting.
 */
using Android.App;
using Android.Content.PM;

namespace Raltetor
{
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
    public class MainActivity : MauiAppCompatActivity
    {
    }
}
