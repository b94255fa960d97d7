/*
 * View model for an aircraft's operational panel: status text, sell and rent settings, and the
 * price the system would pay to buy it. The constructor copies the aircraft's values into
 * notifying properties for editing. SetPricesCommand sends them to the SOAP service and, on
 * success, writes them back to the shared global aircraft. SellToSystemCommand asks for
 * confirmation, sells the aircraft and opens the aircraft list. Both service calls run through
 * Async.Run and switch to the UI thread for dialogs and navigation.
 */
using System;
using System.Windows;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Properties with backing fields notify on every set, without comparing against the old value.
    /// </summary>
    public class VMAircraftOperationalData : BaseViewModel
    {
        private string _statusDisplay;
        private BrariTec.Api.Aircraft _aircraft;
        private decimal _sellPrice;
        private decimal _rentPrice;
        private decimal _systemSellPrice;
        private bool _allowSell;
        private bool _allowRent;
        private DateTime _rentMaxDate;

        public string StatusDisplay
        {
            get => _statusDisplay;
            set
            {
                _statusDisplay = value;
                OnPropertyChanged(nameof(StatusDisplay));
            }
        }

        public BrariTec.Api.Aircraft Aircraft
        {
            get => _aircraft;
            set
            {
                _aircraft = value;
                OnPropertyChanged(nameof(Aircraft));
            }
        }

        public decimal SellPrice
        {
            get => _sellPrice;
            set
            {
                _sellPrice = value;
                OnPropertyChanged(nameof(SellPrice));
            }
        }

        public decimal RentPrice
        {
            get => _rentPrice;
            set
            {
                _rentPrice = value;
                OnPropertyChanged(nameof(RentPrice));
            }
        }

        public decimal SystemSellPrice
        {
            get => _systemSellPrice;
            set
            {
                _systemSellPrice = value;
                OnPropertyChanged(nameof(SystemSellPrice));
            }
        }

        public bool AllowSell
        {
            get => _allowSell;
            set
            {
                _allowSell = value;
                OnPropertyChanged(nameof(AllowSell));
            }
        }

        public bool AllowRent
        {
            get => _allowRent;
            set
            {
                _allowRent = value;
                OnPropertyChanged(nameof(AllowRent));
            }
        }

        /// <summary>
        /// Set only in the constructor and not notified, so changing it later would not update the
        /// view.
        /// </summary>
        public bool ShowPricesEdition { get; set; }

        public DateTime RentMaxDate
        {
            get => _rentMaxDate;
            set
            {
                _rentMaxDate = value;
                OnPropertyChanged(nameof(RentMaxDate));
            }
        }

        public BaseCommand SetPricesCommand { get; set; }

        public BaseCommand SellToSystemCommand { get; set; }

        public VMAircraftOperationalData(VMGlobalAircraft aircraftVM)
        {
            // Editing is offered only when the aircraft belongs to the current company.
            ShowPricesEdition = aircraftVM.Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id;
            Aircraft = aircraftVM.Aircraft;
            StatusDisplay = AircraftsBusiness.GetStatusText(Aircraft, aircraftVM.InFlightStatus);
            // The synchronous price query runs only when the Id is not the temporary new-aircraft
            // Id; otherwise SystemSellPrice stays 0.
            if (Aircraft.Id != Constants.TEMP_NEW_AIRCRAFT_ID)
            {
                SystemSellPrice = GlobalData.Instance.SoapClient.GetAircraftSystemSellPrice(Aircraft.Id);
            }

            SellPrice = aircraftVM.Aircraft.SellPrice;
            RentPrice = aircraftVM.Aircraft.RentHourPrice;
            AllowSell = aircraftVM.Aircraft.AllowSell;
            AllowRent = aircraftVM.Aircraft.AllowRent;
            if (aircraftVM.Aircraft.RentMaxDate != null)
            {
                RentMaxDate = (DateTime)aircraftVM.Aircraft.RentMaxDate;
            }
            else
            {
                // Without a stored limit the editor proposes two days from now, in UTC.
                RentMaxDate = DateTime.UtcNow.AddDays(2);
            }

            SetPricesCommand = new BaseCommand(SetPrices);
            SellToSystemCommand = new BaseCommand(SellToSystem);
        }

        private void SellToSystem()
        {
            // The confirmation shows the price read in the constructor, e.g. 150000 gives "Sell
            // aircraft for 150000 Cr.".
            if (MessageBox.Show(Application.Current.MainWindow,
                "Sell aircraft for " + SystemSellPrice.ToString() + " Cr.", "Immediate sell", MessageBoxButton.OKCancel) ==
                MessageBoxResult.OK)
            {
                Async.Run(() =>
                {
                    var result = GlobalData.Instance.SoapClient.SellAircraftToSystem(GlobalData.Instance.AccessParams,
                        Aircraft.Id, GlobalData.Instance.CurrentCompany.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // On success the aircraft is removed from the shared global aircraft data
                        // before the aircraft list is opened.
                        if (result.IsOk)
                        {
                            GlobalData.Instance.RemoveGlobalAircraft(Aircraft.Id);
                            Navigation.NavigateToAircrafts(true);
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message, "Immediate sell", MessageBoxButton.OK);
                        }
                    });
                }, "Selling to system...");
            }
        }

        private void SetPrices()
        {
            Async.Run(() =>
            {
                var result =
                    GlobalData.Instance.SoapClient.SetAircraftSellAndRentParameters(GlobalData.Instance.AccessParams,
                        GlobalData.Instance.CurrentCompany.Id, new WSSetAircraftSellAndRentParams()
                        {
                            AircraftId = Aircraft.Id,
                            AllowRent = AllowRent,
                            AllowSell = AllowSell,
                            RentHourPrice = RentPrice,
                            SellPrice = SellPrice,
                            RentMaxDate = RentMaxDate
                        });
                // These writes run on the background thread and bring the shared global aircraft
                // in line with what the server accepted.
                if (result.IsOk)
                {
                    var globalAircraft = GlobalData.Instance.FindGlobalAircraft(Aircraft.Id);
                    globalAircraft.Aircraft.RentHourPrice = RentPrice;
                    globalAircraft.Aircraft.SellPrice = SellPrice;
                    globalAircraft.Aircraft.AllowRent = AllowRent;
                    globalAircraft.Aircraft.AllowSell = AllowSell;
                    globalAircraft.Aircraft.RentMaxDate = RentMaxDate;
                }
                else
                {
                    // Only the failure message goes through the UI thread; success shows nothing.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                    
                }
            }, "Setting sell and rent parameters...");
        }
    }
}
