/*
 * Code-behind for a chat page: after the XAML tree is built, a ChatPageController is given this
 * page, the account and the chat; clicks and the Loaded event go to it, and IChatPage members
 * expose the entry text, message stack, navigation and profile image.
 */
using Raltetor.Src.UI.PageController;
using Raltetor.Src.Model;
using Raltetor.Src.UI.PageInterfaces;
using Microsoft.Maui.Controls;

namespace Raltetor;

public partial class ChatPage : ContentPage, IChatPage
{
    ChatPageController controller;

    public ChatPage(Person account, Chat chat)
    {
        InitializeComponent();

        controller = new ChatPageController(this, account, chat);
        // Must follow InitializeComponent, because the setter writes to the Img_ProfilePic element
        // that call creates.
        this.profilePicUrl = account.ProfilePicUrl;
    }

    private void ProfilePicClicked(object sender, EventArgs e)
    {
        controller.ProfilePicClicked();
    }

    private void SendButtonClicked(object sender, EventArgs e)
    {
        controller.SendMessage();
    }

    private void TextFieldClicked(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The connection is awaited here rather than in the constructor, which cannot await.
    /// </summary>
    private async void ContentPage_Loaded(object sender, System.EventArgs e)
    {
        await controller.ConnectAsync();
    }


    public string profilePicUrl
    {
        set
        {
            try
            {
                Img_ProfilePic.Source = value;
            }
            catch (Exception ex)
            {
                // If assigning the given source throws, the default picture is shown instead.
                Img_ProfilePic.Source = "https://profile-images.example/default.png";
            }
            
        }
    }

    public string Message { get => Input.Text; set => Input.Text = value; }

    public VerticalStackLayout messageList { get => Messages; }



    public INavigation navigation
    {
        get => Navigation;
    }
}
