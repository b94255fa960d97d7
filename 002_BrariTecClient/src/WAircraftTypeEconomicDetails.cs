/*
 * Shows a text of an aircraft type's economic balance. The view model's constructor starts a
 * background ThreadCatch call that asks the SOAP service for the text for the current company and
 * its world. It then assigns Text, whose change notice updates the bound view.
 */
using BrariTec.Client;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client {
    /// <summary>
    /// Logique d'interaction pour WAircraftTypeEconomicDetails.xaml
    /// </summary>
    public partial class WAircraftTypeEconomicDetails : WindowBase {
        public WAircraftTypeEconomicDetails(Guid aircraftTypeId) {
            InitializeComponent();
            DataContext = new VMAircraftTypeEconomicDetails(aircraftTypeId);
        }            
    }

    public class VMAircraftTypeEconomicDetails : BaseViewModel {
        private string _text;
        public string Text { get { return _text;} set { _text = value; OnPropertyChanged("Text");} }
        public VMAircraftTypeEconomicDetails(Guid aircraftTypeId) {
            var call = new ThreadCatch(() => {
                var result = SoapClient.GetAircraftTypeBalanceText(AccessParams, CurrentCompany.Id, CurrentCompany.WorldId, aircraftTypeId);
                Text = result.Content;
            });
            call.Start();
        }
    }
}
