/*
 * Code-behind for a clickable text link with bindable text, tooltip, font size, image path and
 * command. Mouse handlers on the inner TextBlock recolour it on hover and on press. The command
 * runs only when a left-button press and the release that follows both happen on the text, which a
 * shared flag tracks. A context-menu handler copies the text to the clipboard.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCHyperlinkButton.xaml
    /// </summary>
    public partial class UCHyperlinkButton : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(UCHyperlinkButton));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TooltipProperty =
            DependencyProperty.Register("Tooltip", typeof(string), typeof(UCHyperlinkButton));
        public string Tooltip
        {
            get { return (string)GetValue(TooltipProperty); }
            set { SetValue(TooltipProperty, value); }
        }
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(int), typeof(UCHyperlinkButton));
        public int FontSize
        {
            get { return (int)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.Register("Command", typeof(BaseCommand), typeof(UCHyperlinkButton));
        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Registered under the name "ImageSource", so bindings and XAML use that name rather than
        /// the field's name.
        /// </summary>
        public static readonly DependencyProperty ImageSourcePropertyProperty =
           DependencyProperty.Register("ImageSource", typeof(string), typeof(UCHyperlinkButton));
        public string ImageSource
        {
            get { return (string)GetValue(ImageSourcePropertyProperty); }
            set { SetValue(ImageSourcePropertyProperty, value); }
        }
        public UCHyperlinkButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saved on mouse enter so that mouse leave can put back the original foreground after the
        /// hover, press and release colours have replaced it.
        /// </summary>
        System.Windows.Media.Brush _defaultBrush = null;
        /// <summary>
        /// Only a left-button press on the text sets this. MouseUp reads it, so a release that
        /// follows no such press runs nothing.
        /// </summary>
        bool _handleClick = false;

        private void TextBlock_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _defaultBrush = TextBlock.Foreground;
            TextBlock.Foreground = new System.Windows.Media.SolidColorBrush(ConstPalette.SecondaryBackgroundColor);
        }

        private void TextBlock_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock.Foreground = _defaultBrush;
        }

        private void TextBlock_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any other button state at mouse down clears the flag, so a click without the left
            // button pressed never executes the command.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                _handleClick = true;
                TextBlock.Foreground = new System.Windows.Media.SolidColorBrush(ConstPalette.AccentBackgroundColor);
            }
            else
            {
                _handleClick = false;
            }
        }

        private void TextBlock_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_handleClick)
            {
                TextBlock.Foreground = new System.Windows.Media.SolidColorBrush(ConstPalette.MainForegroundColor);

                // Command is optional; with none bound, a click only changes the colour.
                if (Command != null)
                {
                    Command.Execute();
                }
            }
            // Cleared whether or not the command ran, so each click needs a fresh press.
            _handleClick = false;
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, Text);
        }
    }
}
