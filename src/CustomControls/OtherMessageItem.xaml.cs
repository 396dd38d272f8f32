namespace Raltetor.CustomControls;

/// <summary>
/// A chat bubble of the other person's message, on the left.
/// </summary>
public partial class OtherMessageItem : ContentView
{
    public static readonly BindableProperty MessageTextProperty = BindableProperty.Create(
        nameof(MessageText),
        typeof(string),
        typeof(OtherMessageItem),
        "");
    public string MessageText
    {
        get => GetValue(MessageTextProperty) as string;
        set => SetValue(MessageTextProperty, value);
    }

    public OtherMessageItem()
    {
        InitializeComponent();
    }
}
