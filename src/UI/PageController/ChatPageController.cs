/*
 * Drives the chat page for a conversation with one other person, held as profile. The constructor
 * takes the messaging service and message persistence from the app's service container and
 * subscribes to incoming messages. ConnectAsync connects with the global account and loads stored
 * history into the page's message list; after that, messages from that person and the user's own
 * sends are appended to the same list. Items from profile show as OtherMessageItem, the user's own
 * as MessageItem.
 */
using System;
using System.Threading.Tasks;
using Raltetor.CustomControls;
using Raltetor.Src.Messaging;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Raltetor.Src.UI.PageInterfaces;
using Microsoft.Extensions.DependencyInjection;
using static Microsoft.Maui.ApplicationModel.MainThread;

namespace Raltetor.Src.UI.PageController {
    public class ChatPageController {
        readonly IChatPage page;
        readonly Person profile;
        /// <summary>
        /// May be null for a conversation with no stored chat; then no history loads.
        /// </summary>
        readonly Chat? chat;

        IMessagingService messagingService;
        IPersistenceProvider<Message> messagePersistence;

        public ChatPageController(IChatPage page, Person profile, Chat? chat) {
            this.page = page;
            this.profile = profile;
            this.chat = chat;

            // Resolved through the main page's handler, so that page must already be attached when
            // a controller is built.
            messagingService = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IMessagingService>();
            messagingService.MessageReceived += MessagingService_MessageReceived;

            messagePersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Message>>();
        }

        /// <summary>
        /// The list change is posted to the main thread with BeginInvokeOnMainThread, so the bound
        /// collection is updated there whatever thread raises the event.
        /// </summary>
        private void MessagingService_MessageReceived(Person sender, string message) {
            // Only messages sent by this chat's profile belong on this page; the rest are dropped.
            if (profile.Id != sender.Id) {
                return;
            }

            // build other message element
            OtherMessageItem otherMessage = new OtherMessageItem() {
                MessageText = message,
            };

            // add message element to the view
            BeginInvokeOnMainThread(
                () => page.messageList.Add(otherMessage)
            );
        }

        public async Task ConnectAsync() {
            // connect to server
            await messagingService.ConnectAsync(Global.account);

            // clear existing messages
            page.messageList.Clear();

            // With a null chat or null id list, the list stays cleared.
            if (chat != null && chat.MessageIds != null) {
                // for each message: add to message list
                foreach (int id in chat.MessageIds) {
                    // Lookups are awaited one at a time, so items keep the order of MessageIds.
                    Message? msg = await messagePersistence.GetById(id);

                    // A message sent by profile is the other person's, so it gets the other-side
                    // item; any other sender is taken as the user.
                    if (msg.SenderId == profile.Id) {
                        OtherMessageItem otherMessageItem = new OtherMessageItem() {
                            MessageText = msg.Content
                        };
                        page.messageList.Add(otherMessageItem);

                    } else {
                        MessageItem messageItem = new MessageItem() {
                            MessageText = msg.Content
                        };
                        page.messageList.Add(messageItem);
                    }
                }
            }

        }

        public void ProfilePicClicked() {
            page.navigation.PushAsync(new SelfProfileViewPage(profile, false));

        }

        /// <summary>
        /// The item shows before sending; the input clears only after SendMessageAsync completes,
        /// so a throwing send leaves the text in the field.
        /// </summary>
        public async void SendMessage() {
            // Trim makes whitespace-only input empty, so it is ignored below.
            string message = page.Message.Trim();

            if (string.IsNullOrEmpty(message)) {
                return;
            }

            MessageItem messageItem = new MessageItem() {
                MessageText = message
            };
            page.messageList.Add(messageItem);

            await messagingService.SendMessageAsync(profile, message);

            page.Message = string.Empty;
        }

    }
}
