/*
 * Shows and removes server-defined 3D airport scenery in the simulator as the aircraft moves. The
 * singleton's Compute takes aircraft status and runs at most every 15 seconds on a background
 * thread. Each pass adds a tracker for every cached airport within 15 NM that has none yet, then
 * lets each tracker decide by distance whether to download, display or remove its models. The
 * tracker list is guarded by one lock shared by the compute and removal threads.
 * RemoveSceneryObjects clears displayed models but keeps the trackers, so they can show the
 * scenery again later.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client;

public class EventTrackerAirportsScenery
{
    private static EventTrackerAirportsScenery _instance;

    /// <summary>
    /// Airports inside this radius get a tracker; a tracker ignores updates beyond this radius plus
    /// 3 NM.
    /// </summary>
    private const int AIRPORT_CHECK_RADIUS_NM = 15;
	/// <summary>
	/// Scenery is shown inside this radius and removed beyond it plus 2 NM, so between 10 and 12 NM
	/// the current state is kept.
	/// </summary>
	private const int SCENERY_DISPLAY_RADIUS_NM = 10;

    private ISimConnector _connector;
    /// <summary>
    /// Set once at construction: scenery runs only with an FS connector and the 3D model display
    /// option on. Later changes to either are not seen by this instance.
    /// </summary>
    private bool _shouldCompute;
    /// <summary>
    /// Starts at DateTime.MinValue, so the first call is not throttled.
    /// </summary>
    private DateTime _lastCompute;

    private List<AirportSceneryTracker> _airportTrackers;
    private readonly object _trackersLock = new object();

    /// <summary>
    /// Non-null while a compute pass runs; Compute returns at once until the thread clears it at
    /// the end of its pass.
    /// </summary>
    private ThreadCatch _computeThread;

    private ThreadCatch _removeThread;

	/// <summary>
	/// Created lazily on first access; the constructor reads the connector and settings at that
	/// moment.
	/// </summary>
	public static EventTrackerAirportsScenery Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EventTrackerAirportsScenery();
			}
			return _instance;
		}
	}

    private EventTrackerAirportsScenery()
    {
        _connector = GlobalData.Instance.SimLinkManager.SimConnector;
        _shouldCompute = _connector != null && _connector is FSConnector && LocalConf.Current.DisplayFactory3DModel;
        _airportTrackers = new List<AirportSceneryTracker>();
    }

    public void Compute(SimAircraftStatus e)
    {
        if (_computeThread != null) { return; }

        if (!_shouldCompute) { return; }

        var now = DateTime.UtcNow;
        if (now - _lastCompute < TimeSpan.FromSeconds(15)) { return; }

        _computeThread = new ThreadCatch(() =>
        {
            // Stamped with the time captured when the pass was requested.
            _lastCompute = now;

            //Detect new Airports in range
            var newAirports = LocalAirportsCache.Instance.GetAirportsInRange(
                e.Latitude,
                e.Longitude,
                0,
                AIRPORT_CHECK_RADIUS_NM
                );
            //Create tracker for new airports
            lock (_trackersLock)
            foreach (var airport in newAirports)
            {
                // Trackers are keyed by airport id, so an airport found on several passes keeps
                // one tracker. This code only adds trackers.
                if (_airportTrackers.All(t => t.Airport.Id != airport.Id))
                {
                    var tracker = new AirportSceneryTracker(airport, _connector);
                    _airportTrackers.Add(tracker);
                }
            }

            lock (_trackersLock)
            foreach (var tracker in _airportTrackers)
            {
                // A tracker's failure is logged so the other trackers still run this pass.
                try
                {
                    tracker.Compute(e);
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
            }

            LogDebug();

            _computeThread = null;
        });
        _computeThread.Start();
    }

    public void RemoveSceneryObjects()
    {
        if (_removeThread != null) { return; }

        // Only models are removed; trackers stay and their displayed flag resets, so the next
        // Compute within 10 NM shows the scenery again.
        _removeThread = new ThreadCatch(() =>
        {
            lock (_trackersLock)
            foreach (var tracker in _airportTrackers)
            {
                tracker.RemoveScenery();
            }

            _removeThread = null;
        });
        _removeThread.Start();
    }

	private void LogDebug()
	{
	}

    /// <summary>
    /// Per-airport state: downloads the scenery once, then adds or removes its 3D models as
    /// distance changes, remembering the ids it created.
    /// </summary>
    public class AirportSceneryTracker
    {
        private ISimConnector _connector;

        public Airport Airport { get; set; }
        public bool ShouldStopTracking { get; set; }
        public WSAirportScenery Scenery { get; set; }

        /// <summary>
        /// Ids returned by Add3DModel for everything this tracker placed; RemoveScenery needs them
        /// to delete the models.
        /// </summary>
        private List<uint> _modelIds;
        private bool _sceneryDisplayed;
        private bool _sceneryDownloaded;
        private double _distanceToAirport;

        public string DebugDisplay { get; set; }

        public AirportSceneryTracker(Airport airport, ISimConnector connector)
        {
            Airport = airport;
            _connector = connector;
            _modelIds = new List<uint>();
        }

        public void Compute(SimAircraftStatus e)
        {
            _distanceToAirport = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Airport.Latitude, Airport.Longitude);
            // Beyond 18 NM the update stops here, before any download or display change.
            if (_distanceToAirport > AIRPORT_CHECK_RADIUS_NM + 3) { return; }

            // Downloaded at most once per tracker. A null reply is kept, not retried, and leaves
            // the tracker idle through the check below.
            if (!_sceneryDownloaded)
            {
                var globs = GlobalData.Instance;
                Scenery = globs.SoapClient.GetAirportScenery(globs.AccessParams, globs.CurrentCompany.Id, Airport.Id).Content;
                _sceneryDownloaded = true;
            }
            if (Scenery == null || !Scenery.ShouldDisplay) { return; }

            // Example: shown at 9 NM, still shown at 11, removed at 12.5, shown again below 10.
            if (!_sceneryDisplayed && _distanceToAirport < SCENERY_DISPLAY_RADIUS_NM)
            {
                DisplayScenery();
            }
            else if (_sceneryDisplayed && _distanceToAirport > SCENERY_DISPLAY_RADIUS_NM + 2)
            {
                RemoveScenery();
            }
            ComputeDebugDisplay();
        }

        private void ComputeDebugDisplay()
        {
        }

        private void DisplayScenery()
        {
            if (Scenery == null) { return; }

            _sceneryDisplayed = true;

            // Each object type places its model at the coordinates and heading from the scenery
            // reply; a container can add several models.
            if (Scenery.Airport.DisplaySceneryInSim)
            {
                var campModel = _connector.Add3DModel("oa-camp", Scenery.Airport.SceneryLatitude, Scenery.Airport.SceneryLongitude, 0, true, true, Scenery.Airport.Orientation);
                _modelIds.Add(campModel);
            }

            if (Scenery.Airport.AirportLocations != null)
            {
                foreach (var location in Scenery.Airport.AirportLocations)
                {
                    var parkingModel = _connector.Add3DModel("oa-parking", location.Latitude, location.Longitude, 0, true, true, 0);
                    _modelIds.Add(parkingModel);
                }
            }
            if (Scenery.Machines != null)
            {
                foreach (var machine in Scenery.Machines)
                {
                    var machine3DModel = IndustryBusiness.GetMachine3DModel(machine);


                    var machineModel = _connector.Add3DModel(machine3DModel, machine.Latitude, machine.Longitude, 0, true, true, machine.Heading);
                    _modelIds.Add(machineModel);
                }
            }
            if (Scenery.Containers != null)
            {
                foreach (var container in Scenery.Containers)
                {
                    foreach (var containerModelName in IndustryBusiness.GetContainer3DModels(container))
                    {
                        var containerModel = _connector.Add3DModel(containerModelName, container.Latitude, container.Longitude, 0, true, true, container.Heading);
                        _modelIds.Add(containerModel);
                    }
                }
            }
            if (Scenery.Decorations != null)
            {
                foreach (var decoration in Scenery.Decorations)
                {
                    var modelName = decoration.AirportSceneryDecorationType.ModelName;
                    var decorationModel = _connector.Add3DModel(modelName, decoration.Latitude, decoration.Longitude, 0, true, true, decoration.Heading);
                    _modelIds.Add(decorationModel);
                }
            }
		}

        /// <summary>
        /// Removes every model this tracker added and clears the list, so a second call removes
        /// nothing.
        /// </summary>
        public void RemoveScenery()
        {
            foreach (var modelId in _modelIds)
            {
                _connector.Remove3DModel(modelId);
            }
            _modelIds.Clear();
            _sceneryDisplayed = false;
        }
    }
}
