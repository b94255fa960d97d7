/*
 * Header control whose clickable run opens a fixed external shop page through
 * Navigation.NavigateToExternalUrl; any exception from that call is caught and discarded, so a
 * failed navigation leaves the click without effect.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCHeaderTelrebex.xaml
    /// </summary>
    public partial class UCHeaderTelrebex
    {
        public UCHeaderTelrebex()
        {
            InitializeComponent();
        }

        private void Run_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {

                Navigation.NavigateToExternalUrl("https://www.telrebex.com/fr/boutique/microsoft-flight-simulator/msfs-scenes/msfs-europe/3955/telrebex-offshore-landmarks-north-sea", true);
            }
            catch (Exception)
            {
            }
        }
    }
}
