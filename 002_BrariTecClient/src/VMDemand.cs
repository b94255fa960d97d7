/*
 * View model for one demand row and map marker. Assigning Demand, including the first assignment
 * in the constructor, goes through the OnPropertyChanged override and runs Load. Load recomputes
 * location, remaining quantity, value and weight from the wrapped Demand. The constructor then
 * sets a price ratio against a base price and a colour name, and wires commands that navigate to
 * the demand's airport or company.
 */
using BrariTec.Api;
using System;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMDemand : BaseViewModel
    {
        private Demand _demand;
        public Demand Demand
        {
            get
            {
                return _demand;
            }
            set
            {
                _demand = value;
                OnPropertyChanged("Demand");
            }
        }

        private Location _location;
        public Location Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                OnPropertyChanged("Location");
            }
        }

        private decimal _totalValue;
        public decimal TotalValue
        {
            get
            {
                return _totalValue;
            }
            set
            {
                _totalValue = value;
                OnPropertyChanged("TotalValue");
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private double _totalWeight;
        public double TotalWeight
        {
            get
            {
                return _totalWeight;
            }
            set
            {
                _totalWeight = value;
                OnPropertyChanged("TotalWeight");
            }
        }

        private int _remainingQuantity;
        public int RemainingQuantity
        {
            get
            {
                return _remainingQuantity;
            }
            set
            {
                _remainingQuantity = value;
                OnPropertyChanged("RemainingQuantity");
            }
        }

        /// <summary>
        /// Plain auto-properties without change notification, set once in the constructor. The
        /// value is a ratio rather than a percentage: price 12 against base 10 gives 1.2.
        /// </summary>
        public double BasePricePerUnitDeltaPercent { get; set; }
        public string BasePricePerUnitDeltaPercentColor { get; set; }

        public BaseCommand GoToAirportCommand { get; set; }
        public BaseCommand GoToCompanyDetailsCommand { get; set; }

        public VMDemand(Demand demand, decimal basePricePerUnit)
        {
            Demand = demand;
            // A zero base price would cause a decimal division by zero, so the ratio is forced to
            // 0 instead, which then falls to "Red".
            if (basePricePerUnit == 0)
            {
                BasePricePerUnitDeltaPercent = 0;
            }
            else
            {
                BasePricePerUnitDeltaPercent = Convert.ToDouble(Demand.PricePerUnit / basePricePerUnit);
            }

            // Only a price strictly above base is Green; exactly equal (1.0) is Red.
            if (BasePricePerUnitDeltaPercent > 1)
            {
                BasePricePerUnitDeltaPercentColor = "Green";
            }
            else
            {
                BasePricePerUnitDeltaPercentColor = "Red";
            }

            GoToAirportCommand = new BaseCommand(CMDGotoAirport);
            // The lambda reads Demand when the command runs, so it follows any later replacement
            // of Demand.
            GoToCompanyDetailsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToCompanyDetail(Demand.CompanyId);
            });
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Load runs after the base notification. Demand must therefore be non-null, with
            // non-null Airport and MerchandiseType, because Load dereferences both.
            if(propertyName == "Demand")
            {
                Load();
            }
        }


        private void Load()
        {
            Location = new Location(Demand.Airport.Latitude, Demand.Airport.Longitude);
            // Remaining quantity excludes what is delivered and what is already under contract:
            // 100 required, 30 delivered and 20 contracted leave 50. Value and weight below are
            // computed for those 50 only.
            RemainingQuantity = Demand.RequiredQuantity - Demand.DeliveredQuantity - Demand.ContractsQuantity;
            TotalValue = Demand.PricePerUnit * RemainingQuantity;
            TotalWeight = Demand.MerchandiseType.WeightPerUnit * RemainingQuantity;
        }

        private void CMDGotoAirport()
        {
            Navigation.NavigateToAirport(Demand.Airport?.Id);
        }
    }
}
