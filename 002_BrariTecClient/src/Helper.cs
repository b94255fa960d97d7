/*
 * Static UI helpers for the client: colour and icon choices for statuses, ratings, pay and expiry
 * times, time and text formatting, map and image setup, desktop alerts and sounds. Methods that
 * touch WPF objects (alerts, the shared media player) run their work through the application
 * dispatcher, so they can be called from any thread. The map helpers share state through
 * LocalConf: SetupMap reads the default ArcGIS mode from it and the Unloaded handler it attaches
 * writes the last mode back. Alerts and interface sounds are gated by LocalConf flags read at call
 * time.
 */
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using BrariTec.Api;

namespace BrariTec.Client
{

    public static partial class Helper
    {

        /// <summary>
        /// One shared manager places every notification from DisplayNotification in the top-left
        /// screen area, so alerts stack in a single region rather than each getting its own.
        /// </summary>
        public static RadDesktopAlertManager DesktopAlertManager = new RadDesktopAlertManager(AlertScreenPosition.TopLeft);

        public delegate void SimpleDelegate();

        /// <summary>
        /// Needs both conditions: an airport with a helipad that also has runways is not treated as
        /// a heliport.
        /// </summary>
        public static bool AirportIsHeliport(Airport airport)
        {
            return airport.HasNoRunways && airport.HasHelipad;
        }
        /// <summary>
        /// Three outcomes: onboarding while advanced management is still locked, then freelance or
        /// advanced depending on the current mode. GetCompanyCurrentModeTooltip keeps the same
        /// branching, so the icon and its tooltip always agree.
        /// </summary>
        public static string GetCompanyCurrentModeIcon(Company company)
        {
            if (company.IsAdvancedManagementModeUnlocked)
            {
                if (company.ManagementMode == BrariTec.Api.ManagementMode.Freelance)
                    return "/Views/Freelance/Dashboard/Images/icon_freelance.png";
                else
                    return "/Views/Freelance/Dashboard/Images/icon_advanced.png";
            }
            else
            {
                return "/Views/Freelance/Dashboard/Images/icon_onboarding.png";
            }
        }

        /// <summary>
        /// Mirrors GetCompanyCurrentModeIcon branch for branch; a change to one set of conditions
        /// belongs in the other too.
        /// </summary>
        public static string GetCompanyCurrentModeTooltip(Company company)
        {
            if (company.IsAdvancedManagementModeUnlocked)
            {
                if (company.ManagementMode == BrariTec.Api.ManagementMode.Freelance)
                    return "Freelance Career mode:\r\nworking as a freelance pilot. Your company is on hold.";
                else
                    return "Advanced Career mode:\r\nall management features available.";
            }
            else
            {
                return "Onboarding mode:\r\nWorking as a freelance pilot to got more credits to start your company.";
            }
        }

        /// <summary>
        /// Shifts a time of day by the airport's UTC offset in seconds and folds the result back by
        /// one day when it leaves the 24-hour range. Example: 23:00 with an offset of 7200 s gives
        /// 25 h, folded to 01:00; 01:00 with -10800 s gives -2 h, folded to 22:00.
        /// </summary>
        public static TimeSpan ComputeLocalTime(TimeSpan time, Airport airport)
        {
            // Without an airport or a known offset, the time is returned unchanged rather than
            // guessed.
            if (airport == null || !airport.TimeOffsetInSec.HasValue)
                return time;

            TimeSpan localTime = TimeSpan.FromHours(time.TotalHours + airport.TimeOffsetInSec.Value / 3600d);
            if (localTime < TimeSpan.Zero)
                localTime = localTime.Add(TimeSpan.FromHours(24));
            else if (localTime > TimeSpan.FromHours(24))
                localTime = localTime.Add(TimeSpan.FromHours(-24));

            return localTime;
        }

        /// <summary>
        /// Maps each flight phase to a hex colour; some neighbouring phases share one (taxi out and
        /// take-off, approach and landing). Any status not listed falls through to the named colour
        /// "Black".
        /// </summary>
        public static string GetInFlightStatusColor(InFlightStatus s)
        {
            switch (s)
            {
                case InFlightStatus.AircraftPreparation:
                    return "#12baff";
                case InFlightStatus.EngineOn:
                    return "#0fb5fa";
                case InFlightStatus.DepartureTaxi:
                    return "#0f84b4";
                case InFlightStatus.TakeOff:
                    return "#0f84b4";
                case InFlightStatus.InitialClimb:
                    return "#daa642";
                case InFlightStatus.Climb:
                    return "#d9ba7e";
                case InFlightStatus.LevelFlight:
                    return "#062838";
                case InFlightStatus.Descent:
                    return "#193806";
                case InFlightStatus.Approach:
                    return "#367b0b";
                case InFlightStatus.Landing:
                    return "#367b0b";
                case InFlightStatus.ArrivalTaxi:
                    return "#61E70D";
                case InFlightStatus.EngineOff:
                    return "#A3A3A3";
            }
            return "Black";
        }

        /// <summary>
        /// Scales the pay per pound per distance by 1000 and picks a colour band; bounds are
        /// exclusive upper limits. Example: 0.012 becomes 12, which is not below 10 but is below
        /// 15, giving "#85c294"; 40 or more gives "#8078b7".
        /// </summary>
        public static string GetPayPerLbsPerNMColor(double valuePerLbsPerDistance)
        {
            double value = valuePerLbsPerDistance * 1000;
            string colorHex = null;
            if (value < 10)
                colorHex = "#c4d986";
            else
        if (value < 15)
                colorHex = "#85c294";
            else
        if (value < 20)
                colorHex = "#9ed5e5";
            else
        if (value < 30)
                colorHex = "#4aa3db";
            else
        if (value < 40)
                colorHex = "#c1c7e6";
            else
                colorHex = "#8078b7";

            return colorHex;
        }

        /// <summary>
        /// Sets up an ArcGIS map provider for the map
        /// </summary>
        /// <param name="map">The map to configure</param>
        /// <returns>The Provider</returns>
        public static MapProviderBase SetupMap(RadMap map)
        {
            // Tile caching is turned off on the provider; the request cache level is left at the
            // system default.
            var provider = new ArcGisMapProvider();
            provider.IsTileCachingEnabled = false;
            provider.RequestCacheLevel = System.Net.Cache.RequestCacheLevel.Default;
            // The mode comes from LocalConf, where Map_Unloaded stored the mode of the last map
            // closed.
            provider.Mode = LocalConf.Current.ArcGisDefaultMapMode;
            map.Provider = provider;
            // Subscribing here is what lets Map_Unloaded keep the mode; a provider assigned to a
            // map some other way does not record its mode.
            map.Unloaded += Map_Unloaded;
            return provider;
        }

        /// <summary>
        /// Keeps the mode last shown on an ArcGIS map as the default, so the next map set up opens
        /// in it; it reaches the disk the next time LocalConf is saved.
        /// </summary>
        private static void Map_Unloaded(object sender, RoutedEventArgs e)
        {
            var provider = (sender as RadMap)?.Provider as ArcGisMapProvider;
            if (provider != null)
            {
                LocalConf.Current.ArcGisDefaultMapMode = provider.Mode;
            }
        }

        /// <summary>
        /// Returns false without touching the map when there is nothing to fit or the map has no
        /// positive size; otherwise sets the view and returns true.
        /// </summary>
        public static bool SetBestView(RadMap map, List<Location> locations)
        {
            if (map == null || map.Width <= 0 || map.Height <= 0 || locations == null || locations.Count == 0)
            {
                return false;
            }

            // Duplicates are removed first so that several entries at one place count as a single
            // location and take the centring path below.
            locations = locations.Distinct(new TelerikLocationEqualityComparer()).ToList();
            // With one location only the centre moves; the zoom level is left as it was.
            if (locations.Count == 1)
            {
                map.Center = locations.First();
                return true;
            }

            // Stays the default rectangle if no non-empty corner is found, and is then passed as
            // is to SetView.
            LocationRect bounds = new LocationRect();

            Location NE = Location.Empty;
            Location SW = Location.Empty;
            // Builds the bounding box by tracking the highest latitude and longitude in NE and the
            // lowest in SW. An empty location replaces a corner that is still empty but never
            // widens a set one.
            foreach (var location in locations)
            {
                if (NE.IsEmpty)
                {
                    NE = location;
                }
                else if (!location.IsEmpty)
                {
                    NE.Latitude = Math.Max(NE.Latitude, location.Latitude);
                    NE.Longitude = Math.Max(NE.Longitude, location.Longitude);
                }

                if (SW.IsEmpty)
                {
                    SW = location;
                }
                else if (!location.IsEmpty)
                {
                    SW.Latitude = Math.Min(SW.Latitude, location.Latitude);
                    SW.Longitude = Math.Min(SW.Longitude, location.Longitude);
                }
            }

            if (!NE.IsEmpty && !SW.IsEmpty)
            {
                // Two airports with identical location ?!
                if (Math.Abs(NE.Latitude - SW.Latitude) <= 0.0001)
                    NE.Latitude += 0.0001;
                // Widening NE by 0.0001 degree on a near-zero span gives the rectangle a real
                // height and width to zoom to.
                if (Math.Abs(NE.Longitude - SW.Longitude) <= 0.0001)
                    NE.Longitude += 0.0001;

                bounds = new LocationRect(NE, SW);

                // This seems to happen when map is not fully loaded when calling the method
                if (bounds.IsEmpty)
                {
                    // Fallback to a best quess
                    bounds = new LocationRect(
                        new Location(bounds.North + map.ActualHeight / 2, bounds.West - map.ActualWidth / 2),
                        new Location(bounds.North - map.ActualHeight / 2, bounds.West + map.ActualWidth / 2)
                        );
                }
            }

            map.SetView(bounds);
            return true;
        }


        /// <summary>
        /// Builds a new SimAircraftStatus from another instance, assigning each listed property
        /// from the source. ExtensionData is set to null instead of carried over, so any
        /// unrecognised data attached to the source is not sent along.
        /// </summary>
        public static BrariTec.Api.SimAircraftStatus SimAircraftToWebServiceModel(BrariTec.Api.SimAircraftStatus e)
        {
            return new BrariTec.Api.SimAircraftStatus()
            {
                AircraftAIRFile = e.AircraftAIRFile,
                AircraftName = e.AircraftName,
                AircraftType = e.AircraftType,
                AirpeedKnots = e.AirpeedKnots,
                AltimeterAltitude = e.AltimeterAltitude,
                AltimeterSetting = e.AltimeterSetting,
                Altitude = e.Altitude,
                ApMasterSwitch = e.ApMasterSwitch,
                Bank = e.Bank,
                BearingToDestination = e.BearingToDestination,
                Compass = e.Compass,
                DistanceFromDestination = e.DistanceFromDestination,
                Eng1FF = e.Eng1FF,
                Eng2FF = e.Eng2FF,
                Eng3FF = e.Eng3FF,
                Eng4FF = e.Eng4FF,
                FSTime = e.FSTime,
                FSZuluTime = e.FSZuluTime,
                FuelIsUnlimited = e.FuelIsUnlimited,
                FuelTotalGallons = e.FuelTotalGallons,
                FuelTotalWeight = e.FuelTotalWeight,
                FuelWeight = e.FuelWeight,
                GForce = e.GForce,
                HasAborted = e.HasAborted,
                HasCrashed = e.HasCrashed,
                InternationalUnits = e.InternationalUnits,
                IsConnected = e.IsConnected,
                IsPaused = e.IsPaused,
                Latitude = e.Latitude,
                LoadedWeight = e.LoadedWeight,
                Longitude = e.Longitude,
                OverspeedWarning = e.OverspeedWarning,
                PayLoadDisplay = e.PayLoadDisplay,
                Pitch = e.Pitch,
                PlaneOnGround = e.PlaneOnGround,
                PlaneOnRunway = e.PlaneOnRunway,
                PressureAltitude = e.PressureAltitude,
                RadioAltitude = e.RadioAltitude,
                SimulationRate = e.SimulationRate,
                StallWarning = e.StallWarning,
                StatusDisplay = e.StatusDisplay,
                TotalVelocity = e.TotalVelocity,
                VerticalSpeed = e.VerticalSpeed,
                VerticalSpeedAtTouchdown = e.VerticalSpeedAtTouchdown,
                ZeroFuelWeight = e.ZeroFuelWeight,
                FlapsLevel = e.FlapsLevel,
                GroundSpeed = e.GroundSpeed,
                Slew = e.Slew,
                TrueAirspeed = e.TrueAirspeed,
                WindDirection = e.WindDirection,
                WindGustKT = e.WindGustKT,
                WindSpeedKT = e.WindSpeedKT,
                EnginesCylinderHeadTemperatureAverage = e.EnginesCylinderHeadTemperatureAverage,
                EnginesOilPressurePsfAverage = e.EnginesOilPressurePsfAverage,
                EnginesOilTemperatureAverage = e.EnginesOilTemperatureAverage,
                ExtensionData = null,
                EnginesRPMAverage = e.EnginesRPMAverage,
                EnginesThrottleAverage = e.EnginesThrottleAverage,
                EnginesTorqueAverage = e.EnginesTorqueAverage,
                InCloud = e.InCloud,
                TimeOfDay = e.TimeOfDay,
                VisibilityInMeters = e.VisibilityInMeters,
                EnginesAreOff = e.EnginesAreOff,
                HeadingMagnetic = e.HeadingMagnetic,
                HeadingTrue = e.HeadingTrue,
                PressurizationCabinAltitudeInFeet = e.PressurizationCabinAltitudeInFeet,
                RealismCrashDetection = e.RealismCrashDetection,
                TowConnection = e.TowConnection,
                UnlimitedFuel = e.UnlimitedFuel,
                LightBeaconOn = e.LightBeaconOn,
                LightLandingOn = e.LightLandingOn,
                LightNavOn = e.LightNavOn,
                LightStrobeOn = e.LightStrobeOn,
                LightTaxiOn = e.LightTaxiOn,
                LandingGearIsDown = e.LandingGearIsDown
            };
        }

        /// <summary>
        /// Thresholds are strict, so a value exactly on a boundary takes the lower band: 0.9 gives
        /// "#001c3c", 0.5 gives "#33c5ff". Values of 0.1 or less, including negatives, give "RED".
        /// </summary>
        public static string GetStandardRatingColor(double value)
        {
            if (value > 0.9)
            {
                return "#000000";
            }
            else if (value > 0.8)
            {
                return "#001c3c";
            }
            else if (value > 0.7)
            {
                return "#224baa";
            }
            else if (value > 0.5)
            {
                return "#366ae2";
            }
            else if (value > 0.3)
            {
                return "#33c5ff";
            }
            else if (value > 0.1)
            {
                return "#E0ECF8";
            }
            else
            {
                return "RED";
            }
        }

        /// <summary>
        /// Returns either a known colour name such as "Cyan" or a hex string, depending on the
        /// band. The long-period scale stretches the upper bands (30, 15 and 7 days instead of 7, 5
        /// and 2) but keeps the same bands from one day down.
        /// </summary>
        public static string RemaintingTimeColor(DateTime? expirationDate, bool isLongPeriod = false)
        {
            if (expirationDate != null)
            {
                // Measured against UTC now, so expirationDate must be in UTC for the bands to be
                // right.
                TimeSpan remaining = expirationDate.Value - DateTime.UtcNow;
                Color col;

                // Example on the short scale: 3 days left is over 2 days, giving YellowGreen; on
                // the long scale the same 3 days is only over 1 day, giving Yellow.
                if (!isLongPeriod)
                {
                    if (remaining > new TimeSpan(7, 0, 0, 0))
                        col = Color.Cyan;
                    else if (remaining > new TimeSpan(5, 0, 0, 0))
                        col = Color.Green;
                    else
                    if (remaining > new TimeSpan(2, 0, 0, 0))
                        col = Color.YellowGreen;
                    else
                    if (remaining > new TimeSpan(1, 0, 0, 0))
                        col = Color.Yellow;
                    else
                    if (remaining > new TimeSpan(0, 12, 0, 0))
                        col = Color.Orange;
                    else
                    if (remaining > new TimeSpan(0, 3, 0, 0))
                        return "#DD5757";
                    else
                    if (remaining > new TimeSpan(0, 1, 0, 0))
                        return "#9F5EEA";
                    else
                    {
                        // Reached with one hour or less left, which includes dates already past.
                        col = Color.Black;
                    }
                }
                else
                {
                    if (remaining > new TimeSpan(30, 0, 0, 0))
                        col = Color.Cyan;
                    else if (remaining > new TimeSpan(15, 0, 0, 0))
                        col = Color.PaleGreen;
                    else
                    if (remaining > new TimeSpan(7, 0, 0, 0))
                        col = Color.YellowGreen;
                    else
                    if (remaining > new TimeSpan(1, 0, 0, 0))
                        col = Color.Yellow;
                    else
                    if (remaining > new TimeSpan(0, 12, 0, 0))
                        col = Color.Orange;
                    else
                    if (remaining > new TimeSpan(0, 3, 0, 0))
                        return "#DD5757";
                    else
                    if (remaining > new TimeSpan(0, 1, 0, 0))
                        return "#9F5EEA";
                    else
                    {
                        col = Color.Black;
                    }
                }

                // Converts the System.Drawing colour to its known-colour name, for example
                // Color.Orange to "Orange".
                return col.ToKnownColor().ToString();
            }
            else
            {
                // No expiration date is treated like plenty of time left and shown in cyan.
                return Color.Cyan.ToKnownColor().ToString();
            }
        }

        /// <summary>
        /// Scales so the longer side equals maxSize while keeping the aspect ratio; an image
        /// already within maxSize on both sides is redrawn at its own size. Example: 2000x1000 with
        /// maxSize 500 gives factor 2 and 500x250; a square 1000x1000 takes the else branch and
        /// gives 500x500.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int maxSize)
        {
            var width = image.Width;
            var height = image.Height;
            if (image.Width > maxSize || image.Height > maxSize)
            {
                if (image.Width > image.Height)
                {
                    width = maxSize;
                    var factor = (double)image.Width / image.Height;
                    height = (int)(width / factor);
                }
                else
                {
                    height = maxSize;
                    var factor = (double)image.Height / image.Width;
                    width = (int)(height / factor);
                }
            }

            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Carries the source DPI over so the resized bitmap keeps the same physical scale
            // metadata.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy overwrites destination pixels instead of blending, so transparent
                // source areas stay transparent.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // Mirrored tiling at the edges keeps high-quality bicubic sampling from
                    // pulling in a dark fringe from outside the image.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Shows a notification with an "Open" menu entry that runs the notification's detail
        /// command with the notification itself as parameter.
        /// </summary>
        public static void DisplayPush(VMNotification log)
        {
            var menu = "Open";

            // When already on the UI thread, Dispatcher.Invoke runs the delegate directly, so the
            // nested Invoke in DisplayNotification does not block.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Helper.DisplayNotification("Notification", log.Title, menu, log.DetailCommand, log);
            }));
        }

        public static void DisplayNotification(string title, string text, String menuText, ICommand menuCommand, Object menuCommandParameter)
        {

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {

                // The setting is read each time on the UI thread, so turning notifications off
                // takes effect for the next alert.
                if (LocalConf.Current.DisplayNotifications)
                {
                    var mgr = Helper.DesktopAlertManager;
                    mgr.AlertReused += OpenAlertArea;

                    RadDesktopAlert radDesktopAlert = new RadDesktopAlert();
                    radDesktopAlert.Width = 250;
                    radDesktopAlert.Header = title;
                    radDesktopAlert.Content = text;

                    // The alert's button area holds a single menu item wired to the caller's
                    // command and parameter.
                    AlertMenu alertMenu = new AlertMenu();
                    AlertMenuItem alertMenuItem = new AlertMenuItem();
                    alertMenuItem.Header = menuText;
                    alertMenuItem.Command = menuCommand;
                    alertMenuItem.CommandParameter = menuCommandParameter;

                    alertMenu.Items.Add(alertMenuItem);
                    radDesktopAlert.AlertButtonsTemplate = alertMenu;

                    mgr.Show(radDesktopAlert);
                }
            }));
        }

        /// <summary>
        /// Raised by the manager when it shows an alert again in its area. The alert is already in
        /// view there and carries its own Open item, so nothing more is opened: the main window
        /// is not activated, which would take the focus from the simulator during a flight.
        /// </summary>
        private static void OpenAlertArea(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The caller supplies the sound stream; SoundPlayer.Play starts playback without waiting
        /// for it to finish.
        /// </summary>
        public static void PlayResourceSound(Stream soundStream)
        {
            var Player = new System.Media.SoundPlayer(soundStream);
            Player.Play();
        }

        /// <summary>
        /// A negative volume means the configured SoundVolume is used; WPF MediaPlayer expects
        /// volume from 0 to 1. force plays even when interface sounds are turned off.
        /// </summary>
        public static void PlaySound(String filePath, bool force = false, double volume = -1)
        {
            if (volume < 0)
                volume = LocalConf.Current.SoundVolume;
            if (LocalConf.Current.PlayInterfaceSounds || force)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // One shared MediaPlayer from GlobalData is reused, so a new sound opened here
                    // replaces whatever it was playing. It is a WPF object, which is why the work
                    // runs on the dispatcher.
                    var mediaPlayer = GlobalData.Instance.MediaPlayer;
                    mediaPlayer.Open(new Uri(filePath, UriKind.RelativeOrAbsolute));
                    mediaPlayer.Volume = volume;
                    mediaPlayer.Play();
                }));
            }
        }


        /// <summary>
        /// Above 24 hours only days and hours are shown; at or below it minutes are added. The
        /// trailing ", " is then trimmed. Examples: 1 day 2 h 30 min gives "1 day, 2 hours"; 90
        /// minutes gives "1 hour, 30 minutes".
        /// </summary>
        public static String ToReadableString(this TimeSpan span)
        {
            string formatted;
            if (span > new TimeSpan(24, 0, 0))
            {
                formatted = string.Format("{0}{1}",
                           span.Duration().Days > 0 ? string.Format("{0:0} day{1}, ", span.Days, span.Days == 1 ? String.Empty : "s") : string.Empty,
                           span.Duration().Hours > 0 ? string.Format("{0:0} hour{1}, ", span.Hours, span.Hours == 1 ? String.Empty : "s") : string.Empty);
            }
            else
            {
                formatted = string.Format("{0}{1}{2}",
                           span.Duration().Days > 0 ? string.Format("{0:0} day{1}, ", span.Days, span.Days == 1 ? String.Empty : "s") : string.Empty,
                           span.Duration().Hours > 0 ? string.Format("{0:0} hour{1}, ", span.Hours, span.Hours == 1 ? String.Empty : "s") : string.Empty,
                           span.Duration().Minutes > 0 ? string.Format("{0:0} minute{1}, ", span.Minutes, span.Minutes == 1 ? String.Empty : "s") : string.Empty);
            }

            if (formatted.EndsWith(", ")) formatted = formatted.Substring(0, formatted.Length - 2);

            // Spans under one minute leave every part empty and are shown as "0 seconds".
            if (string.IsNullOrEmpty(formatted))
                formatted = "0 seconds";
            return formatted;
        }

        /// <summary>
        /// Uses the current culture's short date and short time patterns, joined by a space.
        /// </summary>
        public static String FormatDate(DateTime d)
        {
            return d.ToShortDateString() + " " + d.ToShortTimeString();
        }

        /// <summary>
        /// Lowercases first because TextInfo.ToTitleCase leaves words written all in capitals
        /// unchanged; this way "NEW YORK" becomes "New York". A null string gives an empty string.
        /// </summary>
        public static String ToTitleCase(this string s)
        {
            if (s == null) return string.Empty;

            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(s.ToLower());
        }
    }
}
