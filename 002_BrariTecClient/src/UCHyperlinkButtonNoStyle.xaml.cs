/*
 * Text hyperlink control that exposes Text, Tooltip, Command and ImageSource as dependency
 * properties for XAML binding and restyles its TextBlock through mouse handlers. Entering saves
 * the current foreground and shows the secondary color, leaving restores the saved brush, pressing
 * shows the accent color, and releasing shows the main foreground and then runs Command.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BrariTec.Client
{
    public partial class UCHyperlinkButtonNoStyle
    {
        public UCHyperlinkButtonNoStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Foreground captured at the most recent mouse enter; mouse leave writes it back, so a
        /// press and release in between do not change what leave restores.
        /// </summary>
        private Brush _defaultBrush;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(UCHyperlinkButtonNoStyle));


        public string Tooltip
        {
            get { return (string)GetValue(TooltipProperty); }
            set { SetValue(TooltipProperty, value); }
        }

        public static readonly DependencyProperty TooltipProperty =
            DependencyProperty.Register(nameof(Tooltip), typeof(string), typeof(UCHyperlinkButtonNoStyle));


        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(BaseCommand), typeof(UCHyperlinkButtonNoStyle));


        public string ImageSource
        {
            get { return (string)GetValue(ImageSourcePropertyProperty); }
            set { SetValue(ImageSourcePropertyProperty, value); }
        }

        public static readonly DependencyProperty ImageSourcePropertyProperty =
            DependencyProperty.Register(nameof(ImageSource), typeof(string), typeof(UCHyperlinkButtonNoStyle));

        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            _defaultBrush = TextBlock.Foreground;
            TextBlock.Foreground = new SolidColorBrush(ConstPalette.SecondaryBackgroundColor);
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock.Foreground = _defaultBrush;
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The pressed color lasts until mouse up or mouse leave, whichever comes first; leave
            // replaces it with the brush saved at enter.
            TextBlock.Foreground = new SolidColorBrush(ConstPalette.AccentBackgroundColor);
        }

        private void TextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock.Foreground = new SolidColorBrush(ConstPalette.MainForegroundColor);
            // Command runs with a null parameter after the color reset; with no command bound,
            // only the color changes.
            Command?.Execute(null);
        }
    }
}
