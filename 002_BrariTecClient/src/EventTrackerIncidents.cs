/*
 * Builds incident view models from the cargos and charters that carry an incident, updates them
 * from aircraft status, and keeps one flat list of all their map objects for the map to bind to.
 * The constructor filters the inputs, wraps each one in a VMIncident that shares a single voice,
 * and then generates map objects on the UI thread. Compute passes each status to every incident
 * and rebuilds MapObjects only when an incident asks for it. Resume replays recorded flight events
 * into each incident.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Resources;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class EventTrackerIncidents : BaseViewModel
    {
        public ObservableRangeCollection<VMIncident> Incidents { get; set; }
        public ObservableRangeCollection<Object> MapObjects { get; set; }

        private List<Cargo> _cargos;
        private List<Charter> _charters;

        public EventTrackerIncidents(FlightTracker tracker, List<Cargo> cargos, List<Charter> charters)
        {
            // The voice is chosen before the incidents are built because every FromCargo and
            // FromCharter call receives it, so all incidents of this tracker share one voice.
            Voice = VoicesBusiness.GetRandomVoice();

            Incidents = new ObservableRangeCollection<VMIncident>();
            MapObjects = new ObservableRangeCollection<object>();
            // Only entries with a non-null Incident are kept, and cargos are added before
            // charters, which sets the order of Incidents.
            _cargos = cargos.Where(c => c.Incident != null).ToList();
            _charters = charters.Where(c => c.Incident != null).ToList();
            Incidents.AddRange(_cargos.Select(c => VMIncident.FromCargo(c, Voice)));
            Incidents.AddRange(_charters.Select(c => VMIncident.FromCharter(c, Voice)));

            GenerateMapObjects();
        }

        private void GenerateMapObjects()
        {
            InvokeOnUIThread(() =>
            {
                foreach (var incident in Incidents)
                {
                    incident.GenerateMapObjects();
                }
                
                RefreshMapObjects();
            });

            
        }

        public void Compute(SimAircraftStatus e)
        {
            foreach (VMIncident incident in Incidents)
            {
                incident.Compute(e);
            }

            // The check runs after every incident has computed, so a single status causes at most
            // one rebuild.
            if (Incidents.Any(i=> i.ShouldRefreshMapObjects))
            {
                RefreshMapObjects();
            }
        }

        private void RefreshMapObjects()
        {
            InvokeOnUIThread(() =>
            {
                // Clearing and then re-adding keeps MapObjects equal to the incidents' lists
                // joined in Incidents order.
                MapObjects.Clear();
                foreach (VMIncident incident in Incidents)
                {
                    MapObjects.AddRange(incident.MapObjects);
                }
            });
        }

        public void Resume(IEnumerable<FlightEventPoint> flightEvents)
        {
            foreach(var incident in Incidents)
            {
                incident.Resume(flightEvents);
            }
        }

        public string Voice { get; set; }
    }
}
