/*
 * Loads fuel-flow statistics for one aircraft type from the SOAP service and exposes them as
 * bindable values and two chart series. The constructor stores the type, creates empty point
 * collections and a command that opens the flight list filtered to this type. Init fetches the
 * stats, sets the average, flight count and banner, and then, only if per-level data exists, sets
 * the X-axis bounds and rebuilds both series on the UI thread. Points holds measured fuel flow per
 * flight level, and CurrentValue holds a flat reference line at the configured cruise fuel flow.
 */
namespace BrariTec.Client;

using BrariTec.Api;
using System.Linq;
using Telerik.Windows.Controls;

public class VMAircraftStats : BaseViewModel
{
    private AircraftType _aircraftType;
    private double _averageFF;
    private double _minimumX;
    private double _maximumX;
    private int _flightNumbers;
    private string _bannerDisplay;

    public ObservableRangeCollection<ChartXYDoublePoint> Points { get; set; }
    public ObservableRangeCollection<ChartXYDoublePoint> CurrentValue { get; set; }
    public AircraftType AircraftType
    {
        get => _aircraftType;
        set
        {
            _aircraftType = value;
            OnPropertyChanged(nameof(AircraftType));
        }
    }
    public double AverageFF
    {
        get => _averageFF;
        set
        {
            _averageFF = value;
            OnPropertyChanged(nameof(AverageFF));
        }
    }
    public double MinimumX
    {
        get => _minimumX;
        set
        {
            _minimumX = value;
            OnPropertyChanged(nameof(MinimumX));
        }
    }
    public double MaximumX
    {
        get => _maximumX;
        set
        {
            _maximumX = value;
            OnPropertyChanged(nameof(MaximumX));
        }
    }

    public int FlightNumbers
    {
        get => _flightNumbers;
        set
        {
            _flightNumbers = value;
            OnPropertyChanged(nameof(FlightNumbers));
        }
    }

    public string BannerDisplay
    {
        get => _bannerDisplay;
        set
        {
            _bannerDisplay = value;
            OnPropertyChanged(nameof(BannerDisplay));
        }
    }

    public BaseCommand DisplayFlightsCommand { get; set; }
    public VMAircraftStats(AircraftType aircraftType)
    {
        AircraftType = aircraftType;
        Points = new ObservableRangeCollection<ChartXYDoublePoint>();
        CurrentValue = new ObservableRangeCollection<ChartXYDoublePoint>();
        this.DisplayFlightsCommand = new BaseCommand(this.DisplayFlights);
    }

    private void DisplayFlights()
    {
        Navigation.NavigateToFlights(aircraftType: this.AircraftType);
    }

    public override void Init()
    {
        base.Init();
        AircraftTypeStat stat = GlobalData.Instance.SoapClient.GetAircraftTypeStats(this._aircraftType.Id);
        this.AverageFF = stat.AverageNonLevelConsumptionAtCruiseLevelInLbsPerHour;
        this.FlightNumbers = stat.FlightsNumber;
        this.BannerDisplay = $"{AircraftType.DisplayName}, Fuel flow setting for AI pilots: {AircraftType.estimatedCruiseFF} Lbs/hour";

        // The guard is needed because Max and Min throw on an empty sequence; with no per-level
        // data the axis bounds and both series keep whatever they held before.
        if (stat.FFPerLevel.Count > 0)
        {
            double maxFlightLevel = stat.FFPerLevel.Max(fl => fl.FlightLevel);
            double minFlightLevel = stat.FFPerLevel.Min(fl => fl.FlightLevel);
            this.MinimumX = minFlightLevel;
            this.MaximumX = maxFlightLevel;

            // The chart-bound collections are changed only on the UI thread, while the plain
            // properties above are set on the calling thread.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.CurrentValue.Clear();
                // Two points at the same value spanning the X range draw a horizontal line; for
                // example, a cruise setting of 1200 over levels 50 to 350 gives (50, 1200) and
                // (350, 1200).
                this.CurrentValue.Add(new ChartXYDoublePoint() { Value = _aircraftType.estimatedCruiseFF, X = minFlightLevel });
                this.CurrentValue.Add(new ChartXYDoublePoint() { Value = _aircraftType.estimatedCruiseFF, X = maxFlightLevel });

                Points.Clear();
                // Sorting by level makes the series run left to right, whatever order the service
                // returned.
                foreach (var point in stat.FFPerLevel.OrderBy(p => p.FlightLevel))
                {
                    ChartXYDoublePoint cp = new ChartXYDoublePoint();
                    cp.Value = point.FF;
                    cp.X = point.FlightLevel;
                    this.Points.Add(cp);
                }
            });
        }
    }
}
