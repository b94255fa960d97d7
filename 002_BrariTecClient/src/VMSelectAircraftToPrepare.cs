/*
 * Builds the list of aircraft a user can pick to prepare for the given cargos and charters.
 * Aircraft on the ground are taken from the global aircraft list, filtered by the departure
 * airport when one is given. In-flight aircraft are then added after a per-aircraft server query
 * for their current flight. The window title and the empty-list message name the departure
 * airport, or failing that, the destination.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMSelectAircraftToPrepare : BaseViewModel
    {
        public string WindowTitle { get; set; }
        public string NoAircraftAvailableDisplay { get; set; }

        public ObservableRangeCollection<VMSelectAircraftToPrepareAircraft> Aircrafts { get; set; }


        public VMSelectAircraftToPrepare(Guid? departureAirportId, Guid? destinationAirportId, List<Cargo> cargos, List<Charter> charters, Window window)
        {
            this.Aircrafts = new ObservableRangeCollection<VMSelectAircraftToPrepareAircraft>();

            // With no departure airport, every aircraft that has a current airport is listed.
            if (departureAirportId != null)
            {
                List<VMSelectAircraftToPrepareAircraft> computedList = GlobalData.Instance.Aircrafts.Where(a => a.CurrentAirport != null && a.CurrentAirport.Id == departureAirportId).Select(a => new VMSelectAircraftToPrepareAircraft(a, cargos, charters, window, destinationAirportId)).ToList();
                Aircrafts.AddRange(computedList);
            }
            else
            {
                List<VMSelectAircraftToPrepareAircraft> computedList2 = GlobalData.Instance.Aircrafts.Where(a => a.CurrentAirport != null).Select(a => new VMSelectAircraftToPrepareAircraft(a, cargos, charters, window, destinationAirportId)).ToList();
                Aircrafts.AddRange(computedList2);
            }

            IEnumerable<VMGlobalAircraft> flyingAircraft = GlobalData.Instance.Aircrafts.Where(a => a.AircraftStatus == AircraftStatus.InFlight).ToList();

            foreach (VMGlobalAircraft a in flyingAircraft)
            {
                // One synchronous SOAP call is made per in-flight aircraft, on the thread running
                // this constructor.
                Flight f = this.SoapClient.GetAircraftCurrentFlight(this.AccessParams, a.Aircraft.Id);
                // When a departure airport is given, an in-flight aircraft is kept only if its
                // flight's intended or actual arrival is that airport. With none given, every
                // in-flight aircraft is added.
                if (departureAirportId != null && f.ArrivalIntendedAirportId != departureAirportId && f.ArrivalActualAirportId != departureAirportId)
                    continue;

                this.Aircrafts.Add(new VMSelectAircraftToPrepareAircraft(a, cargos, charters, window, destinationAirportId));
            }

            // The departure airport takes precedence for the texts; when both ids are null,
            // WindowTitle and NoAircraftAvailableDisplay stay null.
            if(departureAirportId != null)
            {
                Airport airport = LocalAirportsCache.Instance.GetAirport(departureAirportId);
                WindowTitle = "Aircraft currently available at "+ airport.ICAO;
                NoAircraftAvailableDisplay = "No aircraft available at "+ airport.ICAO;
            }
            else if (destinationAirportId != null)
            {
                Airport airport = LocalAirportsCache.Instance.GetAirport(destinationAirportId);
                WindowTitle = "Aircraft available to fly to " + airport.ICAO;
                NoAircraftAvailableDisplay = "No aircraft available to fly to " + airport.ICAO;
            }
        }
    }
}
