namespace Raltetor.CustomControls;

/// <summary>
/// A chat bubble of the account's own message, on the right.
/// </summary>
public partial class MessageItem : ContentView
{
    public static readonly BindableProperty MessageTextProperty = BindableProperty.Create(
        nameof(MessageText),
        typeof(string),
        typeof(MessageItem),
        "");
    public string MessageText
    {
        get => GetValue(MessageTextProperty) as string;
        set => SetValue(MessageTextProperty, value);
    }

    public MessageItem()
    {
        InitializeComponent();
    }
}
