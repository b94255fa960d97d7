/*
 * Displays one airport boost as a level badge and builds its tooltip. Setting Boost copies its
 * Level and BoostType, marks the control active and recomputes the tooltip. Changing BoostType
 * alone also recomputes the tooltip, while IsActive, IsSmall and IsTiny choose which images and
 * which text are visible. The full tooltip looks up the boost's ownership and airport in
 * LocalAirportsCache and appends the effect text from the static GetCurrentBoostDisplay, which the
 * map boost rings also call.
 */
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    public partial class UCBoostLevel : UserControl
    {
        /// <summary>
        /// Picks the active or inactive outer image in the normal-size layout. It defaults to
        /// false, as no metadata is registered.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(UCBoostLevel));
        public bool IsActive
        {
            get
            {
                return (bool)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }

        /// <summary>
        /// Filled from Boost.Level whenever a non-null Boost is set, but it can also be set on its
        /// own.
        /// </summary>
        public static readonly DependencyProperty LevelProperty = DependencyProperty.Register("Level", typeof(int), typeof(UCBoostLevel));
        public int Level
        {
            get
            {
                return (int)GetValue(LevelProperty);
            }
            set
            {
                SetValue(LevelProperty, value);
            }
        }

        /// <summary>
        /// Set directly or copied from Boost. When Boost is null, a BoostType alone still yields a
        /// tooltip of its name and description.
        /// </summary>
        public static readonly DependencyProperty BoostTypeProperty = DependencyProperty.Register("BoostType", typeof(AirportBoostType), typeof(UCBoostLevel));
        public AirportBoostType BoostType
        {
            get
            {
                return (AirportBoostType)GetValue(BoostTypeProperty);
            }
            set
            {
                SetValue(BoostTypeProperty, value);
            }
        }

        /// <summary>
        /// A non-null value overwrites Level, BoostType and IsActive. A null value leaves them as
        /// they were and only recomputes the tooltip.
        /// </summary>
        public static readonly DependencyProperty BoostProperty = DependencyProperty.Register("Boost", typeof(AirportBoost), typeof(UCBoostLevel));
        public AirportBoost Boost
        {
            get
            {
                return (AirportBoost)GetValue(BoostProperty);
            }
            set
            {
                SetValue(BoostProperty, value);
            }
        }

        /// <summary>
        /// Swaps the inner and outer image pair for the single plain image; it has no effect while
        /// IsTiny is true.
        /// </summary>
        public static readonly DependencyProperty IsSmallProperty = DependencyProperty.Register("IsSmall", typeof(bool), typeof(UCBoostLevel));
        public bool IsSmall
        {
            get
            {
                return (bool)GetValue(IsSmallProperty);
            }
            set
            {
                SetValue(IsSmallProperty, value);
            }
        }

        /// <summary>
        /// Takes precedence over IsSmall and IsActive: it hides every image and the level text and
        /// shows only a small ellipse.
        /// </summary>
        public static readonly DependencyProperty IsTinyProperty = DependencyProperty.Register("IsTiny", typeof(bool), typeof(UCBoostLevel));
        public bool IsTiny
        {
            get
            {
                return (bool)GetValue(IsTinyProperty);
            }
            set
            {
                SetValue(IsTinyProperty, value);
            }
        }

        public UCBoostLevel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispatches on the property name. ComputeImages runs only when one of the three size or
        /// state flags actually changes value, so until then the initial visibilities stay
        /// untouched.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == "Boost")
            {
                if (Boost != null)
                {
                    // Assigning BoostType raises its own change and a second ComputeTooltip call.
                    // Assigning IsActive true triggers ComputeImages only if it was false before.
                    Level = Boost.Level;
                    BoostType = Boost.BoostType;
                    IsActive = true;
                }
                ComputeTooltip();
            }
            else if (e.Property.Name == "BoostType")
            {
                ComputeTooltip();
            }
            else if (e.Property.Name == "IsActive" || e.Property.Name == "IsSmall" || e.Property.Name == "IsTiny")
            {
                ComputeImages();
            }
        }

        private void ComputeImages()
        {
            if (IsTiny)
            {
                ImagePlain.Visibility = Visibility.Collapsed;
                ImageIn.Visibility = Visibility.Collapsed;
                ImageOutActive.Visibility = Visibility.Collapsed;
                ImageOutInactive.Visibility = Visibility.Collapsed;
                TextBlockLevel.Visibility = Visibility.Collapsed;
                EllipseTiny.Visibility = Visibility.Visible;
            }
            else
            {
                // Example: with IsSmall false and IsActive true, ImageIn, ImageOutActive and the
                // level text show; with IsSmall true, only ImagePlain and the text show, whatever
                // IsActive is.
                ImagePlain.Visibility = IsSmall ? Visibility.Visible : Visibility.Collapsed;
                ImageIn.Visibility = !IsSmall ? Visibility.Visible : Visibility.Collapsed;
                ImageOutActive.Visibility = !IsSmall && IsActive ? Visibility.Visible : Visibility.Collapsed;
                ImageOutInactive.Visibility = !IsSmall && !IsActive ? Visibility.Visible : Visibility.Collapsed;
                TextBlockLevel.Visibility = Visibility.Visible;
                EllipseTiny.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Chooses the tooltip in priority order: the full boost description when Boost is set,
        /// otherwise the type's name and description, otherwise none.
        /// </summary>
        private void ComputeTooltip()
        {
            if (Boost != null)
            {
                AirportOwnership ownership = LocalAirportsCache.Instance.GetOwnershipById(Boost.OwnershipId);
                // If the ownership or airport is not in the local cache, the method returns
                // without touching ToolTip, so any earlier tooltip remains.
                if(ownership == null)
                {
                    return;
                }
                Airport airport = LocalAirportsCache.Instance.GetAirportQuick(ownership.AirportId);
                if(airport == null)
                {
                    return;
                }
                string curNextBoostText = GetCurrentBoostDisplay(Boost, airport);
                // The first line names the boost type, level, airport ICAO, size and owner's
                // airline code; the second holds the effect text.
                ToolTip = $"{Boost.BoostType.Name} level {Boost.Level} at {airport.ICAO} (size {airport.Size}, owned by {ownership.Company.AirlineCode})\r\n{curNextBoostText}";
            }
            else if (BoostType != null)
            {
                ToolTip = BoostType.Name + "\r\n" + BoostType.Description;
            }
            else
            {
                ToolTip = null;
            }
        }

        /// <summary>
        /// Returns null for a null boost or for a short id that no case matches. Values come from
        /// SharedAirportBoostsBusiness and are formatted with P0, so 0.15 prints as a whole-number
        /// percentage such as 15%. Only the logistic center and FBO credit texts read airport.Size;
        /// the others depend on the level alone.
        /// </summary>
        public static string GetCurrentBoostDisplay(AirportBoost boost, Airport airport)
        {
            if (boost == null)
            {
                return null;
            }

            string text = null;
            switch (boost.BoostType.ShortId)
            {
                case AirportBoostShortId.LogisticCenter:
                    text = $"Bonus credits are granted for logistic center jobs with a payload departing from or going to the airport: +{SharedAirportBoostsBusiness.GetLogisticCenterBoostValue(boost.Level, airport.Size):P0}\r\n\r\nOnly best boost is applied if several are available.";
                    break;
                case AirportBoostShortId.Industry:
                    text = $"Efficiency of all factories located at this airport is increased: +{SharedAirportBoostsBusiness.GetIndustryBoostValue(boost.Level):P0}";
                    break;
                case AirportBoostShortId.XP:
                    text = $"Bonus XP are granted for in-sim flights departing from or landing at the airport: +{SharedAirportBoostsBusiness.GetXPBoostValue(boost.Level):P0}\r\n\r\nOnly best boost is applied if several are available.";
                    break;
                case AirportBoostShortId.FreelanceRoute:
                    text = $"All freelance routes and charter jobs departing from or landing at the airport gain the following:\r\n    Bonus credits: +{SharedAirportBoostsBusiness.GetFreelanceRoutesCreditsBoostValue(boost.Level):P0}\r\n\r\nAll freelance routes departing from or landing at the airport gain the following:\r\n    Freelance ranks increase faster: +{SharedAirportBoostsBusiness.GetFreelanceRoutesRanksBoostValue(boost.Level):P0}\r\n\r\nOnly best boost is applied if several are available.";
                    break;
                case AirportBoostShortId.RegularRoute:
                    text = $"Custom Company Routes departing from or landing at the airport gain the following:\r\n    Bonus credits: +{SharedAirportBoostsBusiness.GetRegularRoutesCreditsBoostValue(boost.Level):P0}\r\n    Route reliability increases faster: +{SharedAirportBoostsBusiness.GetRegularRoutesReliabilityBoostValue(boost.Level):P0}\r\n\r\nOnly best boost is applied if several are available.";
                    break;
                case AirportBoostShortId.FBO:
                    text = $"All FBOs constructed at the airport gain the following: \r\n    FBO Logistic Queries credits bonus: +{SharedAirportBoostsBusiness.GetFBOCreditsBoostValue(boost.Level, airport.Size):P0}\r\n    Aircraft maintenance are faster: +{SharedAirportBoostsBusiness.GetFBOMaintenanceBoostValue(boost.Level):P0}";
                    break;

            }
            return text;
        }
    }
}
