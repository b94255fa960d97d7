/*
 * Opens the aircraft selection window for the given airports, cargos and charters.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WSelectAircraftToPrepare.xaml
    /// </summary>
    public partial class WSelectAircraftToPrepare : WindowBase
    {
        public WSelectAircraftToPrepare(Guid? departureAirportId, Guid? destinationAirportId, List<Cargo> cargos, List<Charter> charters)
        {
            InitializeComponent();

            // The window passes itself so each aircraft row's command can close it after
            // navigating.
            var vm = new VMSelectAircraftToPrepare(departureAirportId, destinationAirportId, cargos, charters, this);
            this.DataContext = vm;
        }
    }
}
