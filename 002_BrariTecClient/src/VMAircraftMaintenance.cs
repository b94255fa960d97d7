/*
 * Backs a maintenance screen for one aircraft. It loads the aircraft and the usable FBOs and lets
 * the user choose a seat layout, airframe and engine repair or replacement, annual and 100-hour
 * checks, and failure repair. That choice is packed into an AircraftMaintenance manifest and sent
 * to the SOAP service, first for a quotation and then to start the work. VMAircraftMaintenance2
 * owns one VMAircraftConfigurationEngine2 per engine, and both classes call
 * ComputeShowQuotationButton when an input changes. That method shows the estimate button only for
 * a valid, non-empty change and always hides the start button, so an edit forces a fresh estimate.
 * Init must load Aircraft before any setter that recomputes the buttons runs, because the seat
 * checks read it.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


using BrariTec.SharedBusiness;

using BrariTec.Environment;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds the editable maintenance options plus derived display values. Setters that affect
    /// whether an estimate is valid call ComputeShowQuotationButton, and the OnPropertyChanged
    /// override links dependent options together.
    /// </summary>
    public class VMAircraftMaintenance2 : BaseViewModel
    {        
        private string _bannerTitle;        

        public string BannerTitle
        {
            get { return _bannerTitle; }
            set { _bannerTitle = value; OnPropertyChanged("BannerTitle"); }
        }

        private bool _showLoader;

        public bool ShowLoader
        {
            get { return _showLoader; }
            set { _showLoader = value; OnPropertyChanged("ShowLoader"); }
        }

        private bool _showQuotationButton;

        public bool ShowQuotationButton
        {
            get { return _showQuotationButton; }
            set { _showQuotationButton = value; OnPropertyChanged("ShowQuotationButton"); }
        }

        private bool _showStartWorkButton;

        public bool ShowStartWorkButton
        {
            get { return _showStartWorkButton; }
            set { _showStartWorkButton = value; OnPropertyChanged("ShowStartWorkButton"); }
        }

        /// <summary>
        /// Text of the form counted/capacity, for example "174/180", built by UpdateTotalSeats.
        /// </summary>
        private string _totalSeats;

        public string TotalSeats
        {
            get { return _totalSeats; }
            set { _totalSeats = value; OnPropertyChanged("TotalSeats"); }
        }

        /// <summary>
        /// Sum of the three configured class counts, set once in Init; it raises no change
        /// notification.
        /// </summary>
        public int CurrentSeats { get; set; }

        private int _firstSeats;

        public int FirstSeats
        {
            get { return _firstSeats; }
            set
            {
                _firstSeats = value; OnPropertyChanged("FirstSeats");
                // Totals are derived before the button check because ComputeShowQuotationButton
                // reads the SeatsSurfaceRatio that UpdateTotalSeats has just written.
                UpdateTotalSeats();
                ComputeShowQuotationButton();
            }
        }

        private int _busSeats;

        public int BusSeats
        {
            get { return _busSeats; }
            set
            {
                _busSeats = value; OnPropertyChanged("BusSeats");
                // Same order as FirstSeats: totals first, then the button check.
                UpdateTotalSeats();
                ComputeShowQuotationButton();
            }
        }

        private int _ecoSeats;

        public int EcoSeats
        {
            get { return _ecoSeats; }
            set
            {
                _ecoSeats = value; OnPropertyChanged("EcoSeats");
                UpdateTotalSeats();
                ComputeShowQuotationButton();
            }
        }

        /// <summary>
        /// Weight freed by unused seats, clamped so it is never negative; see UpdateTotalSeats.
        /// </summary>
        private double _extraCapacity;

        public double ExtraCapacity
        {
            get { return _extraCapacity; }
            set { _extraCapacity = value; OnPropertyChanged("ExtraCapacity"); }
        }

        /// <summary>
        /// FBOs valid at the aircraft's current airport, filled on the UI thread at the end of
        /// Init.
        /// </summary>
        public ObservableRangeCollection<FBO> FBOs { get; set; }

        private FBO _selectedFBO;

        public FBO SelectedFBO
        {
            get { return _selectedFBO; }
            // The FBO choice affects the button, because a null selection alone hides it.
            set { _selectedFBO = value; OnPropertyChanged("SelectedFBO"); ComputeShowQuotationButton(); }
        }

        /// <summary>
        /// Summed per-class seat surface divided by the type's seat capacity; a value above 1
        /// blocks the estimate and turns SurfaceColor red.
        /// </summary>
        private double _seatsSurfaceRatio;

        public double SeatsSurfaceRatio
        {
            get { return _seatsSurfaceRatio; }
            set { _seatsSurfaceRatio = value; OnPropertyChanged("SeatsSurfaceRatio"); }
        }

        private string _quotationTotalTimeDisplay;

        public string QuotationTotalTimeDisplay
        {
            get { return _quotationTotalTimeDisplay; }
            set { _quotationTotalTimeDisplay = value; OnPropertyChanged("QuotationTotalTimeDisplay"); }
        }

        private bool _annualCheckup;

        public bool AnnualCheckup
        {
            get { return _annualCheckup; }
            // Checking this also checks Inspect100Hours through the OnPropertyChanged override.
            set { _annualCheckup = value; OnPropertyChanged("AnnualCheckup"); ComputeShowQuotationButton(); }
        }

        private bool _inspect100Hours;

        public bool Inspect100Hours
        {
            get { return _inspect100Hours; }
            set { _inspect100Hours = value; OnPropertyChanged("Inspect100Hours"); ComputeShowQuotationButton(); }
        }

        private bool _repairAirframe;

        public bool RepairAirframe
        {
            get { return _repairAirframe; }
            set { _repairAirframe = value; OnPropertyChanged("RepairAirframe"); ComputeShowQuotationButton(); }
        }

        private bool _replaceAirframe;

        public bool ReplaceAirframe
        {
            get { return _replaceAirframe; }
            // There is no direct button recompute here. When this is set true, the override clears
            // RepairAirframe through its setter, and that setter does recompute.
            set { _replaceAirframe = value; OnPropertyChanged("ReplaceAirframe"); }
        }

        private bool _failuresRepair;

        public bool FailuresRepair
        {
            get { return _failuresRepair; }
            // The button recompute for this flag happens in the OnPropertyChanged override.
            set { _failuresRepair = value; OnPropertyChanged("FailuresRepair"); }
        }

        private string _failuresRepairTooltip;

        public string FailuresRepairTooltip
        {
            get { return _failuresRepairTooltip; }
            set { _failuresRepairTooltip = value; OnPropertyChanged("FailuresRepairTooltip"); }
        }

        /// <summary>
        /// True only when the loaded aircraft has at least one failure.
        /// </summary>
        private bool _canRepairFailures;

        public bool CanRepairFailures
        {
            get { return _canRepairFailures; }
            set { _canRepairFailures = value; OnPropertyChanged("CanRepairFailures"); }
        }

        private string _inspectionTooltip;

        public string InspectionTooltip
        {
            get { return _inspectionTooltip; }
            set { _inspectionTooltip = value; OnPropertyChanged("InspectionTooltip"); }
        }

        private string _annualTooltip;

        public string AnnualTooltip
        {
            get { return _annualTooltip; }
            set { _annualTooltip = value; OnPropertyChanged("AnnualTooltip"); }
        }

        private string _airframeTooltip;

        public string AirframeTooltip
        {
            get { return _airframeTooltip; }
            set { _airframeTooltip = value; OnPropertyChanged("AirframeTooltip"); }
        }

        /// <summary>
        /// Days until the annual checkup falls due, clamped to 0 once overdue.
        /// </summary>
        private double _annualDaysLeft;

        public double AnnualDaysLeft
        {
            get { return _annualDaysLeft; }
            set { _annualDaysLeft = value; OnPropertyChanged("AnnualDaysLeft"); }
        }

        /// <summary>
        /// Backs Inspect100hHoursLeft and holds Aircraft.HoursBefore100HInspection as loaded in
        /// Init.
        /// </summary>
        private double _inspect100hDaysLeft;

        public double Inspect100hHoursLeft
        {
            get { return _inspect100hDaysLeft; }
            set { _inspect100hDaysLeft = value; OnPropertyChanged("Inspect100hHoursLeft"); }
        }

        private string _repairTooltip;

        public string RepairTooltip
        {
            get { return _repairTooltip; }
            set { _repairTooltip = value; OnPropertyChanged("RepairTooltip"); }
        }

        public ObservableRangeCollection<VMAircraftConfigurationEngine2> VMAircraftConfigurationEngines { get; set; }

        private string _seatsColor;

        public string SeatsColor
        {
            get { return _seatsColor; }
            set { _seatsColor = value; OnPropertyChanged("SeatsColor"); }
        }

        private string _surfaceColor;

        public string SurfaceColor
        {
            get { return _surfaceColor; }
            set { _surfaceColor = value; OnPropertyChanged("SurfaceColor"); }
        }

        /// <summary>
        /// Last successful quotation, written from the worker thread in Estimate.
        /// </summary>
        private AircraftMaintenanceQuotation _quotation;

        public AircraftMaintenanceQuotation Quotation
        {
            get { return _quotation; }
            set { _quotation = value; OnPropertyChanged("Quotation"); }
        }

        private string _conditionColor;

        public string ConditionColor
        {
            get { return _conditionColor; }
            set { _conditionColor = value; OnPropertyChanged("ConditionColor"); }
        }

        /// <summary>
        /// Airframe condition on a 0 to 100 scale, the stored fraction times 100; BuildManifest
        /// divides it back.
        /// </summary>
        private double _airframeConditionPercent;

        public double AirframeConditionPercent
        {
            get { return _airframeConditionPercent; }
            set { _airframeConditionPercent = value; OnPropertyChanged("AirframeConditionPercent"); }
        }

        /// <summary>
        /// Starting condition, restored when airframe repair is unchecked.
        /// </summary>
        private double _minAirframeConditionPercent;

        public double MinAirframeConditionPercent
        {
            get { return _minAirframeConditionPercent; }
            set { _minAirframeConditionPercent = value; OnPropertyChanged("MinAirframeConditionPercent"); }
        }

        /// <summary>
        /// Condition the airframe is raised to when repair is checked.
        /// </summary>
        private double _maxAirframeConditionPercent;

        public double MaxAirframeConditionPercent
        {
            get { return _maxAirframeConditionPercent; }
            set { _maxAirframeConditionPercent = value; OnPropertyChanged("MaxAirframeConditionPercent"); }
        }

        private Aircraft _aircraft;

        public Aircraft Aircraft
        {
            get { return _aircraft; }
            set { _aircraft = value; OnPropertyChanged("Aircraft"); }
        }

        public BaseCommand EstimateCommand { get; set; }

        public BaseCommand StartWorkCommand { get; set; }

        /// <summary>
        /// FBO boost at the current airport; it stays null when the aircraft has no current
        /// airport.
        /// </summary>
        private AirportBoost _boost;

        public AirportBoost Boost
        {
            get { return _boost; }
            set { _boost = value; OnPropertyChanged("Boost"); }
        }

        public BaseCommand WorkshopDetailsCommand { get; set; }


        /// <summary>
        /// Id passed to every service call; Aircraft itself is loaded only in Init.
        /// </summary>
        private Guid _aircraftId;

        /// <summary>
        /// Creates the collections and commands only, so they exist before any engine or button
        /// logic touches them; no service call happens until Init.
        /// </summary>
        public VMAircraftMaintenance2(Guid aircraftId)
        {
            _aircraftId = aircraftId;

            FBOs = new ObservableRangeCollection<FBO>();
            VMAircraftConfigurationEngines = new ObservableRangeCollection<VMAircraftConfigurationEngine2>();
            EstimateCommand = new BaseCommand(Estimate);
            StartWorkCommand = new BaseCommand(StartMaintenance);
            WorkshopDetailsCommand = new BaseCommand(GoToWorkshopDetails);
        }

        /// <summary>
        /// Opens the workshop window for the chosen FBO and does nothing when none is selected.
        /// </summary>
        private void GoToWorkshopDetails()
        {
            if (SelectedFBO != null)
            {
                Navigation.NavigateToFBOWorkshopWindow(SelectedFBO.Id);
            }
        }

        /// <summary>
        /// Rebuilds the manifest from the current inputs and sends it through Async.Run along with
        /// a status text. On success it returns to the aircraft list; otherwise it shows the
        /// service message over the main window.
        /// </summary>
        private void StartMaintenance()
        {
            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.StartAircraftMaintenance(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, this._aircraftId, this.BuildManifest());

                // The result is handled on the UI thread because it either navigates or opens a
                // dialog.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (result.IsOk)
                    {
                        Navigation.NavigateToAircrafts();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Message);
                    }
                });

            }, "Start working on the aircraft...");
        }

        /// <summary>
        /// Requests a quotation for the current manifest on a thread-pool task and shows the loader
        /// meanwhile. A failed result and an exception thrown by the task both end with the loader
        /// hidden and a message box.
        /// </summary>
        private void Estimate()
        {
            this.ShowLoader = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.GetAircraftMaintenanceQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, this._aircraftId, this.BuildManifest());

                if (result.IsOk)
                {
                    // Quotation and its time text are set on the worker thread before the
                    // UI-thread block runs. For example, a TotalTimeInMinutes of 90 becomes a
                    // TimeSpan of 1:30 before Helper.ToReadableString formats it.
                    Quotation = result.Content;
                    QuotationTotalTimeDisplay = Helper.ToReadableString(TimeSpan.FromMinutes(Quotation.TotalTimeInMinutes));

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // The estimate button stays hidden until an input changes again, which
                        // reruns ComputeShowQuotationButton.
                        this.ShowQuotationButton = false;

                        // A total of exactly -1 is handled separately: its Description is shown
                        // and work cannot start. Any other non-positive total also keeps the start
                        // button hidden, and only a positive price enables it.
                        if (Quotation.TotalPrice == Decimal.MinusOne)
                        {
                            MessageBox.Show(Quotation.Description);
                            this.ShowStartWorkButton = false;
                        }
                        else if (Quotation.TotalPrice <= 0)
                        {
                            this.ShowStartWorkButton = false;
                        }
                        else
                        {
                            this.ShowStartWorkButton = true;
                        }

                        this.ShowLoader = false;
                    });
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.ShowLoader = false;
                        MessageBox.Show(Application.Current.MainWindow, result.Message);
                    });
                }
            }).ContinueWith(t => ViewModelBase.InvokeOnUIThread(() =>
            {
                // Reached only when the task body threw, because of OnlyOnFaulted.
                // GetBaseException takes the innermost exception out of the AggregateException for
                // the message.
                this.ShowLoader = false;
                MessageBox.Show(Application.Current.MainWindow, t.Exception.GetBaseException().Message);
            }), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Loads the aircraft and FBOs with direct service calls on the calling thread and derives
        /// the display values, then moves the collection updates onto the UI thread. Aircraft is
        /// assigned first because the later setters read it.
        /// </summary>
        public override void Init()
        {
            base.Init();

            Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(this._aircraftId);

            // The title reads Configure, then the type name, the identifier in parentheses and the
            // ICAO code, which is empty when the aircraft has no current airport.
            this.BannerTitle = string.Format("Configure {0} ({1}) at {2}", Aircraft.AircraftType.DisplayName, Aircraft.Identifier,
                                        Aircraft.CurrentAirport != null ? Aircraft.CurrentAirport.ICAO : string.Empty);

            this.CurrentSeats = Aircraft.ConfigFirstSeats + Aircraft.ConfigEcoSeats + Aircraft.ConfigBusSeats;
            // Each seat setter runs UpdateTotalSeats and the button check on partly updated
            // counts; only the state after the last assignment matters.
            this.EcoSeats = Aircraft.ConfigEcoSeats;
            this.BusSeats = Aircraft.ConfigBusSeats;
            this.FirstSeats = Aircraft.ConfigFirstSeats;

            // Scales the condition fraction to a percent, for example 0.72 becomes 72. The minimum
            // starts at the current value so that unchecking repair returns to it.
            this.AirframeConditionPercent = Aircraft.airframeCondition * 100;
            this.MinAirframeConditionPercent = this.AirframeConditionPercent;
            this.MaxAirframeConditionPercent = Aircraft.AirframeMaxCondition * 100;

            // Failure names are joined with commas only when there is at least one failure;
            // otherwise the tooltip stays null.
            this.CanRepairFailures = Aircraft.Failures.Count > 0;
            if (this.CanRepairFailures)
            {
                this.FailuresRepairTooltip = string.Join(", ", Aircraft.Failures.Select(f => FlightEventPoint.GetFailureName(f.FailureType)));
            }

            this.ConditionColor = AircraftsBusiness.GetConditionColor(Aircraft.airframeCondition);

            // These run again now that all counts and the condition are set. SelectedFBO is still
            // null here, so the estimate button stays hidden until the block below picks an FBO.
            this.UpdateTotalSeats();
            this.ComputeShowQuotationButton();

            var fbos = GlobalData.Instance.SoapClient.GetValidFBOsAtCurrentAirport(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id);

            if (Aircraft.CurrentAirportId.HasValue)
            {
                this.Boost = LocalAirportsCache.Instance.GetBoost(Aircraft.CurrentAirportId.Value, AirportBoostShortId.FBO);
            }

            // The due date is one calendar year after the last checkup. For example, a checkup 400
            // days ago gives about -35 days, so the tooltip reports roughly 35 days late and
            // AnnualDaysLeft is 0.
            var daysLeft = Aircraft.LastAnnualCheckup.AddYears(1) - DateTime.UtcNow;

            if (daysLeft.TotalDays < 0)
            {
                AnnualTooltip = string.Format("Annual Checkup {0:N0} days late, the aircraft is disabled until annual checkup", -daysLeft.TotalDays);
                AnnualDaysLeft = 0;
            }
            else
            {
                AnnualTooltip = string.Format("{0:N0} days left", daysLeft.TotalDays);
                AnnualDaysLeft = daysLeft.TotalDays;
            }

            var hoursLeft = Aircraft.HoursBefore100HInspection;

            InspectionTooltip = "";
            Inspect100hHoursLeft = hoursLeft;

            RepairTooltip = "Decreasing condition increases the probability of all kind of failures";

            AirframeTooltip = string.Format("Considered hightime from {0:N0} hours", Aircraft.AircraftType.HightimeAirframe);            

            // The observable collections are changed on the UI thread. The company's own FBO is
            // preferred, then the first one. With an empty list SelectedFBO stays null and no
            // estimate is possible.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.FBOs.AddRange(fbos);

                this.SelectedFBO = FBOs.FirstOrDefault(f => f.CompanyId == this.CurrentCompany.Id);

                if (this.SelectedFBO == null)
                {
                    this.SelectedFBO = FBOs.FirstOrDefault();
                }                                

                // Engines are added in Number order, which is also the order BuildManifest sends
                // them. Each engine view model calls back into this one when it changes.
                foreach (var engine in Aircraft.Engines.OrderBy(e => e.Number))
                {
                    this.VMAircraftConfigurationEngines.Add(new VMAircraftConfigurationEngine2(this, engine, Aircraft));
                }
            });
        }

        /// <summary>
        /// Packs the current choices into the request used for both quotation and start. Percent
        /// values go back to fractions, for example 85 becomes 0.85. SelectedFBO must not be null
        /// here.
        /// </summary>
        private AircraftMaintenance BuildManifest()
        {
            var manifest = new AircraftMaintenance()
            {
                MaintenanceFBOId = SelectedFBO.Id,
                FirstClassSeats = this.FirstSeats,
                BusSeats = this.BusSeats,
                EcoSeats = this.EcoSeats,
                AnnualCheckup = AnnualCheckup,
                Inspection100Hours = Inspect100Hours,
                AirframeRepair = RepairAirframe,
                AirframeReplace = ReplaceAirframe,
                FailuresRepair = FailuresRepair,
                AirframeRepairCondition = this.AirframeConditionPercent / 100,
                Engines = this.VMAircraftConfigurationEngines.Select(e => new AircraftMaintenanceEngine()
                {
                    EngineId = e.Engine.Id,
                    Repair = e.Repair,
                    RepairCondition = e.ConditionPercent / 100,
                    Replace = e.Replace
                }).ToList()
            };

            return manifest;
        }

        /// <summary>
        /// Raises the base notification, then applies the cross-property rules. Airframe repair and
        /// replace exclude each other, and the clearing runs only in the true branch, so setting
        /// one never bounces back into the other.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // NOTE: WPF call with a constant string and calls the String.Format() and then StringBuilder and then String.ReplaceInternal
            // so we use a direct string comparaison to avoid execessive dll calls
            if (propertyName == "AirframeConditionPercent")
            {
                // The color is computed from the fraction, so 60 percent is passed as 0.6.
                this.ConditionColor = AircraftsBusiness.GetConditionColor(this.AirframeConditionPercent / 100);
                this.ComputeShowQuotationButton();
            }
            else if (propertyName == "AnnualCheckup")
            {
                // Checking the annual checkup forces the 100-hour inspection on; unchecking it
                // leaves that flag as it is.
                if (this.AnnualCheckup)
                {
                    this.Inspect100Hours = true;
                }
            }            
            else if (propertyName == "FailuresRepair")
            {                
                this.ComputeShowQuotationButton();
            }
            else if (propertyName == "RepairAirframe")
            {
                // Checking repair clears replace and targets the maximum condition; unchecking
                // restores the starting condition. Each condition change recolors and rechecks the
                // button through the branch above.
                if (this.RepairAirframe)
                {
                    this.ReplaceAirframe = false;
                    this.AirframeConditionPercent = this.MaxAirframeConditionPercent;
                }
                else
                {
                    this.AirframeConditionPercent = this.MinAirframeConditionPercent;
                }
            }
            else if (propertyName == "ReplaceAirframe")
            {
                if (this.ReplaceAirframe)
                {
                    this.RepairAirframe = false;
                }
            }
        }

        /// <summary>
        /// Derives the surface ratio, the counted/capacity text, spare capacity and the two warning
        /// colors from the three class counts and the type's seat capacity.
        /// </summary>
        private void UpdateTotalSeats()
        {
            // Each class contributes its per-seat factor, which depends on the type's seat
            // capacity, times its seat count.
            var ecoSurface = (Constants.SEATS_ECO_FACTOR(Aircraft.AircraftType.seats) * this.EcoSeats);
            var busSurface = (Constants.SEATS_BUS_FACTOR(Aircraft.AircraftType.seats) * this.BusSeats);
            var firstSurface = (Constants.SEATS_FIRST_FACTOR(Aircraft.AircraftType.seats) * this.FirstSeats);

            // A type with zero seats gets a ratio of 0 instead of a division by zero.
            if (Aircraft.AircraftType.seats == 0)
            {
                SeatsSurfaceRatio = 0;
            }
            else
            {
                SeatsSurfaceRatio = (ecoSurface + busSurface + firstSurface) / Aircraft.AircraftType.seats;
            }

            // Example: 4 first, 20 business and 150 economy seats on a 180-seat type give
            // "174/180" and an ExtraCapacity of 6 times StandardSeatWeight. 190 seats would give a
            // negative value, clamped to 0, and a red SeatsColor.
            int countedSeats = this.FirstSeats + this.EcoSeats + this.BusSeats;

            this.TotalSeats = countedSeats.ToString() + "/" + Aircraft.AircraftType.seats.ToString();

            ExtraCapacity = Aircraft.AircraftType.StandardSeatWeight * (Aircraft.AircraftType.seats - countedSeats);
            if (this.ExtraCapacity < 0)
            {
                this.ExtraCapacity = 0;
            }

            string display = null;

            if (countedSeats > Aircraft.AircraftType.seats)
            {
                // Colors are stored as names: either the known color name for red or the palette's
                // main foreground.
                display = System.Drawing.Color.Red.ToKnownColor().ToString();
            }
            else
            {
                display = ConstPalette.MainForegroundColor.ToString();
            }

            SeatsColor = display;

            if (SeatsSurfaceRatio > 1)
            {
                display = System.Drawing.Color.Red.ToKnownColor().ToString();
            }
            else
            {
                display = ConstPalette.MainForegroundColor.ToString();
            }

            SurfaceColor = display;
        }

        /// <summary>
        /// Called from this class and from each engine view model. The estimate button is hidden
        /// when there is no FBO, the layout is too large or there are too many seats. It is also
        /// hidden when nothing would change: the seats match the configuration and no repair,
        /// replace, check or failure option is set. Condition percents are not compared.
        /// </summary>
        public void ComputeShowQuotationButton()
        {
            int countedSeats = this.FirstSeats + this.EcoSeats + this.BusSeats;

            if (this.SelectedFBO == null
                    || this.SeatsSurfaceRatio > 1
                    || countedSeats > Aircraft.AircraftType.seats
                    ||
                    (
                        this.EcoSeats == Aircraft.ConfigEcoSeats &&
                        this.BusSeats == Aircraft.ConfigBusSeats
                        && this.FirstSeats == Aircraft.ConfigFirstSeats
                        && !this.RepairAirframe
                        && !this.ReplaceAirframe
                        && !this.VMAircraftConfigurationEngines.Any(e => e.Repair || e.Replace)
                        && !this.AnnualCheckup
                        && !this.Inspect100Hours
                        && !this.FailuresRepair
                    )
               )
            {
                this.ShowQuotationButton = false;
            }
            else
            {
                this.ShowQuotationButton = true;
            }

            // An input change makes the previous estimate stale, so the start button stays hidden
            // until Estimate runs again; the loader is cleared too.
            this.ShowStartWorkButton = false;

            this.ShowLoader = false;
        }
    }

    /// <summary>
    /// Per-engine maintenance options. A change to Repair, Replace or ConditionPercent makes the
    /// owning view model recheck its buttons.
    /// </summary>
    public class VMAircraftConfigurationEngine2 : BaseViewModel
    {        
        private string _tooltip;

        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; OnPropertyChanged("Tooltip"); }
        }

        private Engine _engine;

        public Engine Engine
        {
            get { return _engine; }
            set { _engine = value; OnPropertyChanged("Engine"); }
        }

        private bool _replace;

        public bool Replace
        {
            get { return _replace; }
            set { _replace = value; OnPropertyChanged("Replace"); this._mainVM.ComputeShowQuotationButton(); }
        }

        private bool _repair;

        public bool Repair
        {
            get { return _repair; }
            set { _repair = value; OnPropertyChanged("Repair"); this._mainVM.ComputeShowQuotationButton(); }
        }

        private string _conditionColor;

        public string ConditionColor
        {
            get { return _conditionColor; }
            set { _conditionColor = value; OnPropertyChanged("ConditionColor"); }
        }

        private double _conditionPercent;

        public double ConditionPercent
        {
            get { return _conditionPercent; }
            set { _conditionPercent = value; OnPropertyChanged("ConditionPercent"); }
        }

        private double _minConditionPercent;

        public double MinConditionPercent
        {
            get { return _minConditionPercent; }
            set { _minConditionPercent = value; OnPropertyChanged("MinConditionPercent"); }
        }
        /// <summary>
        /// Set once in the constructor, without change notification.
        /// </summary>
        public double MaxConditionPercent { get; set; }

        /// <summary>
        /// Owning view model. It must be assigned before Replace or Repair is set, because their
        /// setters call it.
        /// </summary>
        private VMAircraftMaintenance2 _mainVM;

        /// <summary>
        /// Sets _mainVM first for that reason. Setting Repair to false resets ConditionPercent to
        /// MinConditionPercent, which is still 0 at that point; the assignments after it overwrite
        /// that with the engine's real condition and record it as the minimum.
        /// </summary>
        public VMAircraftConfigurationEngine2(VMAircraftMaintenance2 mainVM, Engine engine, Aircraft aircraft)
        {
            this._mainVM = mainVM;
            this.Engine = engine;
            this.Tooltip = string.Format("For this type of engine, the Time Between Overhaul(TBO) is {0} hours", aircraft.AircraftType.TimeBetweenOverhaul);

            this.Replace = false;
            this.Repair = false;
            this.ConditionColor = AircraftsBusiness.GetConditionColor(engine.Condition);
            this.ConditionPercent = engine.Condition * 100;
            this.MinConditionPercent = this.ConditionPercent;
            this.MaxConditionPercent = engine.MaxCondition * 100;
        }

        /// <summary>
        /// Follows the airframe pattern: Replace clears Repair, and Repair moves the condition to
        /// the maximum or back to the starting value. Here Repair does not clear Replace.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // NOTE: WPF call with a constant string and calls the String.Format() and then StringBuilder and then String.ReplaceInternal
            // so we use a direct string comparaison to avoid execessive dll calls
            if (propertyName == "ConditionPercent")
            {
                // Passes the fraction, so a ConditionPercent of 85 gives GetConditionColor(0.85),
                // then rechecks the owner's buttons.
                this.ConditionColor = AircraftsBusiness.GetConditionColor(this.ConditionPercent / 100);
                this._mainVM.ComputeShowQuotationButton();
            }
            else if (propertyName == "Replace")
            {
                if (this.Replace)
                {
                    this.Repair = false;                    
                }
            }
            else if (propertyName == "Repair")
            {
                if (this.Repair)
                {
                    this.ConditionPercent = this.MaxConditionPercent;
                }
                else
                {                    
                    this.ConditionPercent = this.MinConditionPercent;
                }
            }
        }
    }

}
