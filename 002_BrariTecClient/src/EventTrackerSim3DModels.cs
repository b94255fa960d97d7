/*
 * Keeps a set of 3D models near the aircraft, fetched from the server, and passes each aircraft
 * status update to every one of them. Compute checks under _lock whether a fetch is due. It is due
 * when there is no fetch position yet, or when the aircraft has moved at least REFETCH_AFTER_NM
 * from the last one. Compute then starts the fetch on a background thread and hands the status to
 * a snapshot of the current model list. Fetch replaces that list with the models the server
 * returns within FETCH_RADIUS_NM, reusing existing view models by id and resetting those that
 * dropped out. Reset empties the list and the fetch position, so the next Compute fetches again.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class EventTrackerSim3DModels : BaseViewModel
    {
        /// <summary>
        /// Radius sent with each fetch. Until the refetch threshold is reached, the aircraft stays
        /// at least 30 NM (50 − 20) inside the edge of the circle fetched last.
        /// </summary>
        const double FETCH_RADIUS_NM = 50;
        const double REFETCH_AFTER_NM = 20;

        /// <summary>
        /// True while a fetch thread runs. Compute starts no new fetch until the finally block in
        /// Fetch clears it, so at most one fetch is in flight.
        /// </summary>
        private bool _fetching;
        private bool _hasFetchPosition;
        private double _fetchLatitude;
        private double _fetchLongitude;
        private readonly object _lock = new object();
        private List<VMSim3DModel> _sim3DModels = new List<VMSim3DModel>();

        public EventTrackerSim3DModels()
        {
        }

        /// <summary>
        /// Clears only the fetch position, so the next Compute fetches again; the current model
        /// list is kept.
        /// </summary>
        public override void Init()
        {
            base.Init();
            lock (_lock)
            {
                _hasFetchPosition = false;
            }
        }

        public void Compute(SimAircraftStatus e)
        {
            // The decision and the flag are set inside one lock, so two concurrent Compute calls
            // cannot both start a fetch.
            bool startFetch = false;
            lock (_lock)
            {
                if (!_fetching)
                {
                    // Example: the last fetch was at point A. A status 15 NM from A fetches
                    // nothing; one 20 NM or more from A fetches, and that new position becomes the
                    // reference. The position is recorded when the fetch starts, whether or not it
                    // later succeeds.
                    if (!_hasFetchPosition || Formulae.ComputeDistance(_fetchLatitude, _fetchLongitude, e.Latitude, e.Longitude) >= REFETCH_AFTER_NM)
                    {
                        startFetch = true;
                        _fetching = true;
                        _hasFetchPosition = true;
                        _fetchLatitude = e.Latitude;
                        _fetchLongitude = e.Longitude;
                    }
                }
            }

            if (startFetch)
            {
                Fetch(e.Latitude, e.Longitude);
            }

            List<VMSim3DModel> models;
            lock (_lock)
            {
                // Copies the list so that each model's Compute runs outside the lock, while Fetch
                // may swap _sim3DModels at the same time.
                models = _sim3DModels.ToList();
            }

            foreach (var model in models)
            {
                model.Compute(e);
            }
        }

        private void Fetch(double latitude, double longitude)
        {
            ThreadCatch th = new ThreadCatch(() =>
            {
                try
                {
                    var response = SoapClient.GetSim3DModelsAround(AccessParams, CurrentCompany.Id, latitude, longitude, FETCH_RADIUS_NM);
                    // A null Content counts as an empty list, so every current model is removed
                    // and reset.
                    var raw = response.Content ?? new List<Sim3DModel>();

                    var ids = new HashSet<Guid>(raw.Select(m => m.Id));

                    List<VMSim3DModel> removed;
                    lock (_lock)
                    {
                        // Models whose id is missing from the response are dropped. Those still
                        // present keep their existing view model, which also keeps its displayed
                        // state in the sim.
                        removed = _sim3DModels.Where(m => !ids.Contains(m.Sim3DModel.Id)).ToList();
                        var kept = _sim3DModels.Where(m => ids.Contains(m.Sim3DModel.Id)).ToList();

                        var known = new HashSet<Guid>(kept.Select(m => m.Sim3DModel.Id));
                        // Only ids not already kept get a new VMSim3DModel, so a model that is
                        // still in range is not created a second time.
                        kept.AddRange(raw.Where(m => !known.Contains(m.Id)).Select(m => new VMSim3DModel(m)));

                        _sim3DModels = kept;
                    }

                    foreach (var oldModel in removed)
                    {
                        // Removed models are reset after the lock is released.
                        oldModel.Reset();
                    }
                }
                finally
                {
                    // Cleared in finally so that a failing server call does not leave _fetching
                    // true, which would stop every later fetch.
                    lock (_lock)
                    {
                        _fetching = false;
                    }
                }
            });
            th.Start();
        }

        /// <summary>
        /// Runs on a background thread. It swaps out the list and clears the fetch position under
        /// the lock, then resets the old models on the UI thread. A fetch already in progress is
        /// not cancelled and may fill the list again when it finishes.
        /// </summary>
        public void Reset()
        {
            ThreadCatch th = new ThreadCatch(() =>
            {
                List<VMSim3DModel> models;
                lock (_lock)
                {
                    models = _sim3DModels.ToList();
                    _sim3DModels = new List<VMSim3DModel>();
                    _hasFetchPosition = false;
                }

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    foreach (var model in models)
                    {
                        model.Reset();
                    }
                });
            });
            th.Start();
        }
    }
}
