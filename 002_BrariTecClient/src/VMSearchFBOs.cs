/*
 * Shows FBOs either as the company's own list or as those near a center airport within RangeMax,
 * and offers a two-step bulk refuel of the company's FBOs. The constructor stores its arguments
 * and wires three commands. Init resolves the airport id through LocalAirportsCache and does the
 * first load, so CenterAirport is null until Init runs. LoadSelectedAirport picks its branch from
 * MyFBOsOnly, fetches FBOs from the SOAP client, sorts them by DistanceToMe and swaps the FboVMs
 * contents and banner on the UI thread. RefuelAllMyFBOs requests a quotation and, after the user
 * answers Yes, repeats the call with the confirm flag and reloads.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMSearchFBOs : BaseViewModel
    {
        #region ViewModel Properties ...
        int _rangeMax;
        Airport _centerAirport;
        string _bannerTitle;
        bool _myFBOsOnly;
        /// <summary>
        /// Both refuel fields are held as percentages, and RefuelAllMyFBOs divides them by 100
        /// before sending. The default of 100 therefore goes out as 1.0.
        /// </summary>
        double _fuel100LLRefuelPercent;
        double _fuelJetRefuelPercent;
        bool _canRefuelMyFBOs;
        bool _showFBOs;
        /// <summary>
        /// Kept from the constructor and turned into CenterAirport only in Init.
        /// </summary>
        Guid? _airportId;
        public ObservableRangeCollection<FboVM> FboVMs { get; set; }
        public int RangeMax
        {
            get
            {
                return _rangeMax;
            }
            set
            {
                _rangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }
        public Airport CenterAirport
        {
            get
            {
                return _centerAirport;
            }
            set
            {
                _centerAirport = value;
                OnPropertyChanged("CenterAirport");
            }
        }
        public String BannerTitle
        {
            get
            {
                return _bannerTitle;
            }
            set
            {
                _bannerTitle = value;
                OnPropertyChanged("BannerTitle");
            }
        }
        public bool MyFBOsOnly
        {
            get
            {
                return _myFBOsOnly;
            }
            set
            {
                _myFBOsOnly = value;
                OnPropertyChanged("MyFBOsOnly");
            }
        }
        public double Fuel100LLRefuelPercent
        {
            get
            {
                return _fuel100LLRefuelPercent;
            }
            set
            {
                _fuel100LLRefuelPercent = value;
                OnPropertyChanged("Fuel100LLRefuelPercent");
            }
        }
        public double FuelJetRefuelPercent
        {
            get
            {
                return _fuelJetRefuelPercent;
            }
            set
            {
                _fuelJetRefuelPercent = value;
                OnPropertyChanged("FuelJetRefuelPercent");
            }
        }
        public bool CanRefuelMyFBOs
        {
            get
            {
                return _canRefuelMyFBOs;
            }
            set
            {
                _canRefuelMyFBOs = value;
                OnPropertyChanged("CanRefuelMyFBOs");
            }
        }
        public bool ShowFBOs
        {
            get
            {
                return _showFBOs;
            }
            set
            {
                _showFBOs = value;
                OnPropertyChanged("ShowFBOs");
            }
        }
        #endregion
        #region ViewModel Commands ...
        public BaseCommand NavigateToAirportsCommand { get; set; }        
        public BaseCommand SearchCommand { get; set; }
        public BaseCommand RefuelAllMyFBOsCommand { get; set; }
        #endregion
        #region Ctor ...
        public VMSearchFBOs(Guid? airportId, int distance, bool myFBOsOnly)
        {
            _airportId = airportId;
            MyFBOsOnly = myFBOsOnly;
            RangeMax = distance;
            // Enforces a floor of 50. A distance of 20 becomes 50 and raises RangeMax's
            // notification twice, while 120 is kept.
            if (RangeMax < 50)
                RangeMax = 50;
            Fuel100LLRefuelPercent = 100;
            FuelJetRefuelPercent = 100;
            FboVMs = new ObservableRangeCollection<FboVM>();
            SearchCommand = new BaseCommand(() =>
            {
                Async.Run(LoadSelectedAirport, "Gathering data, please wait...");              
            });
            NavigateToAirportsCommand = new BaseCommand(() =>
            {
                // With no center airport the null-conditional passes a null id to the navigation.
                Navigation.NavigateToAirport(CenterAirport?.Id);
            });
            // No Async.Run wrapper here, because RefuelAllMyFBOs starts its own background work.
            RefuelAllMyFBOsCommand = new BaseCommand(RefuelAllMyFBOs);            
        }
        #endregion

        public override void Init()
        {
            base.Init();
            // Without an id, CenterAirport keeps whatever it had. The load still runs and uses the
            // my-FBOs branch or does nothing.
            if (_airportId.HasValue)
            {
                CenterAirport = LocalAirportsCache.Instance.GetAirport(_airportId);
            }
            // Called directly on Init's thread, not through Async.Run as SearchCommand does.
            LoadSelectedAirport();
        }

        void RefuelAllMyFBOs()
        {
            Async.Run(() =>
            {
                // A final argument of false asks for a quotation only. The percentages are
                // converted to fractions, so 50 becomes 0.5.
                var result = GlobalData.Instance.SoapClient.GetRefuelFBOsQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Fuel100LLRefuelPercent / 100, FuelJetRefuelPercent / 100, false);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    // The quotation result is examined on the UI thread because it drives a modal
                    // Yes/No box.
                    if (result.IsOk)
                    {
                        if (System.Windows.MessageBox.Show(result.Content.Message, "Refuel FBO Quotation", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                        {
                            // The confirming call reads both percentage properties again when it
                            // runs, so edits made while the dialog was open are the values sent.
                            Async.Run(() =>
                            {
                                // The confirming call's return value is not inspected. The list is
                                // reloaded and "Operation confirmed" is shown regardless.
                                GlobalData.Instance.SoapClient.GetRefuelFBOsQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Fuel100LLRefuelPercent / 100, FuelJetRefuelPercent / 100, true);
                                LoadSelectedAirport();
                                ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    System.Windows.MessageBox.Show("Operation confirmed", "Refuel FBO");
                                });
                            }, "Gathering data, please wait...");
                        }
                    }
                    else
                    {
                        // On failure the top-level result.Message is shown, while success uses
                        // result.Content.Message.
                        System.Windows.MessageBox.Show(result.Message);
                    }
                });
            }, "Gathering data, please wait...");
            
        }

        private void LoadSelectedAirport()
        {
            List<FBO> fbos = null;
            // This branch ignores CenterAirport and RangeMax, builds each FboVM without an airport
            // and sorts ascending by DistanceToMe.
            if (MyFBOsOnly)
            {
                fbos = GlobalData.Instance.SoapClient.GetCompanyFBOs(GlobalData.Instance.CurrentCompany.Id);
                var fboVMs = fbos.Select(f => new FboVM(f)).OrderBy(v => v.DistanceToMe).ToList();
                // Refuelling is enabled only when the company has at least one FBO. This flag is
                // set before the UI-thread hop, unlike ShowFBOs.
                CanRefuelMyFBOs = fbos.Count > 0;
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.FboVMs.Clear();
                    this.FboVMs.AddRange(fboVMs);
                    ShowFBOs = fbos.Count > 0;
                    BannerTitle = "My FBOs";
                });

                // Returning here keeps the nearest-FBO branch from also running and overwriting
                // the list.
                return;
            }
            // The bulk refuel is offered only in my-FBOs mode.
            CanRefuelMyFBOs = false;
            // With no center airport, the list, ShowFBOs and the banner are left exactly as they
            // were.
            if (CenterAirport != null)
            {             
                fbos = GlobalData.Instance.SoapClient.GetNearestFBOs(GlobalData.Instance.CurrentCompany.Id, CenterAirport.Id, RangeMax);
                // Each FboVM receives CenterAirport, and the list is ordered by ascending
                // DistanceToMe, nearest first.
                var fboVMs = fbos.Select(f => new FboVM(f, CenterAirport)).OrderBy(v => v.DistanceToMe).ToList();
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.FboVMs.Clear();
                    this.FboVMs.AddRange(fboVMs);
                    ShowFBOs = fbos.Count > 0;
                    // The banner is built from the airport's ICAO code followed by its name in
                    // title case.
                    BannerTitle = string.Format("Find FBOs around {0} {1}", CenterAirport.ICAO, Helper.ToTitleCase(CenterAirport.Name));
                });
            }          

        }
    }
}
