#pragma warning disable CS8618

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCImageButton.xaml
    /// </summary>
    public partial class UCImageButton : UserControl
    {
        /// <summary>
        /// These are registered without metadata, so each defaults to null until markup or code
        /// sets it; with a null Command, a mouse-up only switches images and plays the sound.
        /// </summary>
        public static readonly DependencyProperty ImageNormalProperty = DependencyProperty.Register("ImageNormal",
            typeof(ImageSource), typeof(UCImageButton));

        public static readonly DependencyProperty ImageHoverProperty = DependencyProperty.Register("ImageHover",
            typeof(ImageSource), typeof(UCImageButton));

        public static readonly DependencyProperty ImagePressedProperty = DependencyProperty.Register("ImagePressed",
            typeof(ImageSource), typeof(UCImageButton));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command",
            typeof(BaseCommand), typeof(UCImageButton));

        public ImageSource ImageNormal
        {
            get => (ImageSource)GetValue(UCImageButton.ImageNormalProperty);
            set => SetValue(UCImageButton.ImageNormalProperty, value);
        }

        public ImageSource ImageHover
        {
            get => (ImageSource)GetValue(UCImageButton.ImageHoverProperty);
            set => SetValue(UCImageButton.ImageHoverProperty, value);
        }

        public ImageSource ImagePressed
        {
            get => (ImageSource)GetValue(UCImageButton.ImagePressedProperty);
            set => SetValue(UCImageButton.ImagePressedProperty, value);
        }

        public BaseCommand Command
        {
            get => (BaseCommand)GetValue(UCImageButton.CommandProperty);
            set => SetValue(UCImageButton.CommandProperty, value);
        }

        public UCImageButton()
        {
            InitializeComponent();
            this.ImageNormalEl.Visibility = Visibility.Visible;
            this.ImageHoverEl.Visibility = Visibility.Collapsed;
            this.ImagePressedEl.Visibility = Visibility.Collapsed;
        }


        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ImageHoverEl.Visibility = Visibility.Visible;
            this.ImagePressedEl.Visibility = Visibility.Collapsed;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ImageHoverEl.Visibility = Visibility.Collapsed;
            this.ImagePressedEl.Visibility = Visibility.Collapsed;
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Taking focus first makes whatever element held keyboard focus lose it before the
            // press is handled.
            this.Focus();
            this.ImageHoverEl.Visibility = Visibility.Collapsed;
            this.ImagePressedEl.Visibility = Visibility.Visible;
        }

        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
            // The command gets a null parameter, and if no command is set the null-conditional
            // skips the call.
            Command?.Execute(null);
            this.ImageHoverEl.Visibility = Visibility.Visible;
            this.ImagePressedEl.Visibility = Visibility.Collapsed;
            Helper.PlaySound("Resources\\Sounds\\click.wav", true, -1);
        }
    }
}
