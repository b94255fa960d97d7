/*
 * Lists the aircraft at one airport for the current company. The airport comes from
 * LocalAirportsCache when an id is passed in, or later through the bound Airport property. Every
 * change to Airport recomputes CanSearch. Init and SearchCommand both end in LoadAircrafts, which
 * queries the SOAP client, wraps each aircraft in a VMGlobalAircraft and appends the batch to
 * Aircrafts on the UI thread while ShowLoader is on.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMSearchAircraftsAtAirport : BaseViewModel
    {
        #region VM Properties ...
        Airport _airport;
        public Airport Airport
        {
            get
            {
                return _airport;
            }
            set
            {
                _airport = value;
                OnPropertyChanged("Airport");
            }
        }

        bool _showLoader;
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }
        bool _canSearch;
        public bool CanSearch
        {
            get
            {
                return _canSearch;
            }
            set
            {
                _canSearch = value;
                OnPropertyChanged("CanSearch");
            }
        }
        #endregion

        public BaseCommand SearchCommand { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }

        public VMSearchAircraftsAtAirport(Guid? airportId = null)
        {
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            this.SearchCommand = new BaseCommand(() =>
            {
                // Without an airport the command does nothing. With one, the old list is cleared
                // first so the reload replaces the results instead of appending to them.
                if (Airport != null)
                {
                    Aircrafts.Clear();
                    Async.Run(() =>
                    {
                        // The same LoadAircrafts used by Init, run through Async.Run with a wait
                        // message.
                        LoadAircrafts();
                    }, "Gathering data, please wait...");
                }
            });

            if (airportId != null)
            {
                Airport = LocalAirportsCache.Instance.GetAirport(airportId);
            }
        }

        public override void Init()
        {
            base.Init();
            // Unlike SearchCommand, Init neither clears Aircrafts nor goes through Async.Run. It
            // calls the loader directly, and the loader does nothing when no airport id was given.
            LoadAircrafts();
        }

        private void LoadAircrafts()
        {
                if (Airport != null)
                {
                    ShowLoader = true;
                    List<Aircraft> aircrafts = GlobalData.Instance.SoapClient.GetAircraftsAtAirport(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Airport.Id);
                    // A wrapping failure is logged with the aircraft id and turned into null, then
                    // filtered out by the Where. One bad record drops only that aircraft, not the
                    // whole list.
                    List<VMGlobalAircraft> vms = aircrafts.Select(a => {
                        try {
                            return new VMGlobalAircraft(new WOExtendedAircraft { Aircraft = a });
                        }
                        catch(Exception ex) {
                            App.LogException(new Exception(a.Id + " " + ex.Message + " " + ex.StackTrace));
                            return null;
                        }
                        }).Where(a => a!=null).ToList();

                    // The collection update and loader reset are marshalled to the UI thread,
                    // because this method can run from Async.Run's background work.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.Aircrafts.AddRange(vms);
                        ShowLoader = false;
                    });
                }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // CanSearch simply mirrors whether an airport is set. For example, clearing Airport to
            // null disables searching.
            if (propertyName == "Airport")
            {
                if (Airport == null)
                    CanSearch = false;
                else CanSearch = true;
            }
        }
    }
}
