/*
 * Social media strip in which five left-button handlers each open one fixed external page through
 * Navigation.NavigateToExternalUrl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCSocialMedia : UserControl
    {
        public UCSocialMedia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All five handlers pass the same second argument, true, so any change to how these pages
        /// open has to be repeated in each call; the addresses live only in these string literals.
        /// </summary>
        private void Discord_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://discord.com/invite/example", true);
        }

        private void Facebook_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://www.facebook.com/ExampleGame", true);
        }

        private void Twitter_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://twitter.com/example_game", true);
        }

        private void Instagram_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://www.instagram.com/example.game/", true);
        }

        private void Youtube_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://www.youtube.com/channel/example", true);
        }
    }
}
