using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// ViewModel of WMoveFactory: quotes a factory relocation (the arrival date is dictated by SharedIndustryBusiness) with, for
    /// each machine, the ore the destination field delivers (deposit value <-> efficiency).
    /// </summary>
    public class VMMoveFactory : BaseViewModel
    {
        #region Texts.

        private bool _showLoader;

        public bool ShowLoader
        {
            get { return _showLoader; }
            set { _showLoader = value; OnPropertyChanged("ShowLoader"); }
        }

        private Airport _destinationAirport;

        public Airport DestinationAirport
        {
            get { return _destinationAirport; }
            set { _destinationAirport = value; OnPropertyChanged("DestinationAirport"); }
        }

        private string _durationText;

        public string DurationText
        {
            get { return _durationText; }
            set { _durationText = value; OnPropertyChanged("DurationText"); }
        }

        private string _destinationTitle;

        public string DestinationTitle
        {
            get { return _destinationTitle; }
            set { _destinationTitle = value; OnPropertyChanged("DestinationTitle"); }
        }

        private bool _hasDestinationLines;

        public bool HasDestinationLines
        {
            get { return _hasDestinationLines; }
            set { _hasDestinationLines = value; OnPropertyChanged("HasDestinationLines"); }
        }

        private bool _canMove;

        public bool CanMove
        {
            get { return _canMove; }
            set { _canMove = value; OnPropertyChanged("CanMove"); }
        }

        #endregion

        public string Title { get; set; }

        public string CostText { get; set; }

        public string WhileMovingText { get; set; }

        public ObservableCollection<string> DestinationLines { get; set; }

        public bool Moved { get; private set; }

        private const string NO_DESTINATION_TEXT = "select a destination.";

        private Factory _factory;

        public Window Window { get; set; }

        public BaseCommand MoveCommand { get; set; }

        public BaseCommand CancelCommand { get; set; }

        /// <summary>
        /// Takes the factory to quote; the texts depending only on it are built once here, the
        /// destination-dependent ones in ComputeQuote.
        /// </summary>
        public VMMoveFactory(Factory factory)
        {
            _factory = factory;

            // Machines still under construction are left out of the invested total, while every
            // container counts.
            int investedIndustryPoints = factory.Machines.Where(m => m.Status != MachineStatus.InConstruction).Sum(m => m.MachineType.ConstructionCostIndustryPoints)
                + factory.Containers.Sum(c => c.ConstructionIndustryPointsCost);

            int costIndustryPoints = SharedIndustryBusiness.GetFactoryMoveIndustryPointsCost(investedIndustryPoints);
            // The percentage shown in the cost text is fixed at 25 here; it is only displayed and
            // does not feed the cost itself.
            int movingPercentage = (int)Math.Round(25d);

            Title = "Move " + factory.Name + " from " + factory.Airport.ICAO;
            CostText = string.Format(
                "{0} Industry Points ({1} + {2}% of the {3} invested). You have {4}.",
                costIndustryPoints,
                100,
                movingPercentage,
                investedIndustryPoints,
                CurrentCompany.IndustryPoints);
            DurationText = NO_DESTINATION_TEXT;
            WhileMovingText = "no production, no weekly fee. Production zones, containers and their stock move with the factory; your other merchandise stays at " + factory.Airport.ICAO + ".";

            DestinationLines = new ObservableCollection<string>();

            MoveCommand = new BaseCommand(CMDMove);
            CancelCommand = new BaseCommand(() => { Window?.Close(); });
        }

        /// <summary>
        /// Any change of DestinationAirport recomputes the whole quote, so the binding alone drives
        /// the preview.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(DestinationAirport))
            {
                ComputeQuote();
            }
        }

        /// <summary>
        /// Computes the duration/arrival and, for each machine, the ore available at the destination (deposit value->efficiency).
        /// </summary>
        private void ComputeQuote()
        {
            // Cleared first so that each recompute starts from an empty list, whatever branch
            // returns early.
            DestinationLines.Clear();

            Airport destination = DestinationAirport;

            // No destination: the move stays disabled and the lines panel is hidden.
            if (destination == null)
            {
                DurationText = NO_DESTINATION_TEXT;
                HasDestinationLines = false;
                CanMove = false;
                return;
            }

            DestinationTitle = "At " + destination.ICAO;
            HasDestinationLines = true;

            // Moving to the factory's own airport is refused; the panel stays visible to show the
            // reason.
            if (destination.Id == _factory.AirportId)
            {
                DurationText = NO_DESTINATION_TEXT;
                DestinationLines.Add("Your factory is already located at " + destination.ICAO + ".");
                CanMove = false;
                return;
            }

            double distanceInNauticalMiles = SharedFormulae.ComputeDistance(_factory.Airport.Latitude, _factory.Airport.Longitude, destination.Latitude, destination.Longitude);
            // The duration comes from the shared business rule, so the client quote matches the
            // server's arrival date.
            TimeSpan duration = TimeSpan.FromHours(SharedIndustryBusiness.GetFactoryMoveDurationInHours(distanceInNauticalMiles));
            DateTime plannedArrivalTime = DateTime.UtcNow + duration;

            // TotalHours is cast instead of using Hours, so 26.5 hours shows as 26h30 rather than
            // 2h30.
            DurationText = string.Format(
                "{0}h{1:00}, arrival on {2:MM/dd/yyyy HH:mm} UTC.",
                (int)duration.TotalHours, //whole hours for distant destinations: the minutes stay bounded.
                duration.Minutes,
                plannedArrivalTime);

            DestinationLines.Add(string.Format("{0:N0} NM from {1}.", distanceInNauticalMiles, _factory.Airport.ICAO));

            // Only factories above tier 1 mention the weekly fee kits.
            if (_factory.Tier > 1)
            {
                DestinationLines.Add("From then on, the weekly fee kits are taken at " + destination.ICAO + ".");
            }

            bool hasOre = false;

            foreach (Machine machine in _factory.Machines)
            {
                MachineTypeShortId machineTypeShortId = machine.MachineType.ShortId;

                string oreName = null;
                int? oreShortId = null;

                // Mines yield the first ore output of their recipe; a mine without a recipe or
                // without an ore output gets no line.
                if (machineTypeShortId == MachineTypeShortId.MiningFacility || machineTypeShortId == MachineTypeShortId.SmallMiningFacility)
                {
                    MerchandiseIO outputOre = machine.Recipe?.Outputs.FirstOrDefault(o => o.MerchandiseType.IsOre);

                    if (outputOre != null)
                    {
                        oreName = outputOre.MerchandiseType.Name;
                        oreShortId = (int)outputOre.MerchandiseType.ShortId;
                    }
                }
                //Crude oil is pumped, not a recipe output.
                else if (machineTypeShortId == MachineTypeShortId.OilWell || machineTypeShortId == MachineTypeShortId.SmallOilWell)
                {
                    oreName = "Crude Oil";
                    oreShortId = (int)MerchandiseTypeShortId.CrudeOilTank;
                }

                // Machines that are neither mines nor oil machines produce no ore line.
                if (oreShortId != null)
                {
                    double valueAtDestination = SharedIndustryBusiness.GetOreDepositValue(destination.Latitude, destination.Longitude, oreShortId.Value);
                    DestinationLines.Add(string.Format("{0} ({1}): {2:P0} now, {3:P0} at {4}.", machine.MachineType.Name, oreName, machine.Efficiency, valueAtDestination, destination.ICAO));
                    hasOre = true;
                }
            }

            // The reset hint is shown only when at least one ore line was added.
            if (hasOre)
            {
                //Moving resets the locations of every machine.
                DestinationLines.Add(string.Format("Locations are reset: use Set location in the production zone settings, within {0} NM of {1}, to look for a better deposit.", 2d, destination.ICAO));
            }

            CanMove = true;
        }

        /// <summary>
        /// The destination is read once before going to the background thread, so a later selection
        /// change does not alter the request.
        /// </summary>
        private void CMDMove()
        {
            Airport destination = DestinationAirport;

            if (destination == null)
            {
                return;
            }

            ShowLoader = true;
            Async.Run(() =>
            {
                WSBrariTecResult<Factory> soapResult = SoapClient.MoveFactory(AccessParams, CurrentCompany.Id, _factory.Id, destination.ICAO);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    ShowLoader = false;
                    // Moved is set only on success, letting the caller know whether to refresh
                    // after the window closes.
                    if (soapResult.IsOk)
                    {
                        Moved = true;
                        Window?.Close();
                    }
                    else
                    {
                        MessageBox.Show(Window, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }
    }
}
