/*
 * Builds the list of addons that work with one aircraft type and reports whether the user's own
 * addon is among them. The constructor only stores the window, the user's addon and the type. Init
 * then refreshes the user's addon from the SOAP service and fetches the type's addons. It wraps
 * each addon in a nested row view model and swaps the rows into Addons on the UI thread. Rows are
 * matched to the user's addon by Hash, which drives both the row highlight and the compatibility
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;
using BrariTec.Client;

namespace BrariTec.Client {
    public class VMAircraftTypeAddons : BaseViewModel {
        private Window _window;
        public string WindowTitle { get; set; }
        private AircraftAddon _simAddon;
        public AircraftAddon SimAddon { get { return _simAddon;} set { _simAddon = value; OnPropertyChanged("SimAddon");} }
        private BrariTec.Api.AircraftType _aircraftType;
        public BrariTec.Api.AircraftType AircraftType { get { return _aircraftType;} set { _aircraftType = value; OnPropertyChanged("AircraftType");} }
        public ObservableRangeCollection<VMAircraftAddon> Addons { get; set; }
        private string _compatibilityDisplay;
        public string CompatibilityDisplay { get { return _compatibilityDisplay;} set { _compatibilityDisplay = value; OnPropertyChanged("CompatibilityDisplay");} }
        public BaseCommand OKCommand { get; set; }
        private bool _showLoader;
        public bool ShowLoader { get { return _showLoader;} set { _showLoader = value; OnPropertyChanged("ShowLoader");} }

        public VMAircraftTypeAddons(Window window, AircraftAddon simAddon, BrariTec.Api.AircraftType aircraftType) {
            _window = window;
            WindowTitle = string.Format("{0} compatible addons", aircraftType.DisplayName);
            SimAddon = simAddon;
            AircraftType = aircraftType;
            Addons = new ObservableRangeCollection<VMAircraftAddon>();
            OKCommand = new BaseCommand(CloseWindow);
        }

        private void CloseWindow() {
            _window.Close();
        }

        public override void Init() {
            base.Init();
            ShowLoader = true;
            if (SimAddon != null) {
                // The passed addon is replaced by the server's copy before any Hash comparison, so
                // all later matching uses the returned value.
                SimAddon = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, SimAddon, null).Content;
            }
            var addonsContent = GlobalData.Instance.SoapClient.GetAircraftAddonsForType(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, AircraftType.Id).Content;
            // Most-flown addons come first, with ties sorted by display name. A row is highlighted
            // only when a user addon exists and its Hash equals the row's.
            var addonvms = addonsContent.OrderByDescending(a => a.FlightsCount).ThenBy(a => a.DisplayName).Select( a => new VMAircraftAddon(AircraftType, a, SimAddon != null && a.Hash == SimAddon.Hash)).ToList();
            // Addons and ShowLoader are bound to the view, so the swap and the loader reset are
            // dispatched to the UI thread together.
            InvokeOnUIThread( () => {
                Addons.Clear();
                Addons.AddRange(addonvms);
                ShowLoader = false;
            });

	        // With no user addon the message is blank rather than a compatibility verdict. A
	        // present addon counts as compatible only if its Hash is in the fetched list.
	        if (SimAddon == null) {
	            CompatibilityDisplay = "";
            } else if (addonsContent.Any(a => a.Hash == SimAddon.Hash)) {
                CompatibilityDisplay = "Your addon is compatible with this aircraft.";
            } else {
                CompatibilityDisplay = "Your addon is not compatible with this aircraft.";
            }
        }

        public class VMAircraftAddon : BaseViewModel {
            public AircraftAddon Addon { get; set; }
            public bool Highlight { get; set; }
            public string HashDisplay { get; set; }
	    public BaseCommand NavigateToDownloadCommand { get; set; }
	    public bool ShowDownloadButton { get; set; }
            public string FuelTanksFactorDisplay { get; set; }
            public string FuelTanksFactorToolTip { get; set; }
            public VMAircraftAddon(BrariTec.Api.AircraftType type, AircraftAddon addon, bool highlight) {
                Addon = addon;
                Highlight = highlight;
                // Shows only the first five characters of the hash, so each addon hash needs at
                // least five characters.
                HashDisplay = addon.Hash.Substring(0, 5);
		        var addonUrlStr = addon.AddonUrl;
		        // The download button shows only for absolute http or https links. The command is
		        // still created for other values.
		        ShowDownloadButton = addonUrlStr != null && (addonUrlStr.StartsWith("http://") || addonUrlStr.StartsWith("https://"));
                NavigateToDownloadCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl(addonUrlStr, true));

                // The fuel factor is the addon's total fuel capacity relative to the type's: 120
                // over 100 gallons gives 1.20. A type capacity of zero or less yields 1, which
                // avoids dividing by zero.
                double ftf = 0;
                if (type.FuelTotalCapacityInGallons > 0) {
                    ftf = addon.FuelTotalCapacityInGallons / type.FuelTotalCapacityInGallons;
                } else {
                    ftf = 1;
                }
                FuelTanksFactorDisplay = string.Format("{0:N2}", ftf);
                FuelTanksFactorToolTip = string.Format("Aircraft Type Fuel Total Capacity: {0:N0} gals\r\nAddon Fuel Total Capacity: {1:N0} gals", type.FuelTotalCapacityInGallons, addon.FuelTotalCapacityInGallons);
            }

        }
    }
}
