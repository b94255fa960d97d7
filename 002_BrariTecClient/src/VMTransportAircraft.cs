/*
 * Lets the user move one of the company's aircraft to a chosen airport after confirming a priced
 * quotation. The constructor picks the aircraft from the global aircraft list by id; the airport
 * is set later. Any change to either one recomputes CanTransport through the OnPropertyChanged
 * override. TransportAircraft fetches the quotation synchronously and asks for OK or Cancel. It
 * then performs the transport on a background thread and, on success, closes Window with a true
 * dialog result.
 */
#region

using System;
using System.Linq;
using BrariTec.Api;
using System.Windows;
using BrariTec.Client;
using BrariTec.Client;

#endregion

namespace BrariTec.Client
{
    public class VMTransportAircraft : BaseViewModel
    {
        #region Instance Fields

        bool _showLoader;
        private Airport _airport;
        private VMGlobalAircraft _aircraft;
        private bool _canTransport;
        #endregion

        #region Properties
        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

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

        public VMGlobalAircraft Aircraft
        {
            get
            {
                return _aircraft;
            }

            set
            {
                _aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }

        public bool CanTransport
        {
            get
            {
                return _canTransport;
            }

            set
            {
                _canTransport = value;
                OnPropertyChanged("CanTransport");
            }
        }

        #endregion

        #region Commands
        public BaseCommand TransportAircraftCommand { get; set; }
        #endregion

        #region Other Properties

        /// <summary>
        /// Must be assigned before a transport succeeds, since the success path sets DialogResult
        /// on it and closes it.
        /// </summary>
        public Window Window { get; set; }

        #endregion

        #region Constructors and Destructors

        public VMTransportAircraft(Guid aircraftId)
        {
            // First throws InvalidOperationException when no aircraft in GlobalData has this id,
            // so the id must belong to that list.
            Aircraft = GlobalData.Instance.Aircrafts.First(a => a.Aircraft.Id == aircraftId);

            TransportAircraftCommand = new BaseCommand(TransportAircraft);
        }

        #endregion

        #region Methods

        private void TransportAircraft()
        {
            if (Airport == null)
            {
                MessageBox.Show("Please select an Airport to be transported to.");
                return;
            }

            if (Aircraft == null)
            {
                MessageBox.Show("Please select an Aircraft to transport.");
                return;
            }

            // Called on the calling thread before the loader is shown; only the later transport
            // call runs in the background.
            var result = GlobalData.Instance.SoapClient.GetTransportAircraftQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Aircraft.Id, Airport.Id);

            if (result.IsOk)
            {
                // Cancel ends here with nothing sent; only OK goes on to the transport call, which
                // also passes the current person's id.
                if (MessageBox.Show(Application.Current.MainWindow, result.Content.Text, "Transport Aircraft", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    ShowLoader = true;

                    ThreadCatch threadCatch = new ThreadCatch(() =>
                    {
                        var res = GlobalData.Instance.SoapClient.TransportAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Aircraft.Id, Airport.Id, GlobalData.Instance.People.Id);
                        
                        if (!res.IsOk)
                        {
                            InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(res.Message);
                            });
                        }
                        else
                        {
                            InvokeOnUIThread(() =>
                            {
                                // DialogResult is set before Close so a caller that opened the
                                // window with ShowDialog receives true.
                                Window.DialogResult = true;
                                Window.Close();
                            });
                        }

                        ShowLoader = false;
                    });

                    threadCatch.Start();
                }
            }
            else
            {
                // A failed quotation shows the service message and ends without any confirmation
                // prompt.
                MessageBox.Show(Application.Current.MainWindow, result.Message, "Transport Aircraft");
                return;
            }
        }

        #endregion

        #region Protected methods

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Setting CanTransport raises its own change notification, which fails this test, so
            // the recompute does not recurse.
            if(propertyName == "Aircraft" || propertyName == "Airport")
            {
                CanTransport = Airport != null && Aircraft != null;
            }
        }

        #endregion
    }
}
