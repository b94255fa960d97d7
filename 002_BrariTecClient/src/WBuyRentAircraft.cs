/*
 * Lets the user buy, rent or lease an aircraft and choose how its seats are split among economy,
 * business and first class. The mode comes from isBuy and from whether a lease quotation was
 * given. Init loads the seat totals, the teleport option and the price message on a background
 * thread. Seat counts and the chosen seats template update each other through the
 * OnPropertyChanged override, which also recomputes totals, surface ratio and warning colours.
 * Confirm checks the surface ratio and blocks double submission through ShowLoader. It then runs
 * the matching SOAP call and handles the result on the UI thread.
 */
using BrariTec.Api;
using BrariTec.Client;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using BrariTec.SharedBusiness;

namespace BrariTec.Client {
    /// <summary>
    /// Logique d'interaction pour WBuyRentAircraft.xaml
    /// </summary>
    public partial class WBuyRentAircraft : WindowBase {
        public WBuyRentAircraft(Api.Aircraft aircraft, bool isBuy, AircraftLeaseQuotation leaseQuotation) {
            InitializeComponent();
            var vm = new VMBuyRentAircraft(this, aircraft, isBuy, leaseQuotation);
            DataContext = vm;
            // The constructor only builds titles and templates. The initial seat split, the
            // teleport option and the messages appear only after Init runs.
            vm.Init();
        }
    }

    public class VMBuyRentAircraft : BaseViewModel {
        private bool _showLoader;
        public bool ShowLoader { get { return _showLoader;} set { _showLoader = value; OnPropertyChanged("ShowLoader");} }
        private bool _canAutoTP;
        public bool CanAutoTP { get { return _canAutoTP;} set { _canAutoTP = value; OnPropertyChanged("CanAutoTP");} }
        private bool _tpToAirport;
        public bool TPToAirport { get { return _tpToAirport;} set { _tpToAirport = value; OnPropertyChanged("TPToAirport");} }
        private string _message;
        public string Message { get { return _message;} set { _message = value; OnPropertyChanged("Message");} }
        private string _totalSeats;
        public string TotalSeats { get { return _totalSeats;} set { _totalSeats = value; OnPropertyChanged("TotalSeats");} }
        private int _firstSeats;
        public int FirstSeats { get { return _firstSeats;} set { _firstSeats = value; OnPropertyChanged("FirstSeats");} }
        private int _busSeats;
        public int BusSeats { get { return _busSeats;} set { _busSeats = value; OnPropertyChanged("BusSeats");} }
        private int _ecoSeats;
        public int EcoSeats { get { return _ecoSeats;} set { _ecoSeats = value; OnPropertyChanged("EcoSeats");} }
        private double _extraCapacity;
        public double ExtraCapacity { get { return _extraCapacity;} set { _extraCapacity = value; OnPropertyChanged("ExtraCapacity");} }
        private double _seatsSurfaceRatio;
        public double SeatsSurfaceRatio { get { return _seatsSurfaceRatio;} set { _seatsSurfaceRatio = value; OnPropertyChanged("SeatsSurfaceRatio");} }
        private string _seatsColor;
        public string SeatsColor { get { return _seatsColor;} set { _seatsColor = value; OnPropertyChanged("SeatsColor");} }
        private string _surfaceColor;
        public string SurfaceColor { get { return _surfaceColor;} set { _surfaceColor = value; OnPropertyChanged("SurfaceColor");} }
        private SeatsTemplate _selectedSeatsTemplate;
        public SeatsTemplate SelectedSeatsTemplate { get { return _selectedSeatsTemplate;} set { _selectedSeatsTemplate = value; OnPropertyChanged("SelectedSeatsTemplate");} }
        private AircraftLeaseQuotationTerm _selectedLeaseTerm;
        public AircraftLeaseQuotationTerm SelectedLeaseTerm { get { return _selectedLeaseTerm;} set { _selectedLeaseTerm = value; OnPropertyChanged("SelectedLeaseTerm");} }
        private string _confirmButtonText;
        public string ConfirmButtonText { get { return _confirmButtonText;} set { _confirmButtonText = value; OnPropertyChanged("ConfirmButtonText");} }

        public bool CanChangeConfiguration { get; set;}
        public string WindowTitle { get; set; }
        public int CurrentSeats { get; set; }
        public Api.Aircraft Aircraft { get; set; }
        public AircraftLeaseQuotation LeaseQuotation { get; set; }
        public ObservableRangeCollection<SeatsTemplate> SeatsTemplates { get; set; }
        public BaseCommand ConfirmCommand { get; set; }
        public BaseCommand CancelCommand { get; set; }
        private bool _isBuy;
        private Window _window;
        public VMBuyRentAircraft(Window window, Api.Aircraft aircraft, bool isBuy, AircraftLeaseQuotation leaseQuotation) {
            Aircraft = aircraft;
            // The seat configuration is editable only when the aircraft has no owning company.
            CanChangeConfiguration = !aircraft.CompanyId.HasValue;
            SeatsTemplates = new ObservableRangeCollection<SeatsTemplate>();
            _isBuy = isBuy;
            _window = window;
            LeaseQuotation = leaseQuotation;
            if (LeaseQuotation != null) {
                // Setting the term here already runs ComputeMessage through the OnPropertyChanged
                // override, so the lease message is built during construction. _isBuy and
                // LeaseQuotation are assigned above for that reason.
                SelectedLeaseTerm = LeaseQuotation.Terms.First();
            }
            // The same three-way choice is made elsewhere. Buy is chosen when isBuy is true, rent
            // when there is no lease quotation, and lease otherwise. Confirm and ComputeMessage
            // repeat this choice to pick the SOAP call and the message.
            if (isBuy) {
                WindowTitle = string.Format("{0} buying", aircraft.AircraftType.DisplayName);
            } else if (LeaseQuotation == null) {
                WindowTitle = string.Format("{0} renting", aircraft.AircraftType.DisplayName);
            } else {
                WindowTitle = string.Format("{0} leasing", aircraft.AircraftType.DisplayName);
            }
            ConfirmCommand = new BaseCommand(Confirm);
            CancelCommand = new BaseCommand(Cancel);
            // Template values are shares of the seat surface per class. The fixed templates'
            // shares sum to 1, and No Seats sums to 0.
            SeatsTemplates.Add(new SeatsTemplate() { Name = "Full Eco", Eco = 1, Bus = 0, First = 0 });
            SeatsTemplates.Add(new SeatsTemplate() { Name = "Full Business", Eco = 0, Bus = 1, First = 0 });
            SeatsTemplates.Add(new SeatsTemplate() { Name = "Full First Class", Eco = 0, Bus = 0, First = 1 });
            SeatsTemplates.Add(new SeatsTemplate() { Name = "No Seats", Eco = 0, Bus = 0, First = 0 });
            // The mixed template goes first only for types with at least 20 seats.
            // SeatsTemplates.First() in Init therefore picks the mixed split for those types and
            // Full Eco for smaller ones.
            if (aircraft.AircraftType.seats >= 20) {
                SeatsTemplates.Insert(0, new SeatsTemplate() { Name = "70% Eco, 20% Bus, 10% First", Eco = 0.7, Bus = 0.2, First = 0.1 });
            }
            // Custom is marked by -1 shares and must stay last. A manual seat edit selects
            // SeatsTemplates.Last(), and the override skips recomputing counts when Eco is -1.
            SeatsTemplates.Add(new SeatsTemplate() { Name = "Custom", Eco = -1, Bus = -1, First = -1 });
        }

        public override void Init() {
            ShowLoader = true;
            var call = new ThreadCatch(() => {
                // CurrentSeats records the aircraft's existing configured total. The editable
                // counts are filled later by the template selection.
                CurrentSeats = Aircraft.ConfigEcoSeats + Aircraft.ConfigBusSeats + Aircraft.ConfigFirstSeats;
                UpdateTotalSeats();
                CanAutoTP = GlobalData.Instance.SoapClient.CanTeleportToAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                // The teleport checkbox starts checked whenever the service allows teleporting.
                TPToAirport = CanAutoTP;
                ComputeMessage();
                // Business jets start on Full First Class, the only template with First == 1.
                // Other types start on the first entry. The assignment fills the three seat counts
                // through the override.
                SelectedSeatsTemplate = Aircraft.AircraftType.IsBusinessJet ? SeatsTemplates.First(st => st.First == 1) : SeatsTemplates.First();
                ShowLoader = false;
            });
            call.Start();
        }

        /// <summary>
        /// Set while a template writes the three seat counts, so those writes do not switch the
        /// selection to Custom.
        /// </summary>
        private bool _preventPropChanged;
        protected override void OnPropertyChanged(string propertyName) {
            base.OnPropertyChanged(propertyName);
            // Any seat count change recomputes totals and colours. Only a change that did not come
            // from a template selects Custom.
            if (propertyName == "FirstSeats" || propertyName == "BusSeats" || propertyName == "EcoSeats") {                
                UpdateTotalSeats();
                if (!_preventPropChanged) {
                    SelectedSeatsTemplate = SeatsTemplates.Last();
                }
            } else if (propertyName == "SelectedSeatsTemplate") {
                // Converts a template's shares into whole seat counts, weighting each share by its
                // class surface factor for the type's seat count.
                if (SelectedSeatsTemplate != null && SelectedSeatsTemplate.Eco != -1) {
                    _preventPropChanged = true;
			        double ecoF = Constants.SEATS_ECO_FACTOR(Aircraft.AircraftType.seats) * SelectedSeatsTemplate.Eco;
			        double busF = Constants.SEATS_BUS_FACTOR(Aircraft.AircraftType.seats) * SelectedSeatsTemplate.Bus;
			        double firstF = Constants.SEATS_FIRST_FACTOR(Aircraft.AircraftType.seats) * SelectedSeatsTemplate.First;
			        double totalF = ecoF + busF + firstF;
			        // totalF is zero for No Seats, where every share is 0, and all counts become
			        // zero.
			        if (totalF == 0) {
                        EcoSeats = 0;
                        BusSeats = 0;
                        FirstSeats = 0;
			        } else {
                        // Each class gets seats × share / totalF. The counts multiplied by their
                        // factors then sum to seats × totalF / totalF = seats, so before
                        // truncation the cabin uses exactly the type's surface and the ratio is 1.
                        double ecov = (Aircraft.AircraftType.seats * SelectedSeatsTemplate.Eco) / totalF;
				        double busv = (Aircraft.AircraftType.seats * SelectedSeatsTemplate.Bus) / totalF;
				        double firstv = (Aircraft.AircraftType.seats * SelectedSeatsTemplate.First) / totalF;
                        // Business and first counts are truncated toward zero.
                        BusSeats = (int)busv;
                        FirstSeats = (int)firstv;
				        // Only templates with economy seats absorb the truncation loss. The
				        // dropped fractions of business and first seats, each multiplied by its
				        // class factor, are added to ecov before ecov is truncated.
				        if (SelectedSeatsTemplate.Eco > 0) {
					        ecov += Constants.SEATS_BUS_FACTOR(Aircraft.AircraftType.seats) * (busv - BusSeats);
					        ecov += Constants.SEATS_FIRST_FACTOR(Aircraft.AircraftType.seats) * (firstv - FirstSeats);
				        }
                        EcoSeats = (int)ecov;
			        }
                    // Clearing the flag lets later manual edits switch the selection to Custom
                    // again.
                    _preventPropChanged = false;
                }
            } else if (propertyName == "SelectedLeaseTerm") {
                // A new lease term rebuilds the message and button text with that term's start
                // price.
                ComputeMessage();
            }
		}

        /// <summary>
        /// Runs on a background thread and needs CurrentAirportId to have a value. On success it
        /// adds the aircraft to global data, opens the aircraft list, refreshes company data and
        /// closes the window. On failure it shows the server's message. ShowLoader is cleared in
        /// both cases, which re-enables Confirm.
        /// </summary>
        private void Buy() {
            var call = new ThreadCatch(() => {
                var result = GlobalData.Instance.SoapClient.BuyAircraftWithSeatsConfiguration(GlobalData.Instance.AccessParams, Aircraft.Id,  GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.People.Id, Aircraft.AircraftType.Id,
                    Aircraft.CurrentAirportId.Value, TPToAirport, EcoSeats, BusSeats, FirstSeats);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if (result.IsOk) {
		                GlobalData.Instance.AddGlobalAircraft(result.Content);
				        Navigation.NavigateToAircrafts();
				        GlobalData.Instance.RefreshCompanyDataAsync();
				        _window.Close();
			        } else {
				        MessageBox.Show(_window, result.Message);
			        }
		            ShowLoader = false;
                });
            });
            call.Start();
        }

        /// <summary>
        /// Follows the same flow as Buy, but with no airport or person arguments and no company
        /// data refresh.
        /// </summary>
        private void Rent() {
            var call = new ThreadCatch(() => {
                var result = GlobalData.Instance.SoapClient.RentAircraftWithSeatsConfiguration(GlobalData.Instance.AccessParams,  GlobalData.Instance.CurrentCompany.Id, Aircraft.Id,
                    TPToAirport, EcoSeats, BusSeats, FirstSeats);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if (result.IsOk) {
                        GlobalData.Instance.AddGlobalAircraft(result.Content);
				        Navigation.NavigateToAircrafts();
		    	        _window.Close();
                    } else {
                        MessageBox.Show(_window, result.Message);
                    }
		            ShowLoader = false;
                });
            });
            call.Start();
        }

        /// <summary>
        /// Sends the selected term's duration in weeks. On success the global entry with the
        /// returned Id is removed before the returned aircraft is added.
        /// </summary>
        private void Lease() {
            var call = new ThreadCatch(() => {
                var result = GlobalData.Instance.SoapClient.StartLease(GlobalData.Instance.AccessParams,  GlobalData.Instance.CurrentCompany.Id, Aircraft.Id,
                    SelectedLeaseTerm.DurationInWeeks, TPToAirport, EcoSeats, BusSeats, FirstSeats);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
		            if (result.IsOk) {
			            GlobalData.Instance.RemoveGlobalAircraft(result.Content.Id);
			            GlobalData.Instance.AddGlobalAircraft(result.Content);
			            Navigation.NavigateToAircrafts();
		                _window.Close();
			        } else {
			            MessageBox.Show(_window, result.Message);
			        }
		            ShowLoader = false;
                });
            });
            call.Start();
        }

        private void Confirm() {
            // A ratio above 1 means the chosen seats need more surface than the type offers: 1.05
            // is 105%.
            if (SeatsSurfaceRatio > 1) {
                MessageBox.Show(_window, "Surface ratio must be <= 100%.");
                return;
            }
            // ShowLoader doubles as a busy flag. While Init is loading or a request is in flight,
            // further clicks do nothing until the operation clears it.
            if (ShowLoader) { return;}
            ShowLoader = true;
            if (_isBuy) {
                Buy();
            } else {
                if (LeaseQuotation == null) {
                    Rent();
                } else {
                    Lease();
                }
            }
        }

        private void Cancel() {
            _window.Close();
        }

        /// <summary>
        /// The rent branch makes two blocking service calls. Init reaches it on its background
        /// thread.
        /// </summary>
        private void ComputeMessage() {
            if (_isBuy) {
                Message = string.Format("Buy aircraft {0} {1} for {2:N2} Cr.", Aircraft.Identifier, Aircraft.AircraftType.DisplayName, Aircraft.SellPrice);
                ConfirmButtonText = string.Format("Buy for {0:N2} Cr.", Aircraft.SellPrice);
            } else {
                if (LeaseQuotation == null) {
                    var minFlightTimeRatio = (decimal)GlobalData.Instance.SoapClient.GetAircraftRentMinFlightTimeRatio(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id);
                    // The ratio is a share of a 24-hour day. A ratio of 0.25 gives a 6-hour daily
                    // minimum priced at RentHourPrice × 6.
                    var minFlightTime = 24 * minFlightTimeRatio;
                    var minTimePrice = Aircraft.RentHourPrice * 24 * minFlightTimeRatio;
                    Message = "";
                    // A zero minimum leaves the daily minimum sentence out of the message.
                    if (minFlightTime == 0) {
                        Message = string.Format("Rent aircraft {0} {1} for {2:N2}Cr. per flight hour.\r\nAt the end of the rental, the aircraft has to be returned to the current airport with at least the same fuel level."
                            , Aircraft.Identifier, Aircraft.AircraftType.DisplayName, Aircraft.RentHourPrice);
                    } else {
                        string tcp = Helper.ToReadableString(TimeSpan.FromHours((double)minFlightTime));
                        Message = string.Format("Rent aircraft {0} {1} for {2:N2}Cr. per flight hour\r\nwith a daily minimum of {3} of flight ({4:n2}Cr.)\r\nAt the end of the rental, the aircraft has to be returned to the current airport with at least the same fuel level."
                            , Aircraft.Identifier, Aircraft.AircraftType.DisplayName, Aircraft.RentHourPrice, tcp, minTimePrice);        
                    }
                    var cautionPrice = GlobalData.Instance.SoapClient.GetAircraftRentCautionPrice(Aircraft.Id);
                    // The bond appears in the message and on the button only when it is positive.
                    if (cautionPrice > 0) {
                        Message += string.Format("\r\nBond to pay immediately: {0:N2} Cr.\r\n(You will get it back at the end of the rent.)", cautionPrice);
                        ConfirmButtonText = string.Format("Pay {0:N2} Cr. bond and start rental", cautionPrice);
                    } else {
                        ConfirmButtonText = "Start rental";
                    }
                } else {
                    // The lease message needs SelectedLeaseTerm to be set. The constructor sets it
                    // whenever a quotation is given.
                    Message = string.Format(@"When you take a lease, you can choose between several commitments from 4 to 48 weeks.
The longer the term, the more discount you get.
If you stop the lease before the end of the commitment, you will need to pay immediately 25% of the remaining weekly fees.
As the lessee of the aircraft, you will also have to take care of its maintenance.
At the end of the lease, you will need to pay for maintenance with 10% extra cost if the airframe or engines conditions are lower than when the lease started.
3 weeks of lease to pay immediately in advance: {0:N2} Cr."
                        , SelectedLeaseTerm.StartPrice);
                    ConfirmButtonText = string.Format("Pay {0:N2} Cr. and start lease", SelectedLeaseTerm.StartPrice);
                }
            }
        }

        /// <summary>
        /// The surface ratio is the sum of each class count times its factor, divided by the type's
        /// seats. A type with zero seats gets 0, which avoids dividing by zero.
        /// </summary>
        private void UpdateTotalSeats() {
            double eco = Constants.SEATS_ECO_FACTOR(Aircraft.AircraftType.seats) * EcoSeats;
            double bus = Constants.SEATS_BUS_FACTOR(Aircraft.AircraftType.seats) * BusSeats;
            double first = Constants.SEATS_FIRST_FACTOR(Aircraft.AircraftType.seats) * FirstSeats;
            if (Aircraft.AircraftType.seats == 0) {
		        SeatsSurfaceRatio = 0;
            } else {
                SeatsSurfaceRatio = (eco + bus + first) / Aircraft.AircraftType.seats;
            }            
            int total = FirstSeats + EcoSeats + BusSeats;
            TotalSeats = total + "/" + Aircraft.AircraftType.seats;
            // Extra capacity is the standard seat weight times the unused seats. With 100 type
            // seats and 90 configured it is 10 × the weight, and it is floored at 0 when the seats
            // exceed the type's.
            ExtraCapacity = Aircraft.AircraftType.StandardSeatWeight * (Aircraft.AircraftType.seats - total);
            if (ExtraCapacity < 0) {
		        ExtraCapacity = 0;
            }
            
            string color = null;
            // The seat total and the surface ratio turn red independently: the total when it
            // exceeds the type's seats, the ratio when it exceeds 1.
            if (total > Aircraft.AircraftType.seats) {
                color = System.Drawing.Color.Red.ToKnownColor().ToString();
            } else {
                color = ConstPalette.MainForegroundColor.ToString();
            }
            SeatsColor = color;

            if (SeatsSurfaceRatio > 1) {
                color = System.Drawing.Color.Red.ToKnownColor().ToString();
            } else {
                color = ConstPalette.MainForegroundColor.ToString();
            }
            SurfaceColor = color;
        }
    }

    /// <summary>
    /// Holds the share of seats per class. Eco == -1 marks the Custom template, whose counts are
    /// entered by hand.
    /// </summary>
    public class SeatsTemplate {
        public double Eco { get; set; }
        public double Bus { get; set; }
        public double First { get; set; }
        public string Name { get; set; }
    }
}
