/*
 * Code-behind for a content view with two bindable properties, line color (default white) and
 * integer thickness (default 2), through which XAML bindings or styles can configure the line.
 */
namespace Raltetor.CustomControls;

public partial class HorizontalLine : ContentView
{
    public HorizontalLine()
    {
        InitializeComponent();
    }

    public static readonly BindableProperty LineColorProperty = BindableProperty.Create(nameof(LineColor), typeof(Color), typeof(HorizontalLine), Colors.White);

    public Color? LineColor
    {
        get => GetValue(LineColorProperty) as Color;
        set
        {
            SetValue(LineColorProperty, value);
        }
    }

    public static readonly BindableProperty ThicknessProperty = BindableProperty.Create(nameof(Thickness), typeof(int), typeof(HorizontalLine), 2);

    public int Thickness
    {
        // The unboxing cast is valid because the property is declared as int with a default of 2.
        get => (int)GetValue(ThicknessProperty);
        set
        {
            SetValue(ThicknessProperty, value);
        }
    }
}
