/*
 * Collects sightseeing points of interest from charters and cargos, tracks which are validated,
 * keeps map ellipses for the unvalidated ones, and exposes the nearest unvalidated POI. The
 * constructor wraps each mapping in a VMCharterPOI tied to its charter or cargo. Resume restores
 * validation from recorded POIValidated events and builds ellipses on the UI thread. Compute
 * passes each status to every POI, removes the ellipses of those that report validation, and
 * recomputes NearestPOI. InitGliderMissionsInfos uses the tracker stored by the constructor.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    #region EventTrackerSightSeeing
    public class EventTrackerSightSeeing : BaseViewModel
    {
        private VMCharterPOI _nearestPOI;
        public VMCharterPOI NearestPOI
        {
            get
            {
                return _nearestPOI;
            }
            set
            {
                _nearestPOI = value;
                OnPropertyChanged(nameof(NearestPOI));
            }
        }

        private VMCharterPOI _selectedCharterPOI;
        public VMCharterPOI SelectedCharterPOI
        {
            get
            {
                return _selectedCharterPOI;
            }
            set
            {
                _selectedCharterPOI = value;
                OnPropertyChanged(nameof(SelectedCharterPOI));
            }
        }

        public ObservableRangeCollection<VMCharterPOI> POIs { get; set; }
        public ObservableRangeCollection<Object> MapEllipses { get; set; }
        private bool _showNearestPOI;
        public bool ShowNearestPOI
        {
            get
            {
                return _showNearestPOI;
            }
            set
            {
                _showNearestPOI = value;
                OnPropertyChanged(nameof(ShowNearestPOI));
            }
        }

        private FlightTracker _tracker;

        public EventTrackerSightSeeing(FlightTracker tracker, List<Mission> missions, List<Cargo> cargos, List<Charter> charters)
        {
            _tracker = tracker;
            POIs = new ObservableRangeCollection<VMCharterPOI>();
            MapEllipses = new ObservableRangeCollection<object>();

            
           
            // Charters and cargos without mappings are skipped, and charter POIs are added before
            // cargo POIs.
            foreach(Charter charter in charters.Where(c=>c.CharterPOIMappings != null))
            {
                List<VMCharterPOI> pois = charter.CharterPOIMappings.Select(c => new VMCharterPOI(c, charter)).ToList();
                POIs.AddRange(pois);
            }
            foreach (Cargo cargo in cargos.Where(c => c.CharterPOIMappings != null))
            {
                List<VMCharterPOI> pois = cargo.CharterPOIMappings.Select(c => new VMCharterPOI(c, cargo)).ToList();
                POIs.AddRange(pois);
            }
        }



        public void InitGliderMissionsInfos()
        {
            foreach(VMCharterPOI poi in POIs)
            {
                poi.InitGliderMissionInfo(_tracker);
            }
        }

        public void Resume(IEnumerable<FlightEventPoint> resumedPoints)
        {
            foreach (var poi in POIs)
            {
                // A POI is validated if any recorded POIValidated event names its POI Id, and the
                // result is also copied onto the underlying mapping.
                poi.IsValidated = resumedPoints.Any(p => p.Event == FlightEventType.POIValidated && p.POIEventData.POIId == poi.POI.Id);
                poi.POIMapping.POIValidated = poi.IsValidated;
                poi.UpdateProgress();
            }

            InvokeOnUIThread(() =>
            {
                foreach (VMCharterPOI poi in POIs)
                {
                    if (!poi.IsValidated)
                    {
                        // Only unvalidated POIs get an ellipse on the map.
                        poi.GenerateMapEllipse(null);
                        MapEllipses.Add(poi.MapEllipse);
                    }
                }

            });

        }

        public void Compute(SimAircraftStatus e)
        {
            foreach (VMCharterPOI poi in POIs)
            {
                if (poi.Compute(e, _tracker))
                {
                    // The Contains check means a POI whose ellipse is not in the list is simply
                    // ignored.
                    if (MapEllipses.Contains(poi.MapEllipse))
                    {
                        MapEllipses.Remove(poi.MapEllipse);
                    }
                }
            }

            // Picks the unvalidated POI closest to the aircraft, or null once all are validated.
            NearestPOI = POIs.Where(p => !p.IsValidated).OrderBy(p => p.DistanceFromAircraft).FirstOrDefault();

            // The nearest-POI display is shown only while no POI is selected.
            ShowNearestPOI = NearestPOI != null && SelectedCharterPOI == null;

        }
    }
    #endregion
}
