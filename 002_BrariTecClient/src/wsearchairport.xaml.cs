/*
 * Airport picker dialog backed by a SearchAirportVM. OK or a list double-click copies the selected
 * airport's Id into AirportID and sets DialogResult to true, while cancel sets it to false.
 * Callers read AirportID once the dialog returns true.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WSearchAirport.xaml
    /// </summary>
    public partial class WSearchAirport : WindowBase
    {
        private SearchAirportVM _vm;

        public Guid AirportID { get => _airportID; set => _airportID = value; }
        private Guid _airportID;
        #region Constructor
        public WSearchAirport()
        {
            InitializeComponent();

            this._vm = new SearchAirportVM();
            this.DataContext = this._vm;
        }
        #endregion

        #region Events
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelectCurrentAirport();
        }

        #endregion

        #region Private Methods
        private void SelectCurrentAirport()
        {
            // With nothing selected the dialog stays open and AirportID keeps its previous value.
            if (this._vm.SelectedAirport != null)
            {
                this.AirportID = this._vm.SelectedAirport.Id;
                // Setting DialogResult closes a window shown with ShowDialog and makes that call
                // return true.
                this.DialogResult = true;
            }
        }
        #endregion


        private void OKCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.SelectCurrentAirport();
        }
    }
}
