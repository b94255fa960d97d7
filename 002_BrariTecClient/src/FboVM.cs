/*
 * Builds a read-only display model for one FBO, for map and list views. It takes the FBO record,
 * the current company and, optionally, a reference airport and aircraft. The constructor does all
 * the work in one pass. It resolves the FBO's airport from the local cache, then derives
 * ownership, fuel availability and price, tooltip texts, and Visibility flags that differ for
 * owners and other companies. It also computes distance and heading from the reference airport and
 * creates navigation commands. Most properties are plain auto-properties set once here, so
 * assigning them later sends no change notification to bound views.
 */
using System;
using Telerik.Windows.Controls.Map;

using BrariTec.Api;
using System.Windows;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    public class FboVM : BaseViewModel
    {
        public BaseCommand ManageFBOCommand { get; set; }
        /// <summary>
        /// Backing store for FBO, declared as a private auto-property rather than a field; only the
        /// FBO setter raises change notification.
        /// </summary>
        private FBO _fbo { get; set; }
        public FBO FBO 
        { 
            get => _fbo;
            set
            {
                _fbo = value;
                OnPropertyChanged(nameof(FBO));
            }
        }
        private bool _isMine;

        public bool IsMine
        {
            get => _isMine;
            set
            {
                _isMine = value;
                OnPropertyChanged(nameof(IsMine));
            }
        }

        private Airport _airport;

        public Airport Airport
        {
            get => _airport;
            set 
            { 
                _airport = value;
                OnPropertyChanged(nameof(Airport));
            }
        }
        
        /// <summary>
        /// Map pin position, taken from the resolved airport's latitude and longitude rather than
        /// from the FBO record.
        /// </summary>
        public Telerik.Windows.Controls.Map.Location Location { get; set; }
        public BaseCommand GoToAirportCommand { get; set; }
        public string FBOBackgroundColor { get; set; }
        public bool HasFuelForMyAircraft { get; set; }
        public string FBOTooltip { get; set; }
        public int DistanceToMe { get; set; }
        public int HeadingToMe { get; set; }
        /// <summary>
        /// Holds the sell price of whichever fuel the given aircraft burns; it stays zero when no
        /// aircraft is passed.
        /// </summary>
        public Decimal FuelPricePerGalForMyAircraft { get; set; }
        public string FuelJetTooltip { get ; set; }
        public string Fuel100LLTooltip { get; set; }
        public string AircraftHangarTooltip { get; set; }
        public string CargoHangarTooltip { get; set; }
        public string SleepingTooltip { get; set; }
        public string WorkshopTooltip { get; set; }
        public string WorkshopSEPTooltip { get; set; }
        public string WorkshopMEPTooltip { get; set; }
        public string WorkshopHelicopterTooltip { get; set; }
        public string WorkshopTurboPropTooltip { get; set; }
        public string WorkshopJetTooltip { get; set; }
        public string WorkshopHeavyJetTooltip { get; set; }
        public Visibility FuelJetVisibility { get; set; }
        public Visibility Fuel100LLVisibility { get; set; }
        public Visibility AircraftHangarVisibility { get; set; }
        public Visibility CargoHangarVisibility { get; set; }
        public Visibility SleepingVisibility { get; set; }
        public Visibility WorkshopVisibility { get; set; }
        /// <summary>
        /// Stays null unless an aircraft is given and HasFuelForMyAircraft is true.
        /// </summary>
        public string FuelForMyAircraftQuantityDisplay { get; set; }
        /// <summary>
        /// Holds pending-order text, set only when fuel is on order; it is separate from
        /// Fuel100LLTooltip, which describes stock.
        /// </summary>
        public string Fuel100LLToolTip { get; set; }
        public string FuelJetToolTip { get; set; }

        public AirportBoost Boost { get; set; }
        public BaseCommand BuyFuel100LLContainer { get; set; }
        public BaseCommand BuyFuelJETContainer { get; set; }
        public BaseCommand WorkshopDetailsCommand { get; set; }

        public FboVM(FBO fbo, Airport centerAirport = null, Aircraft aircraft = null, VMAirport parent = null) 
        {
            // The airport must be in the cache: Location is built from Airport's coordinates
            // later, so a null result would throw there.
            Airport = LocalAirportsCache.Instance.GetAirport(fbo.AirportId);
            // The lambda reads Airport when the command runs, not when it is created.
            GoToAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(Airport.Id));
            WorkshopDetailsCommand = new BaseCommand(() => Navigation.NavigateToFBOWorkshopWindow(fbo.Id));
            FBO = fbo;
            // An FBO with no owning company never matches, so it is treated as not mine;
            // CurrentCompany must already be set.
            IsMine = fbo.CompanyId == GlobalData.Instance.CurrentCompany.Id;
            FBOBackgroundColor = VABusiness.GetColor(fbo.CompanyId);
            FBOTooltip = "";
            HasFuelForMyAircraft = false;
            Boost = LocalAirportsCache.Instance.GetBoost(fbo.AirportId, AirportBoostShortId.FBO);

            if (aircraft != null) 
            {
                if (IsMine)
                {
                    // A fuelType of 0 selects 100LL and any other value selects jet fuel. The
                    // owner only needs stock, so with fuelType 0 and Fuel100LLQuantity 0 the
                    // result is false even if jet fuel is stocked.
                    HasFuelForMyAircraft = aircraft.AircraftType.fuelType == 0 && fbo.Fuel100LLQuantity > 0
                        || aircraft.AircraftType.fuelType != 0 && fbo.FuelJetQuantity > 0;
                }
                else
                {
                    // Other companies also need the owner to allow selling that fuel type before
                    // fuel counts as available.
                    HasFuelForMyAircraft = aircraft.AircraftType.fuelType == 0 && fbo.AllowFuel100LLSelling && fbo.Fuel100LLQuantity > 0
                        || aircraft.AircraftType.fuelType != 0 && fbo.AllowFuelJetSelling && fbo.FuelJetQuantity > 0;

                }

                // The price is set whether or not fuel is available, so it may be nonzero while
                // HasFuelForMyAircraft is false.
                FuelPricePerGalForMyAircraft = aircraft.AircraftType.fuelType == 0 ? fbo.Fuel100LLSellPrice : fbo.FuelJetSellPrice;

                if (HasFuelForMyAircraft)
                {
                    double quantity = aircraft.AircraftType.fuelType == 0 ? fbo.Fuel100LLQuantity : fbo.FuelJetQuantity;
                    // For example, quantity 1234.6 and price 5.2 give "1,235gal @ 5.20Cr/gal";
                    // separators follow the current culture.
                    FuelForMyAircraftQuantityDisplay = string.Format("{0:N0}gal @ {1:N2}Cr/gal", quantity, this.FuelPricePerGalForMyAircraft);
                }
            }
            
            // Order tooltips are set only when a positive quantity is on order and a delivery date
            // exists; otherwise they stay null. Both fuels share the single FuelDeliveryDate.
            if (fbo.Fuel100LLOrderedQuantity > 0) 
            {
                if (fbo.FuelDeliveryDate != null)
                {
                    Fuel100LLToolTip = string.Format("Ordered: {0:N0} gal, delivered at {1}", fbo.Fuel100LLOrderedQuantity, fbo.FuelDeliveryDate);
                }
            }

            if (fbo.FuelJetOrderedQuantity > 0)
            {
                if (fbo.FuelDeliveryDate != null)
                {
                    FuelJetToolTip = string.Format("Ordered: {0:N0} gal, delivered at {1}", fbo.FuelJetOrderedQuantity, fbo.FuelDeliveryDate);
                }
            }
            Location = new Telerik.Windows.Controls.Map.Location(this.Airport.Latitude, this.Airport.Longitude);
            if (IsMine)
            {
                // Owners see fill level against capacity, for example "Fuel Tank 100LL : 800/2,000
                // gal".
                Fuel100LLTooltip = string.Format("Fuel Tank 100LL : {0:n0}/{1:n0} gal", fbo.Fuel100LLQuantity, fbo.Fuel100LLCapacity);
                FuelJetTooltip = string.Format("Fuel Tank Jet : {0:n0}/{1:n0} gal", fbo.FuelJetQuantity, fbo.FuelJetCapacity);
                AircraftHangarTooltip = "Aircraft Tie-downs : " + fbo.AircraftTieDownCapacity + ", Aircraft Hangar places : " + fbo.AircraftHangarCapacity;
                CargoHangarTooltip = string.Format("Cargo Hangar Capacity : {0} lbs", fbo.CargoWeightCapacity);
                SleepingTooltip = "Sleeping rooms for crew : " + fbo.SleepingCapacity;
            }
            else
            {
                if (fbo.CompanyId != null)
                {
                    if (fbo.AllowFuel100LLSelling)
                    {
                        Fuel100LLTooltip = string.Format("Fuel 100LL available : {0:n0} gal, Price : {1:C2}", fbo.Fuel100LLQuantity, fbo.Fuel100LLSellPrice);
                    }
                    else
                    {
                        Fuel100LLTooltip = "100LL Fuel currently not sold";
                    }
                    if (fbo.AllowFuel100LLSelling)
                    {
                        FuelJetTooltip = string.Format("Fuel Jet available : {0:n0} gal, Price : {1:C2}", fbo.FuelJetQuantity, fbo.FuelJetSellPrice);
                    }
                    else
                    {
                        FuelJetTooltip = "Jet Fuel currently not sold";
                    }
                }
                // These strings show stock and price with two decimals and a per-gallon suffix,
                // for example 2.5 becomes "2.50/gal".
                Fuel100LLTooltip = string.Format("Fuel 100LL available : {0:n0} gal, Price : {1:N2}/gal", fbo.Fuel100LLQuantity, fbo.Fuel100LLSellPrice);
                FuelJetTooltip = string.Format("Fuel Jet available : {0:n0} gal, Price : {1:N2}/gal", fbo.FuelJetQuantity, fbo.FuelJetSellPrice);
            }

            // A workshop's annual flag picks "level 2", otherwise "level 1". These texts are built
            // even for workshop types the FBO does not have.
            WorkshopSEPTooltip = "Single Engine Piston Workshop" + (fbo.WorkshopAnnualSEP ? " level 2" : " level 1");
            WorkshopMEPTooltip = "Multi-engine Piston Workshop" + (fbo.WorkshopAnnualMEP ? " level 2" : " level 1");
            WorkshopHelicopterTooltip = "Helicopter Workshop" + (fbo.WorkshopAnnualHelicopter ? " level 2" : " level 1");
            WorkshopTurboPropTooltip = "Turboprop Workshop" + (fbo.WorkshopAnnualTurboProp ? " level 2" : " level 1");
            WorkshopJetTooltip = "Jet Workshop" + (fbo.WorkshopAnnualJet ? " level 2" : " level 1");
            WorkshopHeavyJetTooltip = "Heavy Jet Workshop" + (fbo.WorkshopAnnualHeavyJet ? " level 2" : " level 1");
            // Both buy commands pass parent, which defaults to null, and read FBO when they run.
            BuyFuel100LLContainer = new BaseCommand(() =>
            {
                Navigation.NavigateToBuyFuelContainer(new VMBuyFuelContainer(parent, FuelTypeEnum.Fuel100LL, this.FBO));
            });

            BuyFuelJETContainer = new BaseCommand(() =>
            {
                Navigation.NavigateToBuyFuelContainer(new VMBuyFuelContainer(parent, FuelTypeEnum.FuelJET, this.FBO));
            });

            // Each present workshop adds its code plus "(L2) " or " ". SEP with annual plus JET
            // without gives "SEP(L2) JET ", which Trim turns into "SEP(L2) JET". With no
            // workshops, the tooltip starts with " Markup:".
            string workshopslist = "";
            if (fbo.WorkshopSEP)
            {
                workshopslist += "SEP";
                workshopslist += fbo.WorkshopAnnualSEP ? "(L2) " : " ";
            }
            if (fbo.WorkshopMEP)
            {
                workshopslist += "MEP";
                workshopslist += fbo.WorkshopAnnualMEP ? "(L2) " : " ";
            }
            if (fbo.WorkshopHelicopter)
            {
                workshopslist += "HELO";
                workshopslist += fbo.WorkshopAnnualHelicopter ? "(L2) " : " ";
            }
            if (fbo.WorkshopTurboProp)
            {
                workshopslist += "TURBO";
                workshopslist += fbo.WorkshopAnnualTurboProp ? "(L2) " : " ";
            }
            if (fbo.WorkshopJet)
            {
                workshopslist += "JET";
                workshopslist += fbo.WorkshopAnnualJet ? "(L2) " : " ";
            }
            if (fbo.WorkshopHeavyJet)
            {
                workshopslist += "HEAVY";
                workshopslist += fbo.WorkshopAnnualHeavyJet ? "(L2) " : " ";
            }

            WorkshopTooltip = workshopslist.Trim() + " Markup: " + fbo.MarkupWorkshopSelling.ToString();
            // Hidden rather than Collapsed keeps the icon's layout space. Hangar, cargo and
            // sleeping icons are always hidden for FBOs of other companies.
            AircraftHangarVisibility = IsMine && (fbo.AircraftHangarCapacity + fbo.AircraftTieDownCapacity > 0) ? Visibility.Visible : Visibility.Hidden;
            CargoHangarVisibility = IsMine && (fbo.CargoWeightCapacity > 0) ? Visibility.Visible : Visibility.Hidden;
            SleepingVisibility = IsMine && (fbo.SleepingCapacity > 0) ? Visibility.Visible : Visibility.Hidden;
            // Owners see the jet icon whenever a tank exists, even an empty one. Others need
            // capacity, stock above zero and jet selling allowed.
            bool visJ = false;
            if (IsMine)
            {
                visJ = fbo.FuelJetCapacity > 0;
            }
            else if ((fbo.FuelJetCapacity > 0) && (fbo.FuelJetQuantity > 0) && fbo.AllowFuelJetSelling)
            {
                visJ = true;
            }
            FuelJetVisibility = visJ ? Visibility.Visible : Visibility.Hidden;

            // Same rule as for jet fuel, applied to the 100LL tank, stock and selling flag.
            bool vis10 = false;
            if (IsMine)
            {
                vis10 = fbo.Fuel100LLCapacity > 0;
            }
            else if ((fbo.Fuel100LLCapacity > 0) && (fbo.Fuel100LLQuantity > 0) && fbo.AllowFuel100LLSelling)
            {
                vis10 = true;
            }
            Fuel100LLVisibility = vis10 ? Visibility.Visible : Visibility.Hidden;

            // Both branches test for any of the six workshop types. Non-owners additionally
            // require AllowWorkshopSelling, and otherwise the icon stays hidden.
            bool wsV = false;
            if (IsMine)
            {
                wsV = fbo.WorkshopHeavyJet || fbo.WorkshopHelicopter || fbo.WorkshopJet || fbo.WorkshopMEP || fbo.WorkshopSEP || fbo.WorkshopTurboProp;
            }
            else if (fbo.AllowWorkshopSelling)
            {
                wsV = fbo.WorkshopHeavyJet || fbo.WorkshopHelicopter || fbo.WorkshopJet || fbo.WorkshopMEP || fbo.WorkshopSEP || fbo.WorkshopTurboProp;
            }
            else
            {
                wsV = false;
            }
            WorkshopVisibility = wsV ? Visibility.Visible : Visibility.Hidden;

            // Without a reference airport, DistanceToMe and HeadingToMe keep their default of 0.
            if (centerAirport != null)
            {
                int distance = 0;
                int heading = 0;
                // Results come back through the two ref locals, computed from the reference
                // airport to this FBO's airport.
                Formulae.ComputeDistanceHeading(centerAirport.Latitude,
                    centerAirport.Longitude,
                    Airport.Latitude,
                    Airport.Longitude,
                    ref distance,
                    ref heading);
                DistanceToMe = distance;
                HeadingToMe = heading;
            }

            // The manage command is created for every FBO, including those owned by other
            // companies.
            ManageFBOCommand = new BaseCommand(() => Navigation.NavigateToManageFBO(fbo.Id));
        }
    }
}
