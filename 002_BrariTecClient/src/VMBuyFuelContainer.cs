/*
 * Backs a small window for buying a fuel container at an FBO: the gallon amount drives a live
 * price text, and Buy sends the purchase. The price uses the FBO's 100LL or jet sell price,
 * depending on the fuel type given to the constructor. Window must be assigned before Buy runs,
 * because Buy closes it after the result is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMBuyFuelContainer : BaseViewModel
    {
        double _gallons;
        public double Gallons
        {
            get
            {
                return _gallons;
            }
            set
            {
                _gallons = value;
                OnPropertyChanged("Gallons");
            }
        }

        string _display;
        public string Display
        {
            get
            {
                return _display;
            }
            set
            {
                _display = value;
                OnPropertyChanged("Display");
            }
        }

        FuelTypeEnum _fueltype;
        FBO _fbo;
        public Window Window { get; set; }
        public BaseCommand BuyCommand { get; set; }
        /// <summary>
        /// The fields are set before Gallons = 0 because that assignment triggers the Display
        /// computation, which reads the fuel type and the FBO.
        /// </summary>
        public VMBuyFuelContainer(VMAirport airportVM, FuelTypeEnum fueltype, FBO fbo)
        {
            _fueltype = fueltype;
            _fbo = fbo;
            _airportVM = airportVM;
            BuyCommand = new BaseCommand(Buy);
            Gallons = 0;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Every change of Gallons recomputes Display. Example: 100 gallons at a sell price of
            // 5.50 gives a total of 550, shown as "Buy 100 gallons for 550.00 Cr." with en-US
            // formatting.
            if (propertyName == "Gallons")
            {
                var p = (_fueltype == FuelTypeEnum.Fuel100LL ? _fbo.Fuel100LLSellPrice : _fbo.FuelJetSellPrice);
                var res = Convert.ToDecimal(Gallons) * p;
                Display = string.Format("Buy {0:N0} gallons for {1:N2} Cr.", Gallons, res);
            }
        }

        VMAirport _airportVM;
        void Buy()
        {
            Async.Run(() =>
            {
                // The service call runs inside Async.Run with a wait message, and the result
                // message is then shown on the UI thread.
                WSBrariTecResult result = GlobalData.Instance.SoapClient.BuyFuelContainerAtFBO(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _fbo.Id, (int)_fueltype, Gallons);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, result.Message);
                    // On success the airport view, if one was given, reloads so it shows the
                    // purchase; the window closes in either case.
                    if (result.IsOk)
                    {
                        // reload the airport
                        _airportVM?.LoadAsync();
                        Window.Close();
                    }
                    else
                    {
                        Window.Close();
                    }
                });
            }, "Gathering data, please wait...");
        }
    }
}
