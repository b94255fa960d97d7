/*
 * Wraps one scheduled flight of a regular route for display and actions. The constructor stores
 * the route and flight, wires the four commands and derives one-time flags from the flight status
 * and the parent's current-week range. It then runs ComputeFlightButton, ComputeStatus and
 * ComputeOverride to fill the bound properties. CMDOverrideSettings reruns the override and button
 * computations after a confirmed dialog, which is why their outputs raise change notifications.
 * CMDFly starts or resumes the flight through the server call and the navigation helpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client;

public class VMRegularRouteFlight : BaseViewModel
{
    public VMRegularRouteFlight(VMRegularRoute parent, RegularRoute route, RegularRouteFlight flight)
    {
        Route = route;
        Flight = flight;
        FlyCommand = new BaseCommand(CMDFly);
        ShowFlightCommand = new BaseCommand(CMDShowFlight);
        ShowLogsCommand = new BaseCommand(CMDShowLogs);
        OverrideSettingsCommand = new BaseCommand(CMDOverrideSettings);

        // Settings can be overridden only while the flight is Pending or in Error.
        CanOverrideSettings = Flight.Status == RegularRouteFlightStatus.Pending || Flight.Status == RegularRouteFlightStatus.Error;
        // The history link needs a Completed flight whose completion flight exists and was not
        // flown by AI.
        CanShowFlight = Flight.Status == RegularRouteFlightStatus.Completed && Flight.CompletionFlight != null && Flight.CompletionFlight.IsAI == false;
        Comment = flight.Comment;
        // This is an inclusive date-range test of the departure date against the week of parent's
        // Parent, and it excludes NextWeek flights. Without that Parent the flag stays false, so
        // VMRegularRouteDayForecast never picks this flight for a day.
        if (parent.Parent != null)
            IsInCurrentWeekSchedule = Flight.Status != RegularRouteFlightStatus.NextWeek && parent.Parent.CurrentWeekScheduleStartDate <= Flight.DepartureDate && Flight.DepartureDate <= parent.Parent.CurrentWeekScheduleEndDate;
        // These calls read Route and Flight, so they must follow the assignments above.
        ComputeFlightButton();
        ComputeStatus();
        ComputeOverride();
    }

    /// <summary>
    /// Properties from here through Flight raise OnPropertyChanged because CMDOverrideSettings
    /// recomputes them after construction and the view has to refresh.
    /// </summary>
    private bool _hasOverride;
    public bool HasOverride
    {
        get { return _hasOverride; }
        set { _hasOverride = value; OnPropertyChanged(nameof(HasOverride)); }
    }

    private string _overrideSettingsBackground;
    public string OverrideSettingsBackground
    {
        get { return _overrideSettingsBackground; }
        set { _overrideSettingsBackground = value; OnPropertyChanged(nameof(OverrideSettingsBackground)); }
    }

    private string _overrideDisplay;
    public string OverrideDisplay
    {
        get { return _overrideDisplay; }
        set { _overrideDisplay = value; OnPropertyChanged(nameof(OverrideDisplay)); }
    }

    private bool _showFlyButton;
    public bool ShowFlyButton
    {
        get { return _showFlyButton; }
        set { _showFlyButton = value; OnPropertyChanged(nameof(ShowFlyButton)); }
    }

    private bool _isFlyButtonEnabled;
    public bool IsFlyButtonEnabled
    {
        get { return _isFlyButtonEnabled; }
        set { _isFlyButtonEnabled = value; OnPropertyChanged(nameof(IsFlyButtonEnabled)); }
    }

    private string _flyButtonTooltip;
    public string FlyButtonTooltip
    {
        get { return _flyButtonTooltip; }
        set { _flyButtonTooltip = value; OnPropertyChanged(nameof(FlyButtonTooltip)); }
    }

    private string _flyButtonColor;
    public string FlyButtonColor
    {
        get { return _flyButtonColor; }
        set { _flyButtonColor = value; OnPropertyChanged(nameof(FlyButtonColor)); }
    }

    private double _flyButtonOpacity;
    public double FlyButtonOpacity
    {
        get { return _flyButtonOpacity; }
        set { _flyButtonOpacity = value; OnPropertyChanged(nameof(FlyButtonOpacity)); }
    }

    private bool _showAIDisplay;
    public bool ShowAIDisplay
    {
        get { return _showAIDisplay; }
        set { _showAIDisplay = value; OnPropertyChanged(nameof(ShowAIDisplay)); }
    }

    private RegularRouteFlight _flight;
    public RegularRouteFlight Flight
    {
        get { return _flight; }
        set { _flight = value; OnPropertyChanged(nameof(Flight)); }
    }

    /// <summary>
    /// These auto-properties raise no notification; they are set once in the constructor, and later
    /// changes would not reach the view.
    /// </summary>
    public bool CanOverrideSettings { get; set; }
    public RegularRoute Route { get; set; }
    public bool CanShowFlight { get; set; }
    public string StatusIcon { get; set; }
    public string Comment { get; set; }
    public string BackgroundColor { get; set; }
    public bool IsInCurrentWeekSchedule { get; set; }

    public BaseCommand FlyCommand { get; set; }
    public BaseCommand ShowFlightCommand { get; set; }
    public BaseCommand ShowLogsCommand { get; set; }
    public BaseCommand OverrideSettingsCommand { get; set; }

    /// <summary>
    /// Derives the fly button's visibility, enabled state, color, tooltip and opacity. It checks,
    /// in order of precedence, the effective fly-in-sim setting, then the company type and route
    /// aircraft, then the flight status.
    /// </summary>
    private void ComputeFlightButton()
    {
        RegularRoute route = this.Route;
        RegularRouteFlight flight = this.Flight;
        bool flyInSim = route.FlyInSim;
        // A per-flight OverrideFlyInSim wins over the route setting, whether it is true or false.
        if (flight.OverrideFlyInSim != null)
            flyInSim = flight.OverrideFlyInSim.Value;
        if (flyInSim == false)
        {
            //=================================================================
            // Not to be flown with pilot
            //=================================================================
            this.ShowFlyButton = false;
            this.IsFlyButtonEnabled = false;
            this.FlyButtonColor = "Transparent";
            // ShowAIDisplay is assigned only in this branch; the other branches leave it
            // unchanged.
            this.ShowAIDisplay = true;
        }
        else if (CurrentCompany.IsVA || route.AircraftId == null)
        {
            //=================================================================
            // No aircraft to be flown
            //=================================================================
            this.ShowFlyButton = false;
            this.IsFlyButtonEnabled = false;
        }
        else
        {
            // Green is shared by the pending, error, next-week and completed states; in-progress
            // flights use orange.
            string enabledColor = "Green";
            switch (flight.Status)
            {
                case RegularRouteFlightStatus.Pending:
                    // Looks up the live aircraft by id. When nothing is found, the check below is
                    // skipped and the button is enabled as if the aircraft stood at the departure
                    // airport.
                    var aircraft = GlobalData.Instance.FindGlobalAircraft(route.AircraftId.Value)?.Aircraft;
                    if (aircraft != null && aircraft.CurrentAirportId != route.DepartureAirportId)
                    {
                        string tooltip = null;
                        // A null CurrentAirportId gets its own message because there is no airport
                        // to name.
                        if (aircraft.CurrentAirportId == null)
                        {
                            tooltip = @$"Aircraft {aircraft.AircraftType.DisplayName} {aircraft.Identifier} is not available. It needs to be at the route departure location. ({route.DepartureAirport.ICAO})";
                        }
                        else
                        {
                            var currentAircraftLocation = LocalAirportsCache.Instance.GetAirport(aircraft.CurrentAirportId.Value);
                            tooltip = $"Aircraft {aircraft.AircraftType.DisplayName} {aircraft.Identifier} is at {currentAircraftLocation.ICAO}. It needs to be at the route departure location. ({route.DepartureAirport.ICAO})";
                        }
                        // The button is shown but disabled, so the tooltip can explain why the
                        // flight cannot start yet.
                        this.ShowFlyButton = true;
                        this.IsFlyButtonEnabled = false;
                        this.FlyButtonColor = enabledColor;
                        this.FlyButtonTooltip = tooltip;
                        break;
                    }
                    this.ShowFlyButton = true;
                    this.IsFlyButtonEnabled = true;
                    this.FlyButtonColor = enabledColor;
                    this.FlyButtonTooltip = "You can start the flight now. It can be started any time before next monday.";
                    break;
                case RegularRouteFlightStatus.Error:
                    this.ShowFlyButton = true;
                    this.IsFlyButtonEnabled = false;
                    this.FlyButtonColor = enabledColor;
                    // The flight comment becomes the tooltip, and an empty string replaces a null
                    // comment.
                    this.FlyButtonTooltip = flight.Comment ?? "";
                    break;
                case RegularRouteFlightStatus.InProgress:
                    if (route.Aircraft.AircraftStatus == AircraftStatus.Warp)
                    {
                        // Warp ends at LastStatusChange plus the status duration: a change at
                        // 10:00 with 90 minutes gives 11:30 in the tooltip.
                        var endOfWarp = route.Aircraft.LastStatusChange.AddMinutes(route.Aircraft.CurrentStatusDurationInMinutes);
                        this.ShowFlyButton = true;
                        this.IsFlyButtonEnabled = false;
                        this.FlyButtonColor = "Orange";
                        this.FlyButtonTooltip = $"Aircraft is currently in warp mode, the flight will be registered at {endOfWarp:MM/dd/yyyy HH:mm}.";
                        break;
                    }
                    this.ShowFlyButton = true;
                    this.IsFlyButtonEnabled = true;
                    this.FlyButtonColor = "Orange";
                    this.FlyButtonTooltip = "Resume flight";
                    break;
                // NextWeek and Completed hide the button; the color is set only so that it holds a
                // value.
                case RegularRouteFlightStatus.NextWeek:
                    this.FlyButtonColor = enabledColor;
                    this.ShowFlyButton = false;
                    this.IsFlyButtonEnabled = false;
                    break;
                case RegularRouteFlightStatus.Completed:
                    this.FlyButtonColor = enabledColor;
                    this.ShowFlyButton = false;
                    this.IsFlyButtonEnabled = false;
                    break;
            }
        }

        // This runs after every branch, so an enabled button gets opacity 1 and any other gets
        // 0.5.
        this.FlyButtonOpacity = this.IsFlyButtonEnabled ? 1 : 0.5;
    }

    /// <summary>
    /// Decides whether the flight differs from the route defaults and builds the override button's
    /// text and background.
    /// </summary>
    private void ComputeOverride()
    {
        // An OverrideFlyInSim equal to the route's FlyInSim does not count as an override, and an
        // empty crew list counts as no crew override.
        this.HasOverride = Flight.OverrideAircraftId != null || (Flight.OverrideFlyInSim != null && Flight.OverrideFlyInSim != Route.FlyInSim) ||
            (Flight.OverrideCrewMembers != null && Flight.OverrideCrewMembers.Count > 0);

        if (this.HasOverride)
        {
            this.OverrideSettingsBackground = "Orange";
            this.OverrideDisplay = string.Empty;

            // When a role has several members, only the first pilot and the first copilot are
            // shown, while all attendants are listed.
            var pilot = Flight.OverrideCrewMembers?.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
            var copilot = Flight.OverrideCrewMembers?.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
            var attendants = Flight.OverrideCrewMembers?.Where(c => c.Role == FlightCrewRole.FlightAttendant).ToList();

            var r = new List<string>() { "Override:" };
            // The aircraft line reads the OverrideAircraft object rather than the id;
            // CMDOverrideSettings resolves that object before calling this method.
            if (Flight.OverrideAircraft != null)
            {
                string aircraft = $"Aircraft: {Flight.OverrideAircraft.Identifier} - {Flight.OverrideAircraft.AircraftType.DisplayName}";
                r.Add(aircraft);
            }
            if (pilot != null)
            {
                string pass = $"Pilot: {pilot.People.Pseudo}";
                r.Add(pass);
            }
            if (copilot != null)
            {
                string copilotString = $"Copilot: {copilot.People.Pseudo}";
                r.Add(copilotString);
            }
            if (attendants != null && attendants.Count > 0)
            {
                string att = $"Attendants: {string.Join(", ", (from a in attendants select a.People.Pseudo))}";
                r.Add(att);
            }

            // Joins the lines with carriage returns, so the display reads Override:, then Pilot:
            // X, then Attendants: A, B, each on its own line.
            this.OverrideDisplay = string.Join("\r", r);
        }
        else
        {
            this.OverrideSettingsBackground = ConstPalette.ButtonBackgroundColor.ToString();
            this.OverrideDisplay = "Override aircraft or crew assignation";
        }
    }

    /// <summary>
    /// Maps the status to a background color and to an icon path built from the status name.
    /// Completed flights flagged late use the _late icon. It is called only from the constructor,
    /// which suits the non-notifying properties it sets.
    /// </summary>
    private void ComputeStatus()
    {
        switch (Flight.Status)
        {
            case RegularRouteFlightStatus.Pending:
                this.BackgroundColor = "#85E3FF";
                this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}.png";
                break;
            case RegularRouteFlightStatus.InProgress:
                this.BackgroundColor = "#A79AFF";
                this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}.png";
                break;
            case RegularRouteFlightStatus.Error:
                this.BackgroundColor = "#FFABAB";
                this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}.png";
                break;
            case RegularRouteFlightStatus.NextWeek:
                this.BackgroundColor = "#FFF5BA";
                this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}.png";
                break;
            case RegularRouteFlightStatus.Completed:
                this.BackgroundColor = "#BFFCC6";
                if (Flight.IsLate == true)
                {
                    this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}_late.png";
                }
                else
                {
                    this.StatusIcon = $"/Views/Routes/Images/Status/{Flight.Status}.png";
                }
                break;
        }
    }

    /// <summary>
    /// Opens the flight history for the completion flight and does nothing when no completion
    /// flight id is set.
    /// </summary>
    private void CMDShowFlight()
    {
        if (Flight.CompletionFlightId == null)
            return;

        Navigation.NavigateToFlightHistory(Flight.CompletionFlightId.Value);
    }

    private void CMDShowLogs()
    {
        // Shows the departure date and the flight comment on the UI thread, with the main window
        // as owner.
        ViewModelBase.InvokeOnUIThread(delegate
        {
            MessageBox.Show(Application.Current.MainWindow, $"{this.Flight.DepartureDate:dddd MM dd}\r\n\r\n{this.Flight.Comment}");
        });
    }

    private void CMDOverrideSettings()
    {
        // Only a true dialog result triggers the refresh; false or null leaves every value as it
        // was.
        bool? result = Navigation.NavigateToOverrideRouteFlightSettingsWindow(this);

        if (result == true)
        {
            if (Flight.OverrideAircraftId != null)
            {
                // Resolves the aircraft object from its id first, because ComputeOverride reads
                // OverrideAircraft for its display; a failed lookup leaves it null.
                this.Flight.OverrideAircraft = GlobalData.Instance.FindGlobalAircraft(Flight.OverrideAircraftId.Value)?.Aircraft;
            }
            // Both the override display and the fly button are recomputed, since an aircraft or
            // fly-in-sim override can change the button; the status is not recomputed.
            ComputeOverride();
            ComputeFlightButton();
        }
    }

    private void CMDFly()
    {
        // Blocks the command whenever the computed button state is disabled.
        if (!IsFlyButtonEnabled)
            return;

        // The crew passed to navigation is copied from the route's crew members, as role and
        // people id, not from the flight's override crew.
        var crew = new List<FlightCrew>();
        foreach (var crewMember in Route.CrewMembers)
        {
            crew.Add(new FlightCrew() { Role = crewMember.Role, PeopleId = crewMember.PeopleId });
        }

        // Only Pending and InProgress act: Pending starts the flight on the server, and InProgress
        // resumes it. Other statuses do nothing.
        if (this.Flight.Status == RegularRouteFlightStatus.Pending)
        {
            if (this.Route.AircraftId == null)
                return;

            // The server call runs off the UI thread with a wait text. Its result is handled back
            // on the UI thread because it navigates or shows a message box.
            Async.Run(delegate
            {
                //=================================================================
                // Start of the flight
                //=================================================================
                var soapResult = SoapClient.StartRegularRouteFlight(AccessParams, CurrentCompany.Id, Flight.Id);

                // ====================================================================
                // Result
                // ====================================================================
                ViewModelBase.InvokeOnUIThread(delegate
                {
                    if (soapResult.IsOk)
                    {
                        var mission = soapResult.Content;
                        // Cargos and charters from the returned mission preload the prepare
                        // screen; without mission content the screen opens with none.
                        if (mission != null)
                        {
                            Navigation.NavigateToAircraftPrepare(Route.AircraftId.Value, false, mission.Cargos, mission.Charters, crew, null, false);
                        }
                        else
                        {
                            Navigation.NavigateToAircraftPrepare(Route.AircraftId.Value, false, null, null, crew, null, false);
                        }
                    }
                    else
                    {
                        // When the start fails, the server message is shown and no navigation
                        // happens.
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }
        else if (this.Flight.Status == RegularRouteFlightStatus.InProgress)
        {
            if (this.Route.AircraftId != null)
            {
                // A flight already in the air resumes in tracking. Otherwise, including when the
                // lookup finds no aircraft, the prepare screen opens again with the route crew.
                if (GlobalData.Instance.FindGlobalAircraft(Route.AircraftId.Value)?.Aircraft.AircraftStatus == AircraftStatus.InFlight)
                {
                    Navigation.NavigateToFlightTracking(Route.AircraftId.Value, true);
                }
                else
                {
                    Navigation.NavigateToAircraftPrepare(Route.AircraftId.Value, false, null, null, crew, null, false);
                }
            }
            else
            {
                return;
            }
        }
    }
}
