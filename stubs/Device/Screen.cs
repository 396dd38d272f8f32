// Device stand-in, its screen: prints the shown page as text and carries out the commands a
// person gives with fingers and keyboard on a phone.
using System.Reflection;
using System.Text;
using Raltetor.CustomControls;

namespace Raltetor.Device;

public sealed partial class DeviceHost
{
    Page? shownPage;
    readonly HashSet<Page> loadedPages = new HashSet<Page>();

    /// <summary>
    /// Unlike a phone, which shows a page through its own platform views, this stub finds the page
    /// to describe by reading the Shell's current tab section: the top of its navigation stack when
    /// anything is pushed, else the tab's own content.
    /// </summary>
    static Page CurrentPage()
    {
        Page main = Application.Current!.MainPage!;
        if (main is Shell shell && shell.CurrentItem?.CurrentItem is ShellSection section)
        {
            if (section.Stack.Count > 1)
                return section.Stack[^1];
            return ((IShellContentController)section.CurrentItem).GetOrCreateContent();
        }
        return main;
    }

    /// <summary>
    /// Raises what a phone raises when another page comes on screen; true when one did.
    /// </summary>
    bool RaisePageEvents()
    {
        Page page = CurrentPage();
        if (page == shownPage)
            return false;
        shownPage?.SendDisappearing();
        shownPage = page;
        page.SendAppearing();
        if (loadedPages.Add(page))
            typeof(VisualElement).GetMethod("SendLoaded", BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)!.Invoke(page, null);
        return true;
    }

    string ShowScreen()
    {
        StringBuilder screen = new StringBuilder();
        Page page = CurrentPage();
        screen.AppendLine($"=== {page.GetType().Name} ===");
        if (Application.Current!.MainPage is Shell shell && shell.CurrentItem is TabBar tabBar && tabBar.Items.Count > 1)
        {
            screen.AppendLine("Tabs: " + string.Join("  ", tabBar.Items.Select((tab, i) =>
                $"{i + 1} {tab.CurrentItem.Route}{(tab == tabBar.CurrentItem ? "*" : "")}")));
        }
        Describe(page, screen);
        return screen.ToString().TrimEnd();
    }

    static void Describe(Element element, StringBuilder screen)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        string name = string.IsNullOrEmpty(element.StyleId) ? "" : " " + element.StyleId;
        switch (element)
        {
            case ProfileListItem item:
                string score = item.ScoreVisibility ? $" | {item.ProfileMatchScore}" : "";
                screen.AppendLine($"Item: {item.ProfileName} | {item.ProfileDescription}{score}");
                return;
            case MessageItem message:
                screen.AppendLine($"                    Own message: {message.MessageText}");
                return;
            case OtherMessageItem message:
                screen.AppendLine($"Their message: {message.MessageText}");
                return;
            case Label label:
                screen.AppendLine($"Label{name}: {label.Text}");
                break;
            case Entry entry:
                string text = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text ?? "";
                screen.AppendLine($"Entry{name}: \"{text}\" ({entry.Placeholder})");
                break;
            case Editor editor:
                screen.AppendLine($"Editor{name}: \"{editor.Text}\" ({editor.Placeholder})");
                break;
            case Button button:
                screen.AppendLine($"Button{name}: [{button.Text}]");
                break;
            case ImageButton imageButton:
                screen.AppendLine($"ImageButton{name}: [{SourceOf(imageButton.Source)}]");
                break;
            case Image image when name != "":
                screen.AppendLine($"Image{name}: {SourceOf(image.Source)}");
                break;
            case DatePicker datePicker:
                screen.AppendLine($"DatePicker{name}: {datePicker.Date:yyyy-MM-dd}");
                break;
            case TimePicker timePicker:
                screen.AppendLine($"TimePicker{name}: {timePicker.Time:hh\\:mm}");
                break;
        }
        foreach (IVisualTreeElement child in ((IVisualTreeElement)element).GetVisualChildren())
        {
            if (child is Element childElement)
                Describe(childElement, screen);
        }
    }

    static string SourceOf(ImageSource source) => source switch
    {
        FileImageSource file => file.File,
        UriImageSource uri => uri.Uri.ToString(),
        _ => "",
    };

    static IEnumerable<Element> VisibleElements(Element element)
    {
        if (element is VisualElement { IsVisible: false })
            yield break;
        yield return element;
        foreach (IVisualTreeElement child in ((IVisualTreeElement)element).GetVisualChildren())
        {
            if (child is Element childElement)
            {
                foreach (Element descendant in VisibleElements(childElement))
                    yield return descendant;
            }
        }
    }

    static string? ShownText(Element element) => element switch
    {
        Label label => label.Text,
        Button button => button.Text,
        ImageButton imageButton => SourceOf(imageButton.Source),
        _ => null,
    };

    /// <summary>
    /// The element with that x:Name, else the first one that shows that text.
    /// </summary>
    static T Find<T>(string target) where T : Element
    {
        List<T> elements = VisibleElements(CurrentPage()).OfType<T>().ToList();
        return elements.FirstOrDefault(e => e.StyleId == target)
            ?? elements.FirstOrDefault(e => ShownText(e)?.Trim() == target)
            ?? throw new ArgumentException($"Nothing on the screen is called \"{target}\".");
    }

    /// <summary>
    /// On a phone, input comes from fingers and a keyboard on whatever is on screen; here each line
    /// is a command word, and the control is picked by its x:Name or shown text through Find rather
    /// than by position, with "tap" taking the whole rest of the line as its target.
    /// </summary>
    void Execute(string line)
    {
        // The text typed keeps its spaces: "type NAME TEXT" splits at the first two spaces only.
        string[] words = line.TrimStart().Split(' ', 3);
        string command = words[0].Trim();
        string rest = line.Trim()[command.Length..].Trim();
        try
        {
            switch (command)
            {
                case "type":
                    InputView input = Find<InputView>(words[1]);
                    input.Text = words.Length > 2 ? words[2] : "";
                    break;
                case "date":
                    Find<DatePicker>(words[1]).Date = DateTime.ParseExact(words[2], "yyyy-MM-dd", null);
                    break;
                case "time":
                    Find<TimePicker>(words[1]).Time = TimeSpan.ParseExact(words[2], "hh\\:mm", null);
                    break;
                case "tap":
                    Tap(Find<Element>(rest));
                    break;
                case "done":
                    Find<Editor>(words[1]).SendCompleted();
                    break;
                case "tab":
                    ShellItem tabBar = ((Shell)Application.Current!.MainPage!).CurrentItem;
                    tabBar.CurrentItem = tabBar.Items[int.Parse(words[1]) - 1];
                    break;
                case "back":
                    Page page = CurrentPage();
                    if (page.Navigation.NavigationStack.Count > 1)
                        page.Navigation.PopAsync();
                    break;
                case "show":
                case "":
                    break;
                default:
                    Print($"?? Unknown command \"{command}\". Commands: type NAME TEXT, date NAME yyyy-MM-dd, time NAME HH:mm, tap TARGET, done NAME, tab N, back, show, quit");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException or FormatException or IndexOutOfRangeException or InvalidCastException)
        {
            Print($"?? {e.Message}");
        }
    }

    /// <summary>
    /// A finger on the element: the button it is, or the nearest tap gesture around it.
    /// </summary>
    static void Tap(Element target)
    {
        // A real finger hits the control under it; this stub starts at the found element and walks
        // up its parents, so a tap on a label inside a view with a tap gesture fires that view's
        // gesture.
        for (Element? element = target; element != null; element = element.Parent)
        {
            switch (element)
            {
                case Button button:
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    ((IButton)imageButton).Clicked();
                    return;
                case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap:
                    typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!
                        .Invoke(tap, new object?[] { view, null });
                    return;
            }
        }
        throw new ArgumentException("Nothing happens on a tap there.");
    }
}
