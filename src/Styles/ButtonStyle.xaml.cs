/*
 * Code-behind for a resource dictionary whose entries come from its XAML; the constructor loads
 * that compiled markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace Raltetor.Styles;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ButtonStyle : ResourceDictionary
{
    public ButtonStyle()
    {
        InitializeComponent();
    }
}
