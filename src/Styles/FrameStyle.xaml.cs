/*
 * Builds a resource dictionary whose content is defined in XAML, compiled ahead of time and loaded
 * by InitializeComponent.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace Raltetor.Styles;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FrameStyle : ResourceDictionary
{
    public FrameStyle()
    {
        InitializeComponent();
    }
}
