/*
 * View model for the freelance charter page that picks an aircraft and departure airport, either
 * detected from the simulator (mode 0) or chosen by the user (mode 1), and turns them into mission
 * lists. Every change to those inputs goes through OnPropertyChanged into ComputeGenerationVars.
 * That method fixes the effective generation aircraft, airport and minimum size, enables or
 * disables each job type, and clears the shown missions when the context changes. Picking a job
 * type runs CMDGenerateJobs in the background, which fetches a server seed and either generates a
 * free flight or filters a cached board by category. Init attaches the simulator event handlers
 * and OnDisappear detaches them.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client;

public class VMFreelanceCharterMissions : BaseViewModel
{
    /* -------- FIELDS ------- */

    AircraftType _inSimAircraftType;
    /// <summary>
    /// Nearest airport to the simulator position, set by SimConnector_AircraftUpdated; null when
    /// there is no usable position or the sim disconnects.
    /// </summary>
    Airport _inSimAirport;
    Airport _destinationAirport;
    bool _simConnected;
    /// <summary>
    /// Value is a boxed int: 0 means detect from simulator, 1 means select from a recent flight;
    /// the other methods cast it with (int) and never check for null.
    /// </summary>
    ComboOption _selectedAircraftAndAirportDetectionMode;
    ComboOption _selectedAircraftType;
    Airport _selectedAirport;
    bool _enableAirportSelection;
    bool _CanSelectDestination;
    bool _showSingleMission;
    MissionVM2 _singleMission;
    VMJobType _selectedJobType;
    /// <summary>
    /// User's minimum airport size, persisted to LocalConf on every change and raised by
    /// ComputeGenerationVars to at least MinMinAirportSize.
    /// </summary>
    int _minAirportSize;
    /// <summary>
    /// Floor for MinAirportSize: 0 when the company uses small airports, otherwise 2.
    /// </summary>
    int _minMinAirportSize;

    /* -------- PROPS ------- */

    public AircraftType InSimAircraftType
    {
        get => _inSimAircraftType;
        set
        {
            _inSimAircraftType = value;
            OnPropertyChanged(nameof(InSimAircraftType));
        }
    }
    public Airport InSimAirport
    {
        get => _inSimAirport;
        set
        {
            _inSimAirport = value;
            OnPropertyChanged(nameof(InSimAirport));
        }
    }
    public Airport DestinationAirport
    {
        get => _destinationAirport;
        set
        {
            _destinationAirport = value;
            OnPropertyChanged(nameof(DestinationAirport));
        }
    }
    public bool SimConnected
    {
        get => _simConnected;
        set
        {
            _simConnected = value;
            OnPropertyChanged(nameof(SimConnected));
        }
    }
    public ComboOption SelectedAircraftAndAirportDetectionMode
    {
        get => _selectedAircraftAndAirportDetectionMode;
        set
        {
            _selectedAircraftAndAirportDetectionMode = value;
            OnPropertyChanged(nameof(SelectedAircraftAndAirportDetectionMode));
        }
    }
    public ComboOption SelectedAircraftType
    {
        get => _selectedAircraftType;
        set
        {
            _selectedAircraftType = value;
            OnPropertyChanged(nameof(SelectedAircraftType));
        }
    }
    public Airport SelectedAirport
    {
        get => _selectedAirport;
        set
        {
            _selectedAirport = value;
            OnPropertyChanged(nameof(SelectedAirport));
        }
    }
    public bool EnableAirportSelection
    {
        get => _enableAirportSelection;
        set
        {
            _enableAirportSelection = value;
            OnPropertyChanged(nameof(EnableAirportSelection));
        }
    }
    public bool CanSelectDestination
    {
        get => _CanSelectDestination;
        set
        {
            _CanSelectDestination = value;
            OnPropertyChanged(nameof(CanSelectDestination));
        }
    }
    public bool ShowSingleMission
    {
        get => _showSingleMission;
        set
        {
            _showSingleMission = value;
            OnPropertyChanged(nameof(ShowSingleMission));
        }
    }
    public MissionVM2 SingleMission
    {
        get => _singleMission;
        set
        {
            _singleMission = value;
            OnPropertyChanged(nameof(SingleMission));
        }
    }

    public VMJobType SelectedJobType
    {
        get => _selectedJobType;
        set
        {
            _selectedJobType = value;
            OnPropertyChanged(nameof(SelectedJobType));
        }
    }
    public int MinAirportSize
    {
        get => _minAirportSize;
        set
        {
            _minAirportSize = value;
            OnPropertyChanged(nameof(MinAirportSize));
        }
    }
    public int MinMinAirportSize
    {
        get => _minMinAirportSize;
        set
        {
            _minMinAirportSize = value;
            OnPropertyChanged(nameof(MinMinAirportSize));
        }
    }



    /* -------- LISTS ------- */
    public List<VMJobType> JobTypes { get; set; }

    /* -------- OBJECTS ------- */
    public VMMissions2 VMMissions2 { get; set; }

    /* -------- COMMANDS ------- */
    public BaseCommand GenerateCargoPAXJobsCommand { get; set; }

    public List<ComboOption> AircraftAndAirportDetectionOptions { get; set; }
    public ObservableRangeCollection<ComboOption> AircraftTypeOptions { get; set; }

    /// <summary>
    /// Each value except FreeFlight is mapped by CategoryOf to the category string used to filter
    /// the generated board.
    /// </summary>
    public enum JobTypeEnum
    {
        CargoPAX,
        Rescue,
        Sightseeing,
        Medical,
        FreeFlight,
        ReturnToBase
    }
    public VMFreelanceDashboardPanelCharter VMFreelanceDashboardPanelCharter { get; set; }

    AircraftType _generationAircraftType;
    /// <summary>
    /// Effective airport used for generation; together with the aircraft type and the min size
    /// below, it is compared by Id against its previous value to detect a context change.
    /// </summary>
    Airport _generationAirport;
    /// <summary>
    /// Starts at 0 so the first ComputeGenerationVars with a nonzero MinAirportSize counts as a
    /// change.
    /// </summary>
    int _generationMinAirportSize = 0;

    /// <summary>
    /// Any value without an explicit case falls to "cargo-pax"; FreeFlight has a case but is never
    /// used for filtering, because free flights come from GenerateFreeFlight instead of the board.
    /// </summary>
    static string CategoryOf(JobTypeEnum jobType)
    {
        switch (jobType)
        {
            case JobTypeEnum.Rescue: return "rescue";
            case JobTypeEnum.Sightseeing: return "sightseeing";
            case JobTypeEnum.Medical: return "medical";
            case JobTypeEnum.ReturnToBase: return "return-to-base";
            case JobTypeEnum.FreeFlight: return "free-flight";
            default: return "cargo-pax";
        }
    }

    /* -------- CONSTRUCTOR ------- */
    public VMFreelanceCharterMissions()
    {
        AircraftTypeOptions = new ObservableRangeCollection<ComboOption>();

        // CHARTER PART
        VMFreelanceDashboardPanelCharter = new VMFreelanceDashboardPanelCharter();
        VMMissions2 = new VMMissions2();
        // Penalty column is hidden in this grid, and the grid starts with an empty mission list.
        VMMissions2.ShowPenaltyCol = false;

        VMMissions2.InitWithMissions(new List<Mission>());

        // Set through the field, not the property, so no LocalConf write happens and
        // ComputeGenerationVars does not run while the detection mode is still null (it casts the
        // mode's Value).
        _minAirportSize = LocalConf.Current.FreelanceMinAirportSize;

        // Must come before anything else raises a generation input; selecting the mode here
        // already triggers one ComputeGenerationVars pass with no aircraft or airport.
        ComputeAircraftAndAirportDetectionOptions();
        // Built after the mode so that earlier pass finds JobTypes null and skips enabling; every
        // job type starts with IsEnabled false until a full context exists.
        ComputeJobTypes();

        // Defaults the free-flight destination to the home airport; SelectedJobType is still null,
        // so the handler does not generate anything yet.
        DestinationAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);

    }
    protected override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(SelectedAircraftAndAirportDetectionMode))
        {
            // In detect mode the selection mirrors the simulator airport and the picker is
            // disabled; switching to mode 1 leaves the current SelectedAirport in place as a
            // starting value.
            if ((int)SelectedAircraftAndAirportDetectionMode.Value == 0)
            {
                SelectedAirport = InSimAirport;
                EnableAirportSelection = false;
            }
            else
            {
                EnableAirportSelection = true;
            }
        }
        else if (propertyName == nameof(InSimAirport))
        {
            if ((int)SelectedAircraftAndAirportDetectionMode.Value == 0)
            {
                // Compares by Id, with null on either side allowed, so an update that resolves to
                // the same airport does not reassign SelectedAirport.
                if (InSimAirport?.Id != SelectedAirport?.Id)
                {
                    SelectedAirport = InSimAirport;
                }
            }
        }
        else if (propertyName == nameof(MinAirportSize))
        {
            LocalConf.Current.FreelanceMinAirportSize = MinAirportSize;
        }
        else if (propertyName == nameof(DestinationAirport))
        {
            // A new destination regenerates at once, but only when free flight is the active job
            // type; other types ignore the destination.
            if (SelectedJobType != null && DestinationAirport != null)
            {
                if(SelectedJobType.JobTypeEnum == JobTypeEnum.FreeFlight)
                {
                    CMDGenerateJobs(SelectedJobType);
                }
            }
        }

        // Any input to the generation context triggers a recompute; ComputeGenerationVars may
        // itself set MinAirportSize, which re-enters this method once more before settling.
        if (propertyName == nameof(InSimAircraftType)
            || propertyName == nameof(InSimAirport)
            || propertyName == nameof(SelectedAircraftType)
            || propertyName == nameof(SelectedAirport)
            || propertyName == nameof(SelectedAircraftAndAirportDetectionMode)
            || propertyName == nameof(MinAirportSize))
        {
            ComputeGenerationVars();
        }
    }

    public override void Init()
    {
        base.Init();

        // Fetched from the server on every Init, not in the constructor, so the list reflects the
        // company's latest usage when the page is shown.
        ComputeAircraftTypeOptions();

        if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
        {
            SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();

            // Removing the handlers before adding them keeps exactly one subscription per handler
            // even when Init runs again on the same instance.
            GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
            GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
            GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;

            GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
            GlobalData.Instance.SimLinkManager.SimConnector.SimConnected += SimConnector_SimConnected;
            GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
        }
    }

    public override void OnDisappear()
    {
        base.OnDisappear();

        if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
        {
            // Detaching here stops simulator updates from changing this view model while the page
            // is not displayed.
            GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
            GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
            GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
        }
    }


    private void ComputeAircraftTypeOptions()
    {
        // Synchronous SOAP call; each option's Value holds the AircraftType itself, which
        // ComputeGenerationVars later reads back with a type test.
        var res = SoapClient.GetLastUsedAircraftTypes(AccessParams, CurrentCompany.Id);
        List<ComboOption> options = res.Content.Select(a => new ComboOption()
        {
            Name = a.DisplayName,
            Value = a
        }).ToList();

        // Done on the UI thread because the collection is bound; selecting the first entry (null
        // if the server returned none) triggers ComputeGenerationVars.
        ViewModelBase.InvokeOnUIThread(() =>
        {
            AircraftTypeOptions.AddRange(options);
            SelectedAircraftType = AircraftTypeOptions.FirstOrDefault();
        });
    }

    private void ComputeAircraftAndAirportDetectionOptions()
    {
        AircraftAndAirportDetectionOptions = new List<ComboOption>()
        {
            new ComboOption(){Name = "Detect from simulator", Value = 0},
            new ComboOption(){Name = "Select from a recent flight", Value = 1}
        };

        // Detect-from-simulator is the default because it is the first entry.
        SelectedAircraftAndAirportDetectionMode = AircraftAndAirportDetectionOptions.First();
    }

    private void ComputeJobTypes()
    {
        var homeAirport = GlobalData.Instance.People.HomeAirportId;
        var baseAirport = LocalAirportsCache.Instance.GetAirport(homeAirport);

        // Each job type's ComputeEnabledFunc decides availability for the current aircraft and
        // airport. For example, a 19-seat aircraft disables Rescue (at most 18 seats) but keeps
        // Sightseeing and Medical, the latter only if emptyWeight is under 50000. Return to base
        // uses the home airport captured here, so it stays disabled when no home airport is known
        // or when the departure is already the base.
        JobTypes = new List<VMJobType>()
        {
            new VMJobType()
            {
                Name = "Cargo & PAX Charter",
                Color = "#ecbe2b",
                Description = "Transport goods and passengers safely and efficiently across various distances.",
                ImageSource = "/Views/Freelance/Charter/Images/charter.png",
                JobTypeEnum = JobTypeEnum.CargoPAX,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (AircraftType t, Airport a) => true
            },
            new VMJobType()
            {
                Name = "Rescue",
                Color = "#ffffff",
                Description = "Locate and evacuate injured individuals in critical rescue operations.",
                ImageSource = "/Views/Freelance/Charter/Images/rescue.png",
                JobTypeEnum = JobTypeEnum.Rescue,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (AircraftType t, Airport a) => t.seats <= 18
            },
            new VMJobType()
            {
                Name = "Sightseeing",
                Color = "#bbc828",
                Description = "Take tourists on scenic flights to key Points of Interest.",
                ImageSource = "/Views/Freelance/Charter/Images/sightseeing.png",
                JobTypeEnum = JobTypeEnum.Sightseeing,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (AircraftType t, Airport a) => t.seats <= 24
            },
            new VMJobType()
            {
                Name = "Medical",
                Color = "#8bda92",
                Description = "Transport medical staff and fragile supplies.",
                ImageSource = "/Views/Freelance/Charter/Images/medical.png",
                JobTypeEnum = JobTypeEnum.Medical,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (AircraftType t, Airport a) => t.seats <= 21 && t.emptyWeight < 50000
            },
            new VMJobType()
            {
                Name = "Free Flight",
                Color = "#75A9FD",
                Description = "Start a free flight, ideal for MSFS missions tracking.",
                ImageSource = "/Views/Freelance/Charter/Images/free_flight.png",
                JobTypeEnum = JobTypeEnum.FreeFlight,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (AircraftType t, Airport a) => true,
                CanSelectDestination = true,
                ShowMSFS2024Bandeau = true
            },
            new VMJobType()
            {
                Name = "Return to base",
                Color = "#65d3da",
                Description = $"Get a job from your current location to your base ({baseAirport?.ICAO}).",
                ImageSource = "/Views/Freelance/Charter/Images/return_to_base.png",
                JobTypeEnum = JobTypeEnum.ReturnToBase,
                StartJobAction = t => CMDGenerateJobs(t),
                ComputeEnabledFunc = (t, a) => baseAirport != null && a?.Id != baseAirport.Id
            }
        };
    }

    /// <summary>
    /// Returns false when the active mode lacks an aircraft or an airport, but still stores those
    /// nulls, so job types get disabled. Example: UseSmallAirports false and MinAirportSize 1 gives
    /// floor 2, so MinAirportSize becomes 2. Only when the aircraft Id, airport Id or size differs
    /// from the previous values are enablement recomputed and the shown missions cleared, so the
    /// list never outlives its context.
    /// </summary>
    private bool ComputeGenerationVars()
    {
        bool bool_report = true;

        var old_ac = _generationAircraftType;
        var old_ap = _generationAirport;
        int old_size = _generationMinAirportSize;

        if ((int)SelectedAircraftAndAirportDetectionMode.Value == 0)
        {
            if (InSimAircraftType == null || InSimAirport == null)
            {
                bool_report = false;
            }

            _generationAircraftType = InSimAircraftType;
            _generationAirport = InSimAirport;
        }
        else
        {
            if (SelectedAircraftType?.Value == null || SelectedAirport == null)
            {
                bool_report = false;
            }

            // The type test yields null when the option's Value is not an AircraftType.
            _generationAircraftType = SelectedAircraftType?.Value as AircraftType;
            _generationAirport = SelectedAirport;
        }



        MinMinAirportSize = CurrentCompany.UseSmallAirports ? 0 : 2;
        if (MinAirportSize < MinMinAirportSize)
        {
            MinAirportSize = MinMinAirportSize;
        }

        _generationMinAirportSize = MinAirportSize;

        if (_generationAircraftType?.Id != old_ac?.Id
            || _generationAirport?.Id != old_ap?.Id
            || _generationMinAirportSize != old_size)
        {
            ComputeJobTypeEnabled();
            ClearMissions();
        }

        return bool_report;
    }

    private void ClearMissions()
    {
        // Marshalled to the UI thread because this can be reached from simulator event threads.
        ViewModelBase.InvokeOnUIThread(() =>
        {
            VMMissions2.DisplayMissions(new List<MissionVM2>());
        });
    }

    private void ComputeJobTypeEnabled()
    {
        if (JobTypes == null)
            return;

        // The predicates are called only when both values are non-null, so lambdas such as t.seats
        // need no null checks.
        bool can_create_job = _generationAircraftType != null && _generationAirport != null;
        foreach (var j in JobTypes)
        {
            j.IsEnabled = can_create_job && j.ComputeEnabledFunc(_generationAircraftType, _generationAirport);
        }
    }

    /// <summary>
    /// The generated board for the currently selected airport + aircraft. Cached so that
    /// switching between job types simply filters a stable board (no reshuffling), and only
    /// regenerated when the context actually changes.
    /// </summary>
    List<FreelanceGeneratedMission> _board;
    /// <summary>
    /// Key of the cached board, "airportId|aircraftTypeId|minSize|seed"; any differing part,
    /// including a new seed from the server, forces GenerateBoard to run again.
    /// </summary>
    string _boardKey;

    /// <summary>
    /// Combo entry whose Value is an arbitrary payload (an int mode or an AircraftType); only
    /// Description raises change notifications.
    /// </summary>
    public class ComboOption : BaseViewModel
    {
        public string Name { get; set; }
        public object Value { get; set; }

        private string _description;

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
    }

    public class VMJobType : BaseViewModel
    {
        public VMJobType()
        {
            // The command passes this instance to StartJobAction, so a bound button hands its own
            // job type to CMDGenerateJobs.
            StartJobCommand = new BaseCommand(() =>
            {
                StartJobAction?.Invoke(this);
            });
        }

        /// <summary>
        /// Written by ComputeJobTypeEnabled whenever the generation context changes.
        /// </summary>
        private bool _isEnabled;
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public string Name { get; set; }  // Title/Name of the Job Type
        public string ImageSource { get; set; }  // Image path for the job type
        public string Color { get; set; }  // Background color for the image or UI
        public string Description { get; set; }  // Detailed description of the job
        public JobTypeEnum JobTypeEnum { get; set; }  // Enum representing job categories

        /// <summary>
        /// Copied to the page's CanSelectDestination when this job type is started; set only on
        /// free flight.
        /// </summary>
        public bool CanSelectDestination { get; set; }
        public bool ShowMSFS2024Bandeau { get; set; }
        public Action<VMJobType> StartJobAction { get; set; }
        public Func<AircraftType, Airport, bool> ComputeEnabledFunc { get; set; }

        public BaseCommand StartJobCommand { get; set; }
    }



    /// <summary>
    /// Recomputes the context first and does nothing if aircraft or airport is missing.
    /// SelectedJobType is set before the background work so later destination changes can
    /// regenerate free flights. Generation and display run inside Async.Run with a wait message,
    /// and any exception is logged and shown in a message box.
    /// </summary>
    private void CMDGenerateJobs(VMJobType t)
    {
        if (!this.ComputeGenerationVars())
        {
            return;
        }
        this.SelectedJobType = t;
        this.CanSelectDestination = t.CanSelectDestination;

        Async.Run((() =>
        {
			try
			{
				#region GENERATE MISSIONS
			// Seed comes from the server for the departure airport; while it stays the same, the
			// board key matches and the cached board is reused.
			int seed = SoapClient.GetAirportSeedForMissions(
				AccessParams, 
				CurrentCompany.Id,
				new MissionRequestParameters() { AirportId = this._generationAirport.Id }).Content.RandomSeed;

			FreelanceGenerationContext context = FreelanceGenerationSources.BuildContext(this._generationAirport);
            // Falls back to building the airport from the Airport entity when the context's index
            // does not contain it.
            FreelanceAirport origin = context.Airports.GetById(this._generationAirport.Id) ?? FreelanceAirportIndex.FromAirport(this._generationAirport);

            List<FreelanceGeneratedMission> generated;
            List<MissionVM2> substitutes;

            if (t.JobTypeEnum == JobTypeEnum.FreeFlight)
            {
                // Free flight: the user picks the destination.
                this.ShowSingleMission = true;                this.VMFreelanceDashboardPanelCharter.Title = "FREE FLIGHT";
                // A missing destination ends silently; the single-mission panel stays shown with
                // the free-flight title.
                if (this.DestinationAirport == null)
                {
                    return;
                }
                // Departure equal to destination is refused with a message and the single-mission
                // panel is hidden.
                if (this.DestinationAirport.Id == this._generationAirport.Id)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "The destination must be different from the departure airport.");
                    });
                    this.ShowSingleMission = false;
                    return;
                }

                FreelanceAirport destination = context.Airports.GetById(this.DestinationAirport.Id) ?? FreelanceAirportIndex.FromAirport(this.DestinationAirport);
                generated = new FreelanceGenerator(context, seed).GenerateFreeFlight(origin, this._generationAircraftType, destination);
            }
            else
            {
                // Generate the whole board once per context (cached),
                // then each job type shows its filtered share.
                string boardKey = $"{this._generationAirport.Id}|{this._generationAircraftType.Id}|{this._generationMinAirportSize}|{seed}";
                // Generated once per context so that switching between job types filters the same
                // board; the home airport is passed as null when the user has none.
                if (this._board == null || this._boardKey != boardKey)
                {
                    var homeAirportId = GlobalData.Instance.People.HomeAirportId;
                    FreelanceAirport home = homeAirportId.HasValue ? context.Airports.GetById(homeAirportId.Value) : null;
                    this._board = new FreelanceGenerator(context, seed).GenerateBoard(origin, this._generationAircraftType, this._generationMinAirportSize, home);
                    this._boardKey = boardKey;
                }

                string category = CategoryOf(t.JobTypeEnum);
                // Keeps only this job type's share of the board; the result may be empty.
                generated = this._board.Where(g => g.Category == category).ToList();

                // Return-to-base displays its first job in the panel, like free flight.
                this.ShowSingleMission = t.JobTypeEnum == JobTypeEnum.ReturnToBase;
                if (this.ShowSingleMission)
                {
                    this.VMFreelanceDashboardPanelCharter.Title = "RETURN TO BASE";
                }
            }

            // Missions are first passed through HideMissionsOutsideSimulator, then null entries
            // are dropped before wrapping each in a MissionVM2 bound to VMMissions2.
            var toDisplay = FreelanceGenerationSources.HideMissionsOutsideSimulator(generated.Select(g => g.Mission).ToList());

            substitutes = toDisplay.Where(m => m != null)
                                   .Select(m => new MissionVM2(this.VMMissions2, m, false, true, this._generationAircraftType))
                                   .ToList();
            #endregion


            this.VMMissions2.DisplayMissions(substitutes);
			if(this.ShowSingleMission)
			{
				// The panel shows the first mission; if there is none, a message is shown and the
				// panel hidden.
				SingleMission = substitutes.FirstOrDefault();
				if (SingleMission == null)
				{
					ViewModelBase.InvokeOnUIThread(() =>
					{
						MessageBox.Show(Application.Current.MainWindow, "Cannot generate a job with the specified parameters.");
					});
					ShowSingleMission = false;
                    return;
				}
                // Attaches an aircraft of the generation type so the dashboard panel can show it
                // for the loaded mission.
                SingleMission.AircraftFreelance = new Aircraft() { AircraftType = _generationAircraftType };
                VMFreelanceDashboardPanelCharter.Load(SingleMission);
			}			}
			catch(Exception ex)
			{
                ViewModelBase.InvokeOnUIThread(() =>
				{
					App.LogException(ex);
					MessageBox.Show(Application.Current.MainWindow, ex.Message);
				});
			}

        }), "Gathering data, please wait...");
    }


	/// <summary>
	/// Set while a background resolution of the aircraft type runs; updates arriving meanwhile are
	/// ignored entirely, including the airport refresh.
	/// </summary>
	bool _isLoadingAircraftType = false;
    /// <summary>
    /// Status that last started a resolution; only its AircraftName is compared.
    /// </summary>
    BrariTec.Api.SimAircraftStatus _lastSimAircraftStatus;
    private void SimConnector_AircraftUpdated(object sender, BrariTec.Api.SimAircraftStatus e)
	{
		if (_isLoadingAircraftType)
		{
			return;
		}

        // A null status or a position within 0.1 degrees of latitude and longitude zero (e.g.
        // 0.05, -0.02) is treated as no position and clears both detected values.
        if (e == null || (Math.Abs(e.Latitude) < 0.1 && Math.Abs(e.Longitude) < 0.1))
		{
			this.InSimAirport = null;
			this.InSimAircraftType = null;
			return;
		}


        // True only when a type is already known and its class short name is not "HELO"; an
        // unknown type gives false.
        bool should_be_an_airplane = InSimAircraftType != null && InSimAircraftType.AircraftClass?.ShortName != "HELO"; 
		this.InSimAirport = LocalAirportsCache.Instance.NearestAirport(e.Latitude, e.Longitude, true, 0d, null, should_be_an_airplane);
		// The airport is refreshed on every update, but the aircraft type is resolved again only
		// when the type is unknown or the aircraft name changed.
		if (InSimAircraftType != null && _lastSimAircraftStatus != null)
		{
			if (e?.AircraftName == _lastSimAircraftStatus.AircraftName)
			{
				// return if there aren't enough changes
				return;
			}
		}
		_lastSimAircraftStatus = e;

        //just to protect multi thread access, we apply a lock on the treatment, then release it later
        _isLoadingAircraftType = true;

        var ex = new ThreadCatch(delegate
		{
			bool resolved = false;
			try
			{
				// Each early return leaves resolved false, so the finally block clears the
				// detected type.
				var aircraftAddon = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
				if (aircraftAddon == null)
				{
					return;
				}
				var findedAircraftAddon = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraftAddon, new Guid?(GlobalData.Instance.People.UserID.Value)).Content;
				if (findedAircraftAddon == null)
				{
					return;
				}
				var lastAircraftStatus = GlobalData.Instance.SimLinkManager.SimConnector.GetLastAircraftStatus();
				if (lastAircraftStatus == null)
				{
					return;
				}
				this.InSimAircraftType = findedAircraftAddon.AircraftType;
				resolved = true;
			}
			finally
			{
				// An unresolved aircraft clears the detected type so a later update tries again.
				if (!resolved)
				{
					this.InSimAircraftType = null;
				}
				// Reset in finally so a failed or throwing resolution does not block later
				// updates.
				_isLoadingAircraftType = false;
			}
		});

		ex.Start();

	}

	/// <summary>
	/// Clearing both detected values re-runs ComputeGenerationVars through the property handlers,
	/// disabling all job types in detect mode.
	/// </summary>
	private void SimConnector_SimDisonnected(object sender, EventArgs e)
	{
		SimConnected = false;
		this.InSimAirport = null;
		this.InSimAircraftType = null;
	}

	private void SimConnector_SimConnected(object sender, EventArgs e)
	{
		// Asks the connector instead of assuming true, since the event alone sets the flag from
		// the connector's current state.
		this.SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
	}
}
