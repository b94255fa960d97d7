/*
 * Presents one cargo item as a bindable row. The constructor copies weight, description, departure
 * and destination details and a distance/heading label from the cargo, and fetches the linked
 * mission from the server to fill expiration date and pay. Remaining time and its color are
 * recomputed from ExpirationDate on every read. For fuel containers it offers deletion and, when
 * the parent is an airport view where the current company has an FBO, a transfer of fuel into that
 * FBO; both run their server call in the background.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class CargoVM : BaseViewModel
    {
        private Guid _cargoID;
        private Cargo _cargo;
        private double _maxWeight;
        private DateTime? _expirationDate;
        private decimal _pay;
        private string _destinationICAO;
        private string _destinationDescription;
        private string _distanceHeadingDisplay;
        private string _departureICAO;
        private string _departureDescription;
        private double _weight;
        /// <summary>
        /// Optional owner of this row; null when none was given, in which case delete refreshes
        /// nothing and fuel transfer is never offered.
        /// </summary>
        private BaseViewModel _parentVM;

        public Guid CargoID
        {
            get { return _cargoID; }
            set { _cargoID = value; OnPropertyChanged(nameof(CargoID)); }
        }

        public Cargo Cargo
        {
            get { return _cargo; }
            set { _cargo = value; OnPropertyChanged(nameof(Cargo)); }
        }

        public double MaxWeight
        {
            get { return _maxWeight; }
            set { _maxWeight = value; OnPropertyChanged(nameof(MaxWeight)); }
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

        public string DistanceHeadingDisplay
        {
            get { return _distanceHeadingDisplay; }
            set { _distanceHeadingDisplay = value; OnPropertyChanged(nameof(DistanceHeadingDisplay)); }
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
        /// Delegates to Helper.RemaintingTimeColor on each read, so it reflects ExpirationDate at
        /// the moment the binding reads it.
        /// </summary>
        public string RemaintingTimeColor
        {
            get
            {
                return Helper.RemaintingTimeColor(ExpirationDate);
            }
        }

        public double Weight
        {
            get { return _weight; }
            set { _weight = value; OnPropertyChanged(nameof(Weight)); }
        }

        /// <summary>
        /// Measures the span from now (UTC) to ExpirationDate. A positive span is labelled
        /// remaining, while zero or negative is labelled late and passed signed to
        /// ToReadableString, so 150 minutes late prints 'Late : -2 hours, -30 minutes'.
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

        public BaseCommand OpenDepartureAirportCommand { get; set; }
        public BaseCommand OpenDestinationAirportCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand TransferFuelToFBOCommand { get; set; }

        public bool CanDelete { get; set; }
        public bool CanTransferFuelToFBO { get; set; }

        public string Description { get; set; }
        public CargoVM(Cargo cargo, BaseViewModel parentVM = null)
        {
            _parentVM = parentVM;
            OpenDepartureAirportCommand = new BaseCommand(CMDOpenDepartureAirport);
            OpenDestinationAirportCommand = new BaseCommand(CMDOpenDestinationAirport);
            DeleteCommand = new BaseCommand(CMDDelete);
            TransferFuelToFBOCommand = new BaseCommand(CMDTransferFuelToFBO);
            Cargo = cargo;
            CargoID = cargo.Id;
            MaxWeight = _cargo.Weight;
            Description = cargo.Description;
            // Only the 100LL and jet fuel container cargo types can be deleted; every other type
            // keeps CanDelete false.
            CanDelete = cargo.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_100LL_ID || cargo.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_JET_ID;

            // Transfer needs a fuel container, a parent that is an airport view, and an FBO at
            // that airport owned by the current company. Any other parent, including null,
            // disables it.
            if (parentVM is VMAirport)
            {
                CanTransferFuelToFBO = (cargo.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_100LL_ID || cargo.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_JET_ID) && (parentVM as VMAirport)
                   .Airport.FBOs.Any(f => f.CompanyId == CurrentCompany.Id);
            }
            else
            {
                CanTransferFuelToFBO = false;
            }

            // Condition is shown as a whole percentage, so 0.85 appends ' (85%)'.
            if (cargo.Condition.HasValue)
            {
                Description += $" ({cargo.Condition:P0})";
            }
            // Airport details are read only when the matching id is set, which requires the
            // navigation property to be loaded then; otherwise the ICAO and description stay null.
            if (_cargo.DestinationAirportId != null)
            {
                DestinationICAO = _cargo.DestinationAirport.ICAO;
                DestinationDescription = Helper.ToTitleCase(_cargo.DestinationAirport.Name) + " (Size: " + _cargo.DestinationAirport.Size + ")";

            }
            if (_cargo.DepartureAirportId != null)
            {
                DepartureICAO = _cargo.DepartureAirport.ICAO;
                DepartureDescription = Helper.ToTitleCase(_cargo.DepartureAirport.Name) + " (Size: " + _cargo.DepartureAirport.Size + ")";
            }
            Weight = cargo.Weight;
            MaxWeight = cargo.Weight;
            // The mission lookup is a synchronous server call made inside the constructor, so each
            // cargo with a mission costs one request. Without a mission, ExpirationDate stays null
            // and Pay stays zero.
            if (cargo.MissionId != null)
            {
                var job = GlobalData.Instance.SoapClient.GetMissionByID(cargo.MissionId.Value);
                ExpirationDate = job.ExpirationDate;

                ExpirationDate = job.ExpirationDate;
                Pay = job.RealPay;
            }
            // Label rules, checked in order: with a destination and under 3 NM it reads 'Arrived';
            // otherwise a distance of exactly 0 gives an empty label; anything else shows distance
            // and heading, for example 125 and 88 giving '125NM/88°'.
            if (_cargo.DestinationAirportId != null && _cargo.Distance < 3)
            {
                DistanceHeadingDisplay = "Arrived";
            }
            else if (_cargo.Distance == 0)
            {
                DistanceHeadingDisplay = "";
            }
            else
            {
                DistanceHeadingDisplay = $"{_cargo.Distance:N0}NM/{_cargo.Heading:N0}°";
            }

        }

        /// <summary>
        /// Asks for confirmation, then calls the server off the UI thread and handles the result
        /// back on the UI thread. A null Content means the container was emptied, so the row is
        /// removed from the parent airport's cargo list. Otherwise the returned weight is what
        /// remains: 500 before and 320 returned reports 180.0 lbs and sets Weight to 320.
        /// </summary>
        private void CMDTransferFuelToFBO()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Transfer fuel from container to your FBO?", "Transfer fuel", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }
            Async.Run(() =>
            {
                var soapResult = SoapClient.TransferFuelContainerToFBO(AccessParams, CurrentCompany.Id, CargoID);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk == false)
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                    else
                    {
                        if (soapResult.Content == null)
                        {
                            if (_parentVM is VMAirport)
                            {
                                (_parentVM as VMAirport).AirportCargosVMs.Remove(this);
                            }
                            MessageBox.Show(Application.Current.MainWindow, $"Fuel completely transfered to FBO.");
                        }
                        else
                        {
                            var transferedqty = Weight - soapResult.Content.Weight;
                            MessageBox.Show(Application.Current.MainWindow, $"{transferedqty:N1} lbs of fuel transfered to FBO.");
                            Weight = soapResult.Content.Weight;
                        }
                    }
                });
            }, "Gathering data, please wait...");

        }

        
        /// <summary>
        /// After confirmation, deletes the fuel container on the server and then calls Refresh on
        /// the parent, if any, from the same background work.
        /// </summary>
        private void CMDDelete()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Delete " + Cargo.Description + "?", "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }
            Async.Run(() =>
            {
                this.SoapClient.DeleteFuelContainer(this.AccessParams, this.CurrentCompany.Id, this.CargoID);
                _parentVM?.Refresh();
            }, "Gathering data, please wait...");
        }
        private void CMDOpenDepartureAirport()
        {
            Navigation.NavigateToAirport(_cargo.DepartureAirport.Id);
        }

        private void CMDOpenDestinationAirport()
        {
            Navigation.NavigateToAirport(_cargo.DestinationAirport.Id);
        }

        /// <summary>
        /// Above one day only days and hours are shown, so 2 days 3 hours 15 minutes gives '2 days,
        /// 3 hours'; otherwise minutes are added, and exactly one day still takes the three-part
        /// branch. Parts are chosen by their absolute size but printed signed. The trailing
        /// separator is trimmed, and an empty result becomes '0 seconds', as for a 40-second span.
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
    }
}
