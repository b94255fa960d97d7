/*
 * Options button that holds three captioned commands as dependency properties and shows a popup.
 * CommandN and CommandNText are separate properties that share only their number, and the
 * code-behind only stores them for binding. The popup opens or closes on each mouse up over the
 * click area and is forced shut when the control loses focus.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace BrariTec.Client
{
    public partial class UCOptionsButton
    {
        public UCOptionsButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption for the first option; like the other captions it is registered without a default
        /// value, so an unbound caption is null.
        /// </summary>
        public string Command1Text
        {
            get { return (string)GetValue(Command1TextProperty); }
            set { SetValue(Command1TextProperty, value); }
        }

        public static readonly DependencyProperty Command1TextProperty =
            DependencyProperty.Register(nameof(Command1Text), typeof(string), typeof(UCOptionsButton));


        public string Command2Text
        {
            get { return (string)GetValue(Command2TextProperty); }
            set { SetValue(Command2TextProperty, value); }
        }

        public static readonly DependencyProperty Command2TextProperty =
            DependencyProperty.Register(nameof(Command2Text), typeof(string), typeof(UCOptionsButton));


        public string Command3Text
        {
            get { return (string)GetValue(Command3TextProperty); }
            set { SetValue(Command3TextProperty, value); }
        }

        public static readonly DependencyProperty Command3TextProperty =
            DependencyProperty.Register(nameof(Command3Text), typeof(string), typeof(UCOptionsButton));


        /// <summary>
        /// Command for the first option; the code-behind never executes it, so running it depends
        /// on whatever binds to it.
        /// </summary>
        public BaseCommand Command1
        {
            get { return (BaseCommand)GetValue(Command1Property); }
            set { SetValue(Command1Property, value); }
        }

        public static readonly DependencyProperty Command1Property =
            DependencyProperty.Register(nameof(Command1), typeof(BaseCommand), typeof(UCOptionsButton));

        public BaseCommand Command2
        {
            get { return (BaseCommand)GetValue(Command2Property); }
            set { SetValue(Command2Property, value); }
        }

        public static readonly DependencyProperty Command2Property =
            DependencyProperty.Register(nameof(Command2), typeof(BaseCommand), typeof(UCOptionsButton));

        public BaseCommand Command3
        {
            get { return (BaseCommand)GetValue(Command3Property); }
            set { SetValue(Command3Property, value); }
        }

        public static readonly DependencyProperty Command3Property =
            DependencyProperty.Register(nameof(Command3), typeof(BaseCommand), typeof(UCOptionsButton));

        private void UCClickBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This toggles rather than opens, so a second mouse up on the click area closes an
            // open popup.
            Popup.IsOpen = !Popup.IsOpen;
        }

        private void uc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Closing on focus loss keeps the popup from staying open after the user moves to
            // another control; it sets false rather than toggling, so it never reopens the popup.
            Popup.IsOpen = false;
        }
    }
}
