/*
 * Code-behind for a user control whose actions button opens and closes a popup, and which closes
 * that popup whenever the control loses focus.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftButtons.xaml
    /// </summary>
    public partial class UCAircraftButtons : System.Windows.Controls.UserControl
    {
        public UCAircraftButtons()
        {
            this.InitializeComponent();
        }
        private void ActionsButton_Clicked(object sender, EventArgs e)
        {
            // Toggling lets the same button both open and close the popup.
            this.Popup.IsOpen = !this.Popup.IsOpen;
        }
        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
        }
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Popup.IsOpen = false;
        }
    }
}
