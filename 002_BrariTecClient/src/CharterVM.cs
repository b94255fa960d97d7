/*
 * Presents one charter as a bindable row. The constructor copies passenger count, description,
 * departure and destination details and a distance/heading label from the charter, and fetches the
 * linked mission to fill expiration date and pay. Remaining time and its color are derived from
 * ExpirationDate each time they are read. Two commands open the departure or destination airport
 * page.
 */
using BrariTec.Api;
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class CharterVM : BaseViewModel
    {
        private Charter _charter;
        private Guid _charterID;
        private int _maxPassengers;
        private string _distanceHeadingDisplay;
        private DateTime? _expirationDate;
        private decimal _pay;
        private string _destinationICAO;
        private string _destinationDescription;
        private string _departureICAO;
        private string _departureDescription;
        private int _nbPassengers;

        public BaseCommand OpenDepartureAirportCommand { get; set; }

        public BaseCommand OpenDestinationAirportCommand { get; set; }
        public bool IsTemp { get; set; }

        public Charter Charter
        {
            get { return _charter; }
            set { _charter = value; OnPropertyChanged(nameof(Charter)); }
        }

        public Guid CharterID
        {
            get { return _charterID; }
            set { _charterID = value; OnPropertyChanged(nameof(CharterID)); }
        }

        public int MaxPassengers
        {
            get { return _maxPassengers; }
            set { _maxPassengers = value; OnPropertyChanged(nameof(MaxPassengers)); }
        }

        public string DistanceHeadingDisplay
        {
            get { return _distanceHeadingDisplay; }
            set { _distanceHeadingDisplay = value; OnPropertyChanged(nameof(DistanceHeadingDisplay)); }
        }

        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; OnPropertyChanged(nameof(ExpirationDate)); }
        }

        public decimal Pay
        {
            get { return _pay; }
            set { _pay = value; OnPropertyChanged(nameof(Pay)); }
        }

        public string DestinationICAO
        {
            get { return _destinationICAO; }
            set { _destinationICAO = value; OnPropertyChanged(nameof(DestinationICAO)); }
        }

        public string DestinationDescription
        {
            get { return _destinationDescription; }
            set { _destinationDescription = value; OnPropertyChanged(nameof(DestinationDescription)); }
        }

        public string DepartureICAO
        {
            get { return _departureICAO; }
            set { _departureICAO = value; OnPropertyChanged(nameof(DepartureICAO)); }
        }

        public string DepartureDescription
        {
            get { return _departureDescription; }
            set { _departureDescription = value; OnPropertyChanged(nameof(DepartureDescription)); }
        }
        /// <summary>
        /// Delegates to Helper.RemaintingTimeColor on every read, so it follows the current
        /// ExpirationDate and clock.
        /// </summary>
        public string RemaintingTimeColor
        {
            get
            {
                return Helper.RemaintingTimeColor(ExpirationDate);
            }
        }

        public int NbPassengers
        {
            get { return _nbPassengers; }
            set { _nbPassengers = value; OnPropertyChanged(nameof(NbPassengers)); }
        }
        /// <summary>
        /// Positive spans from now (UTC) to ExpirationDate read as remaining time. Zero or negative
        /// spans read as late and keep their sign, so a charter 3 hours 10 minutes overdue shows
        /// 'Late : -3 hours, -10 minutes'. No expiration date gives 'Never expires'.
        /// </summary>
        public string RemainingTimeDisplay
        {
            get
            {
                if (ExpirationDate != null)
                {
                    TimeSpan span = (TimeSpan)(ExpirationDate - DateTime.UtcNow);

                    if (span.TotalSeconds > 0)
                    {
                        return $"Remaining Time : {ToReadableString(span)}";
                    }
                    else
                    {
                        return $"Late : {ToReadableString(span)}";
                    }
                }
                else
                {
                    return "Never expires";
                }
            }
        }
        /// <summary>
        /// Chooses parts by absolute size but prints them signed. Spans over one day show days and
        /// hours only, so 1 day 5 hours 20 minutes gives '1 day, 5 hours'; shorter spans, exactly
        /// one day and all negative spans also get minutes. The last ', ' is trimmed, and an empty
        /// result, such as for 45 seconds, becomes '0 seconds'.
        /// </summary>
        private string ToReadableString(TimeSpan span)
        {

            string formatted;
            if (span > new TimeSpan(1, 0, 0, 0))
            {
                formatted = string.Format("{0}{1}",
                    span.Duration().Days > 0 ? $"{span.Days:0} day{(span.Days == 1 ? string.Empty : "s")}, " : string.Empty,
                    span.Duration().Hours > 0 ? $"{span.Hours:0} hour{(span.Hours == 1 ? string.Empty : "s")}, " : string.Empty);
            }
            else
            {
                formatted = string.Format("{0}{1}{2}",
                span.Duration().Days > 0 ? $"{span.Days:0} day{(span.Days == 1 ? string.Empty : "s")}, " : string.Empty,
                span.Duration().Hours > 0 ? $"{span.Hours:0} hour{(span.Hours == 1 ? string.Empty : "s")}, " : string.Empty,
                span.Duration().Minutes > 0 ? $"{span.Minutes:0} minute{(span.Minutes == 1 ? string.Empty : "s")}, " : string.Empty);
            }

            if (formatted.EndsWith(", ")) formatted = formatted.Substring(0, formatted.Length - 2);

            if (string.IsNullOrEmpty(formatted)) formatted = "0 seconds";

            return formatted;
        }

        public string Description { get; set; }

        /// <summary>
        /// The commands wrap the private navigation methods, which dereference the departure or
        /// destination airport, so that airport must be loaded when they are invoked.
        /// </summary>
        public CharterVM(Charter charter)
        {
            Charter = charter;
            OpenDepartureAirportCommand = new BaseCommand(() =>
            {
                OpenDepartureAirport();
            });

            OpenDestinationAirportCommand = new BaseCommand(() =>
            {
                OpenDestinationAirport();
            });

            Description = charter.Description;
            // A condition of 0.9 appends ' (90%)' to the description.
            if (charter.Condition.HasValue)
            {
                Description += $" ({charter.Condition:P0})";
            }
            MaxPassengers = _charter.PassengersNumber;
            if (charter.DestinationAirportId != null)
            {
                DestinationICAO = charter.DestinationAirport.ICAO;
                DestinationDescription = Helper.ToTitleCase(charter.DestinationAirport.Name) + " (Size: " + charter.DestinationAirport.Size + ")";
            }
            if (charter.DepartureAirportId != null)
            {
                DepartureICAO = charter.DepartureAirport.ICAO;
                DepartureDescription = Helper.ToTitleCase(charter.DepartureAirport.Name) + " (Size: " + charter.DepartureAirport.Size + ")";
            }
            // Checked in order: a destination within 3 NM reads 'Arrived', a distance of exactly 0
            // otherwise leaves the label empty, and anything else shows distance and heading, for
            // example '42NM/180°'.
            if (_charter.DestinationAirportId != null && _charter.Distance < 3)
            {
                DistanceHeadingDisplay = "Arrived";
            }
            else if (_charter.Distance == 0)
            {
                DistanceHeadingDisplay = "";
            }
            else
            {
                DistanceHeadingDisplay = $"{_charter.Distance:N0}NM/{_charter.Heading:N0}°";
            }
            // NbPassengers and MaxPassengers both start at the charter's passenger count;
            // MaxPassengers was already set above and is assigned the same value again.
            CharterID = charter.Id;
            NbPassengers = charter.PassengersNumber;
            MaxPassengers = charter.PassengersNumber;
            // This is a synchronous server lookup inside the constructor. Pay multiplies the
            // mission's RealPay by the passenger count, so 150 for 4 passengers gives 600. Without
            // a mission, pay stays 0 and the charter never expires.
            if (charter.MissionId != null)
            {
                var job = GlobalData.Instance.SoapClient.GetMissionByID(charter.MissionId.Value);
                ExpirationDate = job.ExpirationDate;

                ExpirationDate = job.ExpirationDate;
                Pay = job.RealPay * charter.PassengersNumber;
            }
        }

        private void OpenDepartureAirport()
        {
            Navigation.NavigateToAirport(_charter.DepartureAirport.Id);
        }

        private void OpenDestinationAirport()
        {
            Navigation.NavigateToAirport(_charter.DestinationAirport.Id);
        }
    }
}
