/*
 * Backs the confirmation screen for buying an aircraft. Each constructor records whether a
 * simulator position was supplied and calls InitVM. InitVM wires the three commands and, in a
 * background run, fetches the aircraft, writes the given position and heading onto it, builds the
 * detail, type and document child view models, and starts the image load. The user may look up a
 * base airport by ICAO code. The buy command then sends the aircraft, company, owner and chosen
 * airport to the server and, on success, stores the returned aircraft and opens the aircraft list.
 */
using Microsoft.Win32;
using BrariTec.Api;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMConfirmBuyAircraft : BaseViewModel
    {
        private string _status;
        public string Status
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged("Status"); }
        }

        /// <summary>
        /// True once an ICAO lookup finds an airport, or whenever a simulator position was given;
        /// InitVM and SetBaseAirportfromICAO both set it.
        /// </summary>
        private bool _airportIsFound;
        public bool AirportIsFound
        {
            get { return _airportIsFound; }
            set { _airportIsFound = value; OnPropertyChanged("AirportIsFound"); }
        }

        /// <summary>
        /// Set only by the constructors: true for the overload taking latitude, longitude and
        /// heading, false for the other.
        /// </summary>
        private bool _locationFromSim;
        public bool LocationFromSim
        {
            get { return _locationFromSim; }
            set { _locationFromSim = value; OnPropertyChanged("LocationFromSim"); }
        }


        private string _baseAirportName;
        public string BaseAirportName
        {
            get { return _baseAirportName; }
            set { _baseAirportName = value; OnPropertyChanged("BaseAirportName"); }
        }

        private Airport _baseAirport;
        public Airport BaseAirport
        {
            get { return _baseAirport; }
            set { _baseAirport = value; OnPropertyChanged("BaseAirport"); }
        }

        private string _baseAirportICAO;
        public string BaseAirportICAO
        {
            get { return _baseAirportICAO; }
            // The code is stored upper-cased, so typing "lfpg" keeps "LFPG" for the lookup in
            // SetBaseAirportfromICAO.
            set { _baseAirportICAO = value.ToUpper(); OnPropertyChanged("BaseAirportICAO"); }
        }



        private string _confirmDisplay;
        public string ConfirmDisplay
        {
            get { return _confirmDisplay; }
            set { _confirmDisplay = value; OnPropertyChanged("ConfirmDisplay"); }
        }

        /// <summary>
        /// Assigned by the background load in InitVM and replaced by the server's returned aircraft
        /// after a successful purchase.
        /// </summary>
        public BrariTec.Api.Aircraft CurrentAircraft;

        public BaseCommand ConfirmBuyAircraftCommand { get; set; }
        public BaseCommand GetAirportByICAOCommand { get; set; }




        public VMConfirmBuyAircraft(Guid aircraftID)
        {
            LocationFromSim = false;
            // Zeros stand for position and heading here; InitVM still writes them onto the fetched
            // aircraft.
            InitVM(aircraftID, 0, 0, 0);

        }

        public VMConfirmBuyAircraft(Guid aircraftID, double aircraftLatitude, double aircraftLongitude, double aircraftHeading)
        {
            LocationFromSim = true;
            InitVM(aircraftID, aircraftLatitude, aircraftLongitude, aircraftHeading);
        }

        private VMAircraftDetails _vmAircraftDetails;
        public VMAircraftDetails VMAircraftDetails
        {
            get { return _vmAircraftDetails; }
            set { _vmAircraftDetails = value; OnPropertyChanged("VMAircraftDetails"); }
        }

        private VMAircraftType _vmAircraftType;
        public VMAircraftType VMAircraftType
        {
            get { return _vmAircraftType; }
            set { _vmAircraftType = value; OnPropertyChanged("VMAircraftType"); }
        }

        private VMDocuments _vmDocuments;
        public VMDocuments VMDocuments
        {
            get { return _vmDocuments; }
            set { _vmDocuments = value; OnPropertyChanged("VMDocuments"); }
        }

        public ObservableRangeCollection<WSDocument> Documents { get; set; }
        public BaseCommand UploadDocumentCommand { get; set; }

        /// <summary>
        /// The commands exist as soon as InitVM returns, while the aircraft and child view models
        /// are filled in later by the block passed to Async.Run with a loading message.
        /// </summary>
        public void InitVM(Guid aircraftID, double aircraftLatitude, double aircraftLongitude, double aircraftHeading)
        {
            ConfirmBuyAircraftCommand = new BaseCommand(() =>
            {
                ConfirmBuyAircraft();
            });

            GetAirportByICAOCommand = new BaseCommand(() =>
            {
                SetBaseAirportfromICAO();
            });


            UploadDocumentCommand = new BaseCommand(() =>
            {
                PickAndUploadDocumentAsync();
            });

            Async.Run(() =>
            {
                this.CurrentAircraft = GlobalData.Instance.SoapClient.GetAircraftByID(aircraftID);
                // The fetched position and heading are overwritten with the constructor's values,
                // so the plain constructor leaves 0, 0, 0 on the aircraft.
                CurrentAircraft.Longitude = aircraftLongitude;
                CurrentAircraft.Latitude = aircraftLatitude;
                CurrentAircraft.Heading = aircraftHeading;
                // Documents must exist before VMDocuments wraps it and before LoadImagesAsync
                // fills it.
                this.Documents = new ObservableRangeCollection<WSDocument>();

                this.VMAircraftDetails = new VMAircraftDetails(this.CurrentAircraft);
                this.VMAircraftType = new VMAircraftType(this.CurrentAircraft.AircraftType);
                this.VMDocuments = new VMDocuments(this.Documents);
                LoadImagesAsync();

                // The "c2" format uses the current culture's currency with two decimals, e.g.
                // 125000 gives "$125,000.00" under en-US.
                this.ConfirmDisplay = "Buy " + this.CurrentAircraft.AircraftType.DisplayName + " for " + this.CurrentAircraft.SellPrice.ToString("c2");
                // With a simulator position the buy is allowed without an ICAO lookup.
                if (LocationFromSim) AirportIsFound = true;

            }, "Loading Aircraft Details...");

        }


        private void PickAndUploadDocumentAsync()
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // A cancelled dialog leaves filePath null; the source prompt still follows, and the
            // upload is then skipped by the check below.
            var result = dialog.ShowDialog();
            string filePath = null;
            if(result == System.Windows.Forms.DialogResult.OK)
            {
                filePath = dialog.FileName;
            }

            var documentSource = Navigation.NavigateToDocumentSource();

            // A blank source description ends the method before any file is read.
            if (string.IsNullOrWhiteSpace(documentSource.SourceDescription))
            {
                MessageBox.Show(Application.Current.MainWindow, "You need to indicate the source of the image in order to publish it.");
                return;
            }

            if (string.IsNullOrEmpty(filePath) == false)
            {
                VMNavigation.Instance.SetShowLoader();
                // Decoding, resizing and the SOAP upload run off the UI thread, and the loader
                // shown above is hidden in finally whether the upload succeeds or throws.
                Task.Run(() =>
                {
                    try
                    {
                        var photo = Image.FromFile(filePath);
                        photo = Helper.ResizeImage(photo, 420);

                        MemoryStream ms = new MemoryStream();
                        // The resized image is re-encoded as JPEG into memory and sent as a byte
                        // array.
                        photo.Save(ms, ImageFormat.Jpeg);
                        Byte[] bitmapData = ms.ToArray();

                        Document wsDoc = new Document()
                        {
                            Data = bitmapData,
                            Name = CurrentAircraft.AircraftType.Hash,
                            DocumentType = DocumentType.Image,
                            AircraftTypeId = CurrentAircraft.AircraftTypeId,
                            SourceDescription = documentSource.SourceDescription,
                            SourceUrl = documentSource.SourceUrl
                        };
                        GlobalData.Instance.SoapClient.UploadDocument(GlobalData.Instance.AccessParams, wsDoc);

                        // Reloads the list so the newly uploaded image appears with the others.
                        LoadImagesAsync();
                    }
                    catch (Exception ex)
                    {
                        // MessageBox must be shown from the UI thread, so the error text is
                        // marshalled there.
                        ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, ex.Message));
                    }
                    finally
                    {
                        VMNavigation.Instance.SetHideLoader();
                    }
                });

            }
        }


        /// <summary>
        /// Fetches every document for the aircraft's type on a worker thread, then replaces the
        /// collection's contents.
        /// </summary>
        private void LoadImagesAsync()
        {

            Task.Run(() =>
            {
                var docs = GlobalData.Instance.SoapClient.GetDocumentsByAircraftTypeId(CurrentAircraft.AircraftTypeId);
                // Clear and AddRange are both marshalled to the UI thread, so any control bound to
                // the collection sees these two changes from the same thread.
                ViewModelBase.InvokeOnUIThread(() => { Documents.Clear(); Documents.AddRange(docs); });
            });
        }

        private void SetBaseAirportfromICAO()
        {
            string icao = BaseAirportICAO;
            this.BaseAirport = GlobalData.Instance.SoapClient.GetAirportByICAO(icao);
            // A simulator position keeps the buy enabled even when the code matches no airport.
            AirportIsFound = !(this.BaseAirport == null) || LocationFromSim;
            if (BaseAirport == null)
            {
                this.BaseAirportName = "Not found !";
                return;
            }
            
            // Coordinates use "n4", four decimals, so a latitude of 48.72533 shows as 48.7253 in
            // the current culture's number format.
            this.BaseAirportName = BaseAirport.Name.ToTitleCase() + " (" + BaseAirport.Latitude.ToString("n4") + ", " + BaseAirport.Longitude.ToString("n4") + ")";
        }



        public void ConfirmBuyAircraft()
        {
            // With a simulator position and no airport found by ICAO, no base airport is sent.
            WSBuyAircraftResult result = GlobalData.Instance.SoapClient.BuyAircraft(GlobalData.Instance.AccessParams, CurrentAircraft.Id, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.People.Id, CurrentAircraft.AircraftTypeId, BaseAirport?.Id ?? Guid.Empty, false);



            // On success the server's copy of the aircraft replaces the local one before it is
            // added to the global list.
            if (result.IsOk)
            {
                CurrentAircraft = result.BuyedAircraft;
                GlobalData.Instance.AddGlobalAircraft(CurrentAircraft);
                Navigation.NavigateToAircrafts();
            }
            else
            {
                // On failure the server's message is shown and the view stays open.
                MessageBox.Show(Application.Current.MainWindow, result.Message);

            }
        }
    }
}
