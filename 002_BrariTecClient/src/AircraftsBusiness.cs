/*
 * Turns aircraft data from the BrariTec.Api types into values the client displays: map and pion
 * image paths, class and status color strings, status texts, engine and class summaries, simulator
 * names and condition or fuel colors; one method also opens the compatible-addons dialog. The
 * class-based methods read AircraftClass.ShortName, testing ULM, MEP, SEP, SET and MET as
 * three-letter prefixes and GLD, JET, HEAVYJET and HELO as whole names. GetSimplifiedStatus feeds
 * GetSimplifiedStatusText and GetSimplifiedStatusColor. The class holds no state, so calls can
 * come in any order; only ShowCompatibleAddons reads GlobalData or touches the UI.
 */
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using System.Text;
using BrariTec.Api;
using System.Drawing;

namespace BrariTec.Client
{
    public static class AircraftsBusiness
    {
        #region Aircraft Addons

        /// <summary>
        /// Reads the addon currently loaded in the simulator, if any, and shows WAircraftTypeAddons
        /// for the given type as a modal child of the main window; the window receives null as the
        /// simulator addon when no simulator is connected.
        /// </summary>
        public static void ShowCompatibleAddons(AircraftType aircraftType)
        {
            // Updates the list based on current selected Addon in the Sim
            AircraftAddon addonInSimulator = null;
            // The simulator is queried only while connected, so the dialog still opens offline;
            // the query runs on the calling thread before the UI work is queued.
            if (GlobalData.Instance.SimLinkManager.SimConnector.IsConnected())
                addonInSimulator = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);

            // Display modal
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Built inside InvokeOnUIThread because WPF windows must be created and shown on
                // the UI thread; Owner plus CenterOwner centres it over the main window, and
                // ShowDialog blocks input to the owner until it closes.
                var contextWindow = new WAircraftTypeAddons(addonInSimulator, aircraftType);
                contextWindow.Owner = Application.Current.MainWindow;
                contextWindow.ResizeMode = ResizeMode.NoResize;
                contextWindow.WindowStyle = WindowStyle.ToolWindow;
                contextWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                contextWindow.ShowDialog();
            });
        }

        #endregion

        #region Images

        public static string GetAircraftImage(Aircraft aircraft)
        {
            // Delegates to the class overload, so the aircraft, its AircraftType and that type's
            // AircraftClass must all be non-null; there is no null guard here.
            return GetAircraftImage(aircraft.AircraftType.AircraftClass);
        }

        /// <summary>
        /// Checks run in order and stop at the first match: prefix codes accept longer names, so
        /// "SEP-2" gives SEP-BLACK.png, while GLD, JET, HEAVYJET and HELO must match exactly, and
        /// anything else gets 08.png. ShortName needs at least three characters, because the first
        /// test already calls Substring(0, 3), which throws ArgumentOutOfRangeException on shorter
        /// strings.
        /// </summary>
        public static string GetAircraftImage(AircraftClass aircraftClass)
        {
            string imageName;
            string shortNameClass = aircraftClass.ShortName;

            if (shortNameClass.Substring(0, 3) == "ULM")
                imageName = @"/Views/Images/MapAircrafts/ULM-BLACK.png";

            else if (shortNameClass.Substring(0, 3) == "MEP")
                imageName = @"/Views/Images/MapAircrafts/MEP-BLACK.png";

            else if (shortNameClass.Substring(0, 3) == "SEP")
                imageName = @"/Views/Images/MapAircrafts/SEP-BLACK.png";

            else if (shortNameClass == "GLD")
                imageName = @"/Views/Images/MapAircrafts/GLD.png";

            else if (shortNameClass.Substring(0, 3) == "SET")
                imageName = @"/Views/Images/MapAircrafts/SET.png";

            else if (shortNameClass.Substring(0, 3) == "MET")
                imageName = @"/Views/Images/MapAircrafts/MET.png";

            else if (shortNameClass == "JET")
                imageName = "/Views/Images/MapAircrafts/JET.png";

            else if (shortNameClass == "HEAVYJET")
                imageName = "/Views/Images/MapAircrafts/HEAVYJET.png";

            else if (shortNameClass == "HELO")
                imageName = @"/Views/Images/MapAircrafts/HELO-BLACK.png";
            else
                imageName = @"/Views/Images/MapAircrafts/08.png";

            return imageName;
        }

        #endregion

        #region Pion Images

        /// <summary>
        /// Same dispatch and the same three-character precondition as GetAircraftImage, but for
        /// pion images, several of them shared: ULM, GLD and HELO all give PION-HELO.png, and SET
        /// and MET both give PION-SET.png.
        /// </summary>
        public static string GetAircraftPionImage(Aircraft aircraft)
        {
            string imageName;
            string shortNameClass = aircraft.AircraftType.AircraftClass.ShortName;

            if (shortNameClass.Substring(0, 3) == "ULM")
                imageName = @"/Views/Images/MapAircrafts/PION-HELO.png";

            else if (shortNameClass.Substring(0, 3) == "MEP")
                imageName = @"/Views/Images/MapAircrafts/PION-MEP.png";

            else if (shortNameClass.Substring(0, 3) == "SEP")
                imageName = @"/Views/Images/MapAircrafts/PION-SEP.png";

            else if (shortNameClass == "GLD")
                imageName = @"/Views/Images/MapAircrafts/PION-HELO.png";

            else if (shortNameClass.Substring(0, 3) == "SET")
                imageName = @"/Views/Images/MapAircrafts/PION-SET.png";

            else if (shortNameClass.Substring(0, 3) == "MET")
                imageName = @"/Views/Images/MapAircrafts/PION-SET.png";

            else if (shortNameClass == "JET")
                imageName = "/Views/Images/MapAircrafts/PION-JET.png";

            else if (shortNameClass == "HEAVYJET")
                imageName = "/Views/Images/MapAircrafts/PION-HEAVYJET.png";

            else if (shortNameClass == "HELO")
                imageName = @"/Views/Images/MapAircrafts/PION-HELO.png";
            else
                imageName = @"/Views/Images/MapAircrafts/08.png";

            return imageName;
        }

        #endregion

        #region Aircraft Class Colors

        /// <summary>
        /// Returns a background color as text, either a #rrggbb hex code or a color name: null
        /// gives "Red", and classes with no entry here, such as ULM or GLD, fall through to
        /// "DarkGray". SET and MET share #cb3f1b. A non-null class still needs a ShortName of three
        /// or more characters for the Substring calls.
        /// </summary>
        public static string GetClassColor(AircraftClass aircraftClass)
        {
            if (aircraftClass == null)
                return "Red"; // Default Color

            string shortNameClass = aircraftClass.ShortName;

            if (shortNameClass.Substring(0, 3) == "MEP") return "#86dd2a";
            if (shortNameClass.Substring(0, 3) == "SEP") return "#64e5ff";
            if (shortNameClass.Substring(0, 3) == "SET" || shortNameClass.Substring(0, 3) == "MET") return "#cb3f1b";
            if (shortNameClass == "JET") return "#520559";
            if (shortNameClass == "HEAVYJET") return "#000000";
            if (shortNameClass == "HELO") return "#dac744";

            return "DarkGray"; // Default Color
        }

        /// <summary>
        /// Pairs with GetClassColor: SEP, MEP, GLD and HELO, whose backgrounds there are #64e5ff,
        /// #86dd2a, DarkGray and #dac744, get black text and every other class gets white. A null
        /// class gives "White" here but "Red" in GetClassColor.
        /// </summary>
        public static string GetAircraftClassForeColor(AircraftClass aircraftClass)
        {
            if (aircraftClass == null)
                return "White"; // Default Color

            const string blackColor = "Black";
            const string whiteColor = "White";

            string shortNameClass = aircraftClass.ShortName;

            if (shortNameClass.Substring(0, 3) == "SEP") return blackColor;
            if (shortNameClass.Substring(0, 3) == "MEP") return blackColor;
            if (shortNameClass == "GLD") return blackColor;
            if (shortNameClass == "HELO") return blackColor;

            return whiteColor;
        }
        #endregion

        #region Text Displays

        /// <summary>
        /// Builds a one-line status description. Only the InFlight case uses inFlightStatus; for
        /// other statuses the argument is ignored, and a status this switch does not list returns
        /// "Unknown activity".
        /// </summary>
        public static string GetStatusText(Aircraft aircraft, InFlightStatus? inFlightStatus = null)
        {
            string statusText = null;

            switch (aircraft.AircraftStatus)
            {
                // Idle
                case AircraftStatus.Idle:
                    statusText = "Idle";
                    break;

                // In Operation
                case AircraftStatus.InFlight:
                    statusText = "In Operation";
                    // With a phase the text becomes "In Operation - " plus the phase name, e.g.
                    // "In Operation - Level Flight"; without one it stays "In Operation".
                    if (inFlightStatus.HasValue)
                    {
                        statusText += " - ";
                        switch (inFlightStatus.Value)
                        {
                            case InFlightStatus.AircraftPreparation:
                                statusText += "Aircraft Preparation";
                                break;
                            case InFlightStatus.EngineOn:
                                statusText += "Engine On";
                                break;
                            case InFlightStatus.DepartureTaxi:
                                statusText += "Departure Taxi";
                                break;
                            case InFlightStatus.InitialClimb:
                                statusText += "Initial climb";
                                break;
                            case InFlightStatus.Climb:
                                statusText += "Climb";
                                break;
                            case InFlightStatus.LevelFlight:
                                statusText += "Level Flight";
                                break;
                            case InFlightStatus.Descent:
                                statusText += "Descent";
                                break;
                            case InFlightStatus.Approach:
                                statusText += "Approach";
                                break;
                            case InFlightStatus.ArrivalTaxi:
                                statusText += "Arrival Taxi";
                                break;
                            case InFlightStatus.EngineOff:
                                statusText += "Engine Off";
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                // Maintenance
                case AircraftStatus.Maintenance:
                    statusText = aircraft.MaintenanceDisplay;
                    break;

                // Apron Work
                case AircraftStatus.ApronWork:
                    statusText = "ApronWork";
                    break;

                // Warping
                case AircraftStatus.Warp:
                    // The time shown is LastStatusChange plus CurrentStatusDurationInMinutes, i.e.
                    // when the warp ends: a change at 14:00 with a 90-minute duration reads "In
                    // Warp until" followed by 15:30 on that date, formatted by DateTime.ToString
                    // in the current culture.
                    DateTime warpingStartDateTime = aircraft.LastStatusChange.Add(TimeSpan.FromMinutes(aircraft.CurrentStatusDurationInMinutes));
                    statusText = "In Warp until " + warpingStartDateTime.ToString();
                    break;

                // Ferry
                case AircraftStatus.Transport:
                    // Same end-time sum as the warp case: a 45-minute ferry from 09:30 reads
                    // "Ferry until" with 10:15.
                    DateTime ferryStartDateTime = aircraft.LastStatusChange.Add(TimeSpan.FromMinutes(aircraft.CurrentStatusDurationInMinutes));
                    statusText = "Ferry until " + ferryStartDateTime.ToString();
                    break;

                default:
                    statusText = "Unknown activity";
                    break;
            }
            return statusText;
        }

        /// <summary>
        /// Three-way grouping of AircraftStatus produced by GetSimplifiedStatus and read by the
        /// simplified text and color helpers.
        /// </summary>
        public enum SimplifiedAircraftStatus
        {
            Idle, InOperations, Maintenance
        }

        /// <summary>
        /// Appends a file name for the status to the /Views/Images/AircraftStatus/ folder path;
        /// statuses not listed get working.png.
        /// </summary>
        public static string GetStatusImage(VMGlobalAircraft aircraft)
        {
            string imageName = "/Views/Images/AircraftStatus/";
            switch (aircraft.AircraftStatus)
            {
                // Idle
                case AircraftStatus.Idle:
                    imageName += "ready.png";
                    break;

                // In Operation
                case AircraftStatus.InFlight:
                    // Only AI-controlled aircraft with a known phase are split into taxi.png for
                    // ground phases (preparation, engine on or off, taxi) and flying.png for
                    // airborne ones; any other in-flight aircraft is shown as flying.
                    if (aircraft.IsControlledByAI && aircraft.InFlightStatus.HasValue)
                    {
                        switch (aircraft.InFlightStatus)
                        {
                            case InFlightStatus.AircraftPreparation:
                            case InFlightStatus.EngineOn:
                            case InFlightStatus.DepartureTaxi:
                            case InFlightStatus.ArrivalTaxi:
                            case InFlightStatus.EngineOff:
                                imageName += "taxi.png";
                                break;
                            case InFlightStatus.InitialClimb:
                            case InFlightStatus.Climb:
                            case InFlightStatus.LevelFlight:
                            case InFlightStatus.Descent:
                            case InFlightStatus.Approach:
                                imageName += "flying.png";
                                break;
                        }
                    }
                    else
                    {
                        imageName += "flying.png";
                    }
                    break;

                // Maintenance
                case AircraftStatus.Maintenance:
                    imageName += "maintenance.png";
                    break;

                // Apron Work
                case AircraftStatus.ApronWork:
                    imageName += "chargement.png";
                    break;

                // Warping
                case AircraftStatus.Warp:
                    imageName += "warp.png";
                    break;

                // Ferry
                case AircraftStatus.Transport:
                    imageName += "transport.png";
                    break;

                default:
                    imageName += "working.png";
                    break;
            }
            return imageName;
        }
        /// <summary>
        /// Returns a color name per status; Warp and Transport share Purple and any other status
        /// gets Black.
        /// </summary>
        public static string GetStatusColor(Aircraft aircraft)
        {
            switch (aircraft.AircraftStatus)
            {
                case AircraftStatus.Idle:
                    return "Green";
                case AircraftStatus.InFlight:
                    return "Cyan";
                case AircraftStatus.Maintenance:
                    return "Red";
                case AircraftStatus.ApronWork:
                    return "Orange";
                case AircraftStatus.Warp:
                    return "Purple";
                case AircraftStatus.Transport:
                    return "Purple";
                default:
                    return "Black";
            }
        }

        /// <summary>
        /// Idle stays Idle, ApronWork and InFlight count as InOperations, and Maintenance plus
        /// every other status, including Warp and Transport, lands in Maintenance.
        /// </summary>
        public static SimplifiedAircraftStatus GetSimplifiedStatus(VMGlobalAircraft aircraft)
        {
            SimplifiedAircraftStatus statusblockID;
            switch (aircraft.AircraftStatus)
            {
                case AircraftStatus.Idle:
                    statusblockID = SimplifiedAircraftStatus.Idle;
                    break;
                case AircraftStatus.ApronWork:
                case AircraftStatus.InFlight:
                    statusblockID = SimplifiedAircraftStatus.InOperations;
                    break;
                case AircraftStatus.Maintenance:
                    statusblockID = SimplifiedAircraftStatus.Maintenance;
                    break;
                default:
                    statusblockID = SimplifiedAircraftStatus.Maintenance;
                    break;
            }
            return statusblockID;
        }

        /// <summary>
        /// A value outside the three enum members returns the empty string, since the switch has no
        /// default.
        /// </summary>
        public static string GetSimplifiedStatusText(SimplifiedAircraftStatus status)
        {
            string text = "";
            switch (status)
            {
                case SimplifiedAircraftStatus.Idle:
                    text = "Idle";
                    break;
                case SimplifiedAircraftStatus.InOperations:
                    text = "In Operation";
                    break;
                case SimplifiedAircraftStatus.Maintenance:
                    text = "Maintenance";
                    break;
            }
            return text;
        }

        /// <summary>
        /// ToKnownColor().ToString() yields the KnownColor enum name, so LightBlue gives
        /// "LightBlue"; a value outside the enum keeps the initial Black.
        /// </summary>
        public static string GetSimplifiedStatusColor(SimplifiedAircraftStatus status)
        {
            System.Drawing.Color color = System.Drawing.Color.Black;
            switch (status)
            {
                case SimplifiedAircraftStatus.Idle:
                    color = System.Drawing.Color.Green;
                    break;
                case SimplifiedAircraftStatus.InOperations:
                    color = System.Drawing.Color.LightBlue;
                    break;
                case SimplifiedAircraftStatus.Maintenance:
                    color = System.Drawing.Color.Red;
                    break;

            }
            return color.ToKnownColor().ToString();
        }

        /// <summary>
        /// One line per engine, ordered by Number, showing its hours against the type's
        /// TimeBetweenOverhaul; N0 rounds to whole numbers with the current culture's group
        /// separator. Engines with 120 and 1500 hours and a TBO of 2000 give "#1: 120/2,000 hours"
        /// and "#2: 1,500/2,000 hours" on two lines; null or empty Engines give an empty string.
        /// </summary>
        public static string BuildEnginesHoursDisplay(Aircraft aircraft)
        {
            string strEnginesHours = "";
            if (aircraft.Engines != null)
            {
                foreach (var eng in aircraft.Engines.OrderBy(e => e.Number))
                {
                    strEnginesHours += string.Format("#{0}: {1:N0}/{2:N0} hours\n",
                        eng.Number, eng.EngineHours, aircraft.AircraftType.TimeBetweenOverhaul);
                }

                // Drops the trailing newline added by the loop; the guard keeps Substring from
                // getting a length of -1 when there are no engines.
                if (strEnginesHours != "")
                    strEnginesHours = strEnginesHours.Substring(0, strEnginesHours.Length - 1);
            }
            return strEnginesHours;
        }

        /// <summary>
        /// Condition and MaxCondition are scaled by 100, so they are read as fractions: 0.873 and
        /// 1.0 give "#1: 87/100%". AppendLine ends each line with Environment.NewLine and the final
        /// Trim strips the last one, so null or empty Engines give an empty string.
        /// </summary>
        public static string BuildEnginesConditionDisplay(Aircraft aircraft)
        {
            StringBuilder sb = new StringBuilder();
            if (aircraft.Engines != null)
            {

                foreach (var eng in aircraft.Engines.OrderBy(e => e.Number))
                {
                    sb.AppendLine(string.Format("#{0}: {1:N0}/{2:N0}%", eng.Number, eng.Condition * 100, eng.MaxCondition * 100));
                }
            }

            return sb.ToString().Trim('\r', '\n');
        }

        /// <summary>
        /// Combines an engine-kind word with an engine-count phrase. A HELO class replaces the
        /// engine kind with "Helicopter"; a null AircraftClass fails that test through ?. and falls
        /// to engineType. Example: engineType 1 with numberOfEngines 2 gives "Jet 2 Engines", and
        /// HELO with one engine gives "Helicopter Single Engine".
        /// </summary>
        public static string BuildClassDisplay(AircraftType aircraftType)
        {
            string strClass = "";
            if (aircraftType.AircraftClass?.ShortName == "HELO")
            {
                strClass = "Helicopter";
            }
            else
            {
                // engineType codes 0 to 4 map to piston, jet, sailplane, turbine and rocket; any
                // other code, including negatives, is shown as Turboprop.
                switch (aircraftType.engineType)
                {

                    case 0:
                        strClass = "Piston";
                        break;
                    case 1:
                        strClass = "Jet";
                        break;

                    case 2:
                        strClass = "Sailplane";
                        break;

                    case 3:
                        strClass = "Turbine ";
                        break;

                    case 4:
                        strClass = "Rocket";
                        break;

                    default:
                        strClass = "Turboprop";
                        break;
                }
            }
            // The count suffix is appended whatever the engine kind; five or more engines, or a
            // negative count, read "Many Engines".
            switch (aircraftType.numberOfEngines)
            {

                case 0:
                    strClass += " No Engine";
                    break;

                case 1:
                    strClass += " Single Engine";
                    break;

                case 2:
                    strClass += " 2 Engines";
                    break;

                case 3:
                    strClass += " 3 Engines ";
                    break;

                case 4:
                    strClass += " 4 Engines";
                    break;

                default:
                    strClass += " Many Engines";
                    break;

            }

            return strClass;
        }

        /// <summary>
        /// Codes 5 and 11, like any code not listed, give "Unknown Simulator".
        /// GetSimulatorShortVersion switches on the same codes, so a new code must be added to
        /// both.
        /// </summary>
        public static string GetSimulatorVersion(int value)
        {
            string strValue = "";
            switch (value)
            {
                case 1:
                    strValue = "FS98";
                    break;

                case 2:
                    strValue = "FS2000";
                    break;

                case 3:
                    strValue = "CFS2";
                    break;

                case 4:
                    strValue = "CFS1";
                    break;

                case 6:
                    strValue = "FS2002";
                    break;

                case 7:
                    strValue = "FS2004";
                    break;

                case 8:
                    strValue = "FSX";
                    break;

                case 9:
                    strValue = "ESP";
                    break;

                case 10:
                    strValue = "Prepar3DV3";
                    break;

                case 12:
                    strValue = "Prepar3DV4";
                    break;

                case 111:
                    strValue = "X-Plane";
                    break;

                case 2020:
                    strValue = "MSFS2020";
                    break;

                default:
                    strValue = "Unknown Simulator";
                    break;
            }

            return strValue;
        }

        /// <summary>
        /// Short labels for the same codes as GetSimulatorVersion; only 10, 12, 111 and 2020 differ
        /// from the long names, and an unknown code gives "?".
        /// </summary>
        public static string GetSimulatorShortVersion(int value)
        {
            string strValue = "";
            switch (value)
            {
                case 1:
                    strValue = "FS98";
                    break;

                case 2:
                    strValue = "FS2000";
                    break;

                case 3:
                    strValue = "CFS2";
                    break;

                case 4:
                    strValue = "CFS1";
                    break;

                case 6:
                    strValue = "FS2002";
                    break;

                case 7:
                    strValue = "FS2004";
                    break;

                case 8:
                    strValue = "FSX";
                    break;

                case 9:
                    strValue = "ESP";
                    break;

                case 10:
                    strValue = "P3Dv3";
                    break;

                case 12:
                    strValue = "P3Dv4+";
                    break;

                case 111:
                    strValue = "XP11";
                    break;

                case 2020:
                    strValue = "MSFS";
                    break;

                default:
                    strValue = "?";
                    break;
            }

            return strValue;
        }

        #endregion

        #region Colors

        /// <summary>
        /// Condition is a fraction from 0 to 1, banded with strict greater-than tests: 0.95 gives
        /// GreenYellow, exactly 0.90 drops to Yellow, 0.5 gives Red and 0.1 or less gives
        /// DarkViolet. The returned text is the KnownColor name.
        /// </summary>
        public static string GetConditionColor(double condition)
        {
            System.Drawing.Color color;
            // Main Condition Color
            if (condition > 0.90)
                color = System.Drawing.Color.GreenYellow;
            else if (condition > 0.75)
                color = System.Drawing.Color.Yellow;
            else if (condition > 0.6)
                color = System.Drawing.Color.Orange;
            else if (condition > 0.4)
                color = System.Drawing.Color.Red;
            else if (condition > 0.3)
                color = System.Drawing.Color.DarkRed;
            else if (condition > 0.1)
                color = System.Drawing.Color.Violet;
            else
                color = System.Drawing.Color.DarkViolet;
            return color.ToKnownColor().ToString();
        }

        /// <summary>
        /// Same banding for fuel, with percent also a 0 to 1 fraction: 0.2 falls in the over-0.15
        /// band and gives Orange, and 0.03 or below gives Black.
        /// </summary>
        public static string GetFuelLevelColor(double percent)
        {
            System.Drawing.Color color;
            if (percent > 0.50)
                color = System.Drawing.Color.GreenYellow;
            else if (percent > 0.30)
                color = System.Drawing.Color.Yellow;
            else if (percent > 0.15)
                color = System.Drawing.Color.Orange;
            else if (percent > 0.08)
                color = System.Drawing.Color.Red;
            else if (percent > 0.03)
                color = System.Drawing.Color.Violet;
            else
                color = System.Drawing.Color.Black;

            return color.ToKnownColor().ToString(); ;
        }

        /// <summary>
        /// Any nonzero fuelType shows as JET and zero as 100LL; AircraftType must be non-null.
        /// </summary>
        public static string GetFuelTypeDisplay(Aircraft ac)
        {
            if (ac.AircraftType.fuelType != 0)
                return "JET";
            else
                return "100LL";
        }

        #endregion
    }
}
