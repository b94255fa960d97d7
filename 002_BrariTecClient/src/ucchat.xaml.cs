/*
 * Code-behind for the chat panel, bound to the VMChat singleton. It handles the view model's
 * change notifications. It focuses the input when the panel becomes visible, scrolls to the newest
 * message of the selected channel when the new-message count changes, and clears the list
 * selection and refocuses when the selected message becomes null. Pressing Return passes the typed
 * text to the view model and runs its send command.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCChat.xaml
    /// </summary>
    public partial class UCChat : UserControl
    {
        public UCChat()
        {
            InitializeComponent();
            DataContext = VMChat.Instance;

            VMChat.Instance.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsVisible")
                {
                    if (VMChat.Instance.IsVisible)
                    {
                        FocusTextBox();
                    }
                }
                else if (e.PropertyName == "NewMessagesCount")
                {
                    // The null-conditional chain allows for no selected channel or no message
                    // list; an empty list yields null, and then nothing scrolls.
                    var lastMessage = VMChat.Instance?.SelectedChannel?.Messages?.LastOrDefault();
                    if (lastMessage != null)
                    {
                        ListBoxMessages.ScrollIntoView(lastMessage);
                    }
                }
                else if (e.PropertyName == "SelectedMessage")
                {
                    if (VMChat.Instance.SelectedMessage == null)
                    {
                        ListBoxMessages.UnselectAll();
                    }

                    FocusTextBox();
                }
            };
        }

        private void TextBoxChatMessage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                VMChat.Instance.Message = TextBoxChatMessage.Text;
                VMChat.Instance.SendMessageCommand.Execute();
            }
        }

        private void FocusTextBox()
        {
            // Queued on the dispatcher at Render priority instead of running inline, so focus is
            // set after the current property-change handler has returned.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, (Action)(() =>
            {
                TextBoxChatMessage.Focus();
                Keyboard.Focus(TextBoxChatMessage);
                FocusManager.SetFocusedElement(this, TextBoxChatMessage);
                // Puts the caret after the last character with no selection, so further typing
                // appends to any text already in the box.
                TextBoxChatMessage.SelectionStart = TextBoxChatMessage.Text.Length;
                TextBoxChatMessage.SelectionLength = 0;
            }));
        }

        private void TextBoxChatMessage_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
