/*
 * Backs the properties page of an airport the current company owns. It copies the airport's
 * details and the company's ownership fees into notifying properties and computes maximum fees and
 * weekly figures from size-based constants. It also offers commands to reset fees, pick a preview
 * image, release ownership or delete a basecamp. Server actions run through Async.Run with a busy
 * message, refresh LocalAirportsCache on the worker, and then report on the UI thread. Edits to
 * Name and AddonUrl notify the parent VMAirport so it can re-evaluate its save button.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMAirportProperties : BaseViewModel
    {
        // Constructor

        public VMAirportProperties(VMAirport parentVM, Airport airport)
        {
            _parentVM = parentVM;
            _airport = airport;

            Name = airport.Name;
            Description = airport.Description;
            Elevation = airport.Elevation;
            AddonUrl = airport.AddOnDownloadUrl;

            // First throws InvalidOperationException when the airport has no ownership entry for
            // the current company, so this view model can only be built for an airport that
            // company owns.
            Ownership = airport.AirportOwnerships.First(o => o.CompanyId == CurrentCompany.Id);
            LandingFeeCostPer1000Lbs = Ownership.LandingFeeCostPer1000Lbs;
            ParkingFeeHourlyFixedCost = Ownership.ParkingFeeHourlyFixedCost;
            ParkingFeeHourlyCostPer1000LbsOver200k = Ownership.ParkingFeeHourlyCostPer1000LbsOver200k;
            // The landing-fee maximum is the same 7 used by CMDSetDefaultLandingFee, and the
            // parking maximums come from the same Constants calls as CMDSetDefaultParkingFee.
            // Resetting a fee therefore sets it to its maximum, so change both places together.
            MAX_LandingFeeCostPer1000Lbs = 7m;
            MAX_ParkingFeeHourlyCostPer1000LbsOver200k = Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_PER_1000LBS_OVER_200K(airport.Size);
            MAX_ParkingFeeHourlyFixedCost = Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_FIXED(airport.Size);

            WeeklyOwnershipCost = Constants.AIRPORT_OWNERSHIP_WEEKLY_FEE_KIT_COST(_airport.Size, _airport.IsBasecamp);

            // Multiplies the weekly cost by the skipped payments, so 3 skipped weeks at a weekly
            // cost of 4 gives 12.
            SkippedWeeksCost = Ownership.SkippedWeeklyPayment * WeeklyOwnershipCost;

            // Pay for non-AI flights also depends on whether the current world is human-only. All
            // of these figures are computed once here and do not follow later changes.
            NonAIFlightsPay = Constants.AIRPORT_OWNERSHIP_NON_AI_FLIGHTS_PAY(_airport.Size, Ownership.NonAIFlightsCount, GlobalData.Instance.CurrentWorld.IsHumanOnly);
            AIFlightsPay = Constants.AIRPORT_OWNERSHIP_AI_FLIGHTS_PAY(_airport.Size, Ownership.AIFlightsCount);

            SetDefaultLandingFeeCommand = new BaseCommand(CMDSetDefaultLandingFee);
            SetDefaultParkingFeeCommand = new BaseCommand(CMDSetDefaultParkingFee);
            DeleteBaseCampCommand = new BaseCommand(CMDDeleteBaseCamp);
            ReleaseOwnershipCommand = new BaseCommand(CMDReleaseOwnership);
            PickImageCommand = new BaseCommand(CMDPickImage);

            // The image is built inside a UI-thread dispatch because BitmapImage is a WPF
            // DispatcherObject tied to the thread that creates it.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                if (Ownership.HasImage)
                {
                    string path = $"https://server1.example/Data/Airports/ownership_images/{Ownership.Id.ToString()}.jpg";
                    var image = new BitmapImage();
                    image.BeginInit();
                    // Bypassing the image cache makes WPF download the file again rather than
                    // reuse an earlier copy loaded from the same ownership URL.
                    image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    image.CacheOption = BitmapCacheOption.None;
                    image.UriSource = new Uri(path);
                    image.EndInit();
                    Image = image;
                }
            });
        }

        // Methods

        private void CMDSetDefaultParkingFee()
        {
            ParkingFeeHourlyFixedCost = Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_FIXED(_airport.Size);
            ParkingFeeHourlyCostPer1000LbsOver200k = Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_PER_1000LBS_OVER_200K(_airport.Size);
        }

        private void CMDSetDefaultLandingFee()
        {
            LandingFeeCostPer1000Lbs = 7m;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // The constructor's assignments to Name and AddonUrl also reach this call, so
            // _parentVM must be assigned before them, as it is.
            if (propertyName == nameof(Name) || propertyName == nameof(AddonUrl))
            {
                _parentVM.ComputeEnableSaveAirportButton();
            }
        }

        private void CMDPickImage()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Image Files(*.JPG)|*.JPG";

            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            var filePath = openFileDialog.FileName;

            if (File.Exists(filePath))
            {
                var fInfo = new FileInfo(filePath);
                // Files larger than 102,400 bytes are rejected with a message and leave Image
                // unchanged. A path that no longer exists is ignored without feedback.
                if (fInfo.Length <= 100 * 1024) // <= 100 ko
                {
                    var img = new BitmapImage();
                    img.BeginInit();
                    // The bytes are read fully into memory, so the preview does not keep the
                    // chosen file open.
                    img.StreamSource = new MemoryStream(File.ReadAllBytes(filePath));
                    img.EndInit();
                    Image = img;
                    // ImagePath records the chosen file alongside its preview; nothing here
                    // uploads it.
                    ImagePath = filePath;
                }
                else
                {
                    MessageBox.Show("Max size : 100ko");
                }

            }
        }


        private void CMDReleaseOwnership()
        {
            if (MessageBox.Show(Application.Current.MainWindow, $"Are you sure to release airport ownership? All active boosts will be deactivated.", "Airport ownership", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }

            // After confirmation, the release runs in the background. On success, the cached
            // ownerships are reloaded on the worker before _parentVM.Load runs on the UI thread.
            // On failure, the server's message is shown.
            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = GlobalData.Instance.SoapClient.ReleaseAirportOwnership(AccessParams, CurrentCompany.Id, _airport.Id);

                if (soapResult.IsOk)
                {
                    LocalAirportsCache.Instance.LoadOwnerships();
                }

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                {
                    if (soapResult.IsOk)
                    {
                        _parentVM.Load();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }


        private void CMDDeleteBaseCamp()
        {
            // Deletion takes two round trips. The server's quotation message is shown as the
            // confirmation text, and only OK leads to DeleteBaseCamp, which starts a second
            // Async.Run.
            Async.Run(() =>
            {
                WSBrariTecResult<DeleteBaseCampQuotation> soapResult = GlobalData.Instance.SoapClient.GetDeleteBaseCampQuotation(AccessParams, CurrentCompany.Id, _airport.Id);

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                {
                    if (soapResult.IsOk)
                    {
                        if (MessageBox.Show(Application.Current.MainWindow, soapResult.Content.Message, "Delete Basecamp", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                        DeleteBaseCamp();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");

        }

        private void DeleteBaseCamp()
        {
            Async.Run(() =>
            {

                WSBrariTecResult<bool> soapResult = GlobalData.Instance.SoapClient.DeleteBaseCamp(AccessParams, CurrentCompany.Id, _airport.Id);
                if (soapResult.IsOk)
                {
                    // The basecamp and airport caches are both reloaded on the worker before the
                    // UI thread confirms the deletion and navigates back.
                    LocalAirportsCache.Instance.LoadBasecamps();
                    LocalAirportsCache.Instance.LoadAirports();
                }

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                {
                    if (soapResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Basecamp deleted.");
                        Navigation.NavigateBack();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        // Properties

        private string _name;
        private string _description;
        private double _elevation;
        private string _addonUrl;

        private decimal _landingFeeCostPer1000Lbs;
        private decimal _parkingFeeHourlyFixedCost;
        private decimal _parkingFeeHourlyCostPer1000LbsOver200k;
        private ImageSource _image;
        private Airport _airport;
        private VMAirport _parentVM;

        /// <summary>
        /// The maximums are plain auto-properties, set once in the constructor, and raise no change
        /// notification.
        /// </summary>
        public decimal MAX_LandingFeeCostPer1000Lbs { get; set; }
        public decimal MAX_ParkingFeeHourlyCostPer1000LbsOver200k { get; set; }
        public decimal MAX_ParkingFeeHourlyFixedCost { get; set; }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        public double Elevation
        {
            get { return _elevation; }
            set
            {
                _elevation = value;
                OnPropertyChanged(nameof(Elevation));
            }
        }
        public string AddonUrl
        {
            get { return _addonUrl; }
            set
            {
                _addonUrl = value;
                OnPropertyChanged(nameof(AddonUrl));
            }
        }
        public decimal LandingFeeCostPer1000Lbs
        {
            get { return _landingFeeCostPer1000Lbs; }
            set
            {
                _landingFeeCostPer1000Lbs = value;
                OnPropertyChanged(nameof(LandingFeeCostPer1000Lbs));
            }
        }
        public decimal ParkingFeeHourlyFixedCost
        {
            get { return _parkingFeeHourlyFixedCost; }
            set
            {
                _parkingFeeHourlyFixedCost = value;
                OnPropertyChanged(nameof(ParkingFeeHourlyFixedCost));
            }
        }
        public decimal ParkingFeeHourlyCostPer1000LbsOver200k
        {
            get { return _parkingFeeHourlyCostPer1000LbsOver200k; }
            set
            {
                _parkingFeeHourlyCostPer1000LbsOver200k = value;
                OnPropertyChanged(nameof(ParkingFeeHourlyCostPer1000LbsOver200k));
            }
        }


        public ImageSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        /// <summary>
        /// Ownership is the current company's entry found in the constructor. The fee properties
        /// hold copies of its values, so editing them does not change Ownership itself.
        /// </summary>
        public AirportOwnership Ownership { get; set; }
        public int WeeklyOwnershipCost { get; set; }
        public int SkippedWeeksCost { get; set; }
        public decimal NonAIFlightsPay { get; set; }
        public decimal AIFlightsPay { get; set; }
        public string ImagePath { get; set; }
        public BaseCommand DeleteBaseCampCommand { get; set; }
        public BaseCommand ReleaseOwnershipCommand { get; set; }
        public BaseCommand PickImageCommand { get; set; }
        public BaseCommand SetDefaultLandingFeeCommand { get; set; }
        public BaseCommand SetDefaultParkingFeeCommand { get; set; }

    }
}
