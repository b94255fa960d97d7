/*
 * Keeps a process-wide cache of METAR reports and the subset shown on a map. Reload fetches zipped
 * JSON from the SOAP service, passing the stored download date unless init is set, and either
 * replaces the cache or merges into it by airport ICAO. It then reapplies the last map filter if
 * one was saved. SetMinSize and SetMinSizeAndBounds filter the cached view models by airport size
 * and map rectangle, then copy the result into the bound Metars collection on the UI thread.
 * VMMetar turns one report into display strings and image paths for wind, temperature, pressure,
 * visibility, clouds and flight condition.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMMetars : BaseViewModel
    {
        /// <summary>
        /// Created on first access to Instance; the constructor is private, so all callers share
        /// this one cache.
        /// </summary>
        private static VMMetars _instance;
        public static VMMetars Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMMetars();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The bound list shown on the map, rebuilt wholesale by the filter methods and emptied by
        /// ClearCurrent.
        /// </summary>
        public ObservableRangeCollection<VMMetar> Metars { get; set; }
        /// <summary>
        /// Guards _allVMMetars and the filter fields set alongside it.
        /// </summary>
        private object LOCK = new object();
        /// <summary>
        /// Null until SetMinSizeAndBounds is first called; once set, Reload reapplies this
        /// rectangle and _minSize after new data arrives.
        /// </summary>
        private LocationRect? _bounds;
        private int _minSize;
        private VMMetars()
        {
            this._allVMMetars = new List<VMMetar>();
            this.Metars = new ObservableRangeCollection<VMMetar>();
        }

        /// <summary>
        /// Linear search by exact ICAO under the lock; returns the first match, or null when the
        /// airport has no cached report.
        /// </summary>
        public VMMetar GetByAirportICAO(string icao)
        {
            VMMetar vm = null;
            lock (LOCK)
            {
                vm = this._allVMMetars.FirstOrDefault(m => m.Model.AirportICAO == icao);
            }
            return vm;
        }
        /// <summary>
        /// With init true, no date is sent and the cache is rebuilt. When icaos is given, only
        /// those airports are requested and the stored download date is left alone. Errors are
        /// logged and swallowed, so a failed reload keeps the previous cache.
        /// </summary>
        public void Reload(bool init = false, List<string> icaos = null)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                List<Metar> metars = null;
                DateTime? lastDownloadDate = null;
                if (init == false)
                {
                    // Incremental reloads send the date of the last unfiltered download.
                    lastDownloadDate = LocalConf.Current.MetarsLastDownloadDate;
                }

                List<string> filteredIcaos = null;
                if (icaos != null)
                {
                    // The caller's list is copied, so later changes to it do not reach the
                    // request.
                    filteredIcaos = new List<string>();
                    filteredIcaos.AddRange(icaos);
                }


                byte[] zippedJSON = GlobalData.Instance.SoapClient.GetMetars(lastDownloadDate, filteredIcaos);
                if (zippedJSON != null)
                {
                    // The payload is a zipped JSON array of Metar; a null payload leaves metars
                    // null and the cache unchanged.
                    metars = JsonConvert.DeserializeObject<List<Metar>>(ZipHelper.Unzip(zippedJSON));
                }
                if (metars != null)
                {
                    // Only an unfiltered download advances the stored date, so fetching a few
                    // airports does not move the marker used for the next full incremental reload.
                    if (icaos == null)
                    {
                        LocalConf.Current.MetarsLastDownloadDate = DateTime.UtcNow;
                        LocalConf.Current.Save(false);
                    }

                    // The whole list becomes the cache when nothing is cached yet or init forces
                    // it, and a view model is built for every report.
                    if (this._allMetars == null || init)
                    {
                        //First load, so no merge
                        this._allMetars = metars;

                        //Init it once
                        lock (LOCK)
                        {
                            this._allVMMetars = metars.Select(m => new VMMetar(m)).ToList();
                        }
                        Trace.TraceInformation($"[METARS] Init {this._allMetars.Count} {stopwatch.ElapsedMilliseconds}ms");
                    }
                    else
                    {
                        //Merge new data
                        int delete = 0;
                        int add = 0;
                        lock (LOCK)
                        {
                            // Each new report replaces any cached one with the same ICAO and is
                            // appended at the end. For example, cached A,B and new B,C give
                            // A,B',C, with delete 1 (an update) and add 1.
                            foreach (Metar newMetar in metars)
                            {
                                //UI Object model:
                                Metar oldMetar = this._allMetars.FirstOrDefault(m => m.AirportICAO == newMetar.AirportICAO);
                                if (oldMetar != null)
                                {
                                    this._allMetars.Remove(oldMetar);
                                    delete++;
                                }
                                else
                                {
                                    add++;
                                }
                                this._allMetars.Add(newMetar);



                                //UI VM Objec model:
                                VMMetar vm = this._allVMMetars.FirstOrDefault(m => m.Model.AirportICAO == newMetar.AirportICAO);
                                if (vm != null)
                                {
                                    this._allVMMetars.Remove(vm);
                                }
                                this._allVMMetars.Add(new VMMetar(newMetar));
                            }
                        }

                        Trace.TraceInformation($"[METARS] Updated: {delete} - Added: {add} {stopwatch.ElapsedMilliseconds}ms");
                    }

                    // Reapplying the saved filter with force pushes the new data into the visible
                    // Metars list; without a saved rectangle the visible list is not refreshed
                    // here.
                    if (this._bounds != null)
                    {
                        SetMinSizeAndBounds(this._minSize, this._bounds.Value, force: true);
                    }

                    stopwatch.Stop();
                }
                this._isLoading = false;
            }
            catch (Exception ex)
            {
                //exception hidden
                App.LogException(ex);
                this._isLoading = false;
            }
        }

        /// <summary>
        /// Empties only the visible list; the cache stays, so a later filter call repopulates it.
        /// </summary>
        internal void ClearCurrent()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Metars.Clear();
            });
        }

        /// <summary>
        /// Filters by size alone, ignoring any saved rectangle, and does nothing when the size is
        /// unchanged unless force is set. For example, minSize 3 keeps airports with AirportSize 3
        /// or more.
        /// </summary>
        public void SetMinSize(int minSize, bool force = false)
        {
            if (force || this._minSize != minSize)
            {
                lock (LOCK)
                {
                    this._minSize = minSize;
                    // The filtered snapshot is built under the lock, so the UI-thread copy works
                    // on its own list rather than on the shared cache.
                    List<VMMetar> vms = this._allVMMetars.Where(m => m.AirportSize >= minSize).ToList();
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.Metars.Clear();
                        this.Metars.AddRange(vms);
                    });
                }
            }
        }
        /// <summary>
        /// Always refilters, and stores both arguments so Reload can reapply them; an airport must
        /// meet the size and lie inside the rectangle.
        /// </summary>
        public void SetMinSizeAndBounds(int minSize, LocationRect bounds, bool force = false)
        {
            lock (LOCK)
            {
                this._bounds = bounds;
                this._minSize = minSize;
                List<VMMetar> vms = this._allVMMetars.Where(m => m.AirportSize >= minSize && bounds.Contains(m.TelerikLocation)).ToList();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.Metars.Clear();
                    this.Metars.AddRange(vms);
                });
            }
        }

        private bool _isLoading;
        /// <summary>
        /// Raw reports, null until the first successful load; Reload takes the full-load path while
        /// this is null.
        /// </summary>
        private List<Metar> _allMetars;
        private List<VMMetar> _allVMMetars;
    }

    public class VMMetar : BaseViewModel
    {
        public Metar Model { get; set; }
        public string CoverageAndConditionImage { get; set; }
        public string WindArrowImage { get; set; }
        public double WindArrowHeading { get; set; }
        public string RawMetar { get; set; }
        public Location TelerikLocation { get; set; }
        public int AirportSize { get; set; }
        public string DateDisplay { get; set; }
        public string TempDisplay { get; set; }
        public string WindDisplay { get; set; }
        public string QNHDisplay { get; set; }
        public string VisibilityDisplay { get; set; }
        public string CloudDisplay { get; set; }
        /// <summary>
        /// All display values are computed once here. Reload replaces the object with a new one
        /// when the report changes rather than updating it.
        /// </summary>
        public VMMetar(Metar m)
        {
            this.Model = m;
            // Runs first and may rewrite a -1 visibility or cloud base in the model to 9999, which
            // the visibility text below then shows as "> 10km".
            ComputeCoverageAndConditionImage(m);
            ComputeWindArrow(m);
            this.RawMetar = m.RawMetar;
            this.TelerikLocation = new Location(m.Latitude, m.Longitude);
            this.AirportSize = m.AirportSize;
            if (m.DecodedDateTime.HasValue)
            {
                this.DateDisplay = m.DecodedDateTime.Value.ToString();
            }
            else
            {
                this.DateDisplay = "NO DATA";
            }
            // Both temperature and dew point are required; if either is missing, the whole line
            // reads NO DATA.
            if (m.DecodeDewPoint.HasValue && m.DecodedTemperature.HasValue)
            {
                this.TempDisplay = $"{m.DecodedTemperature}°C/{SharedFormulae.CelsiusToFarhenheit(m.DecodedTemperature.Value)}°F Dew: {m.DecodeDewPoint}°C/{SharedFormulae.CelsiusToFarhenheit(m.DecodeDewPoint.Value)}°F";
            }
            else
            {
                this.TempDisplay = "NO DATA";
            }

            // Speeds of 2 kt or less read as Calm. At 3 kt the direction and speed are printed,
            // although the arrow image stays transparent below 5 kt.
            if (m.DecodedWindSpeedKT <= 2)
            {
                this.WindDisplay = "Calm";
            }
            else
            {
                this.WindDisplay = $"{m.DecodedWindDirection}°/{m.DecodedWindSpeedKT}kts";
            }

            if (m.DecodedQNH.HasValue)
            {
                this.QNHDisplay = $"{m.DecodedQNH}mb/{SharedFormulae.MillibarsToInchesHg(m.DecodedQNH.Value):N2}inHg";
            }
            else
            {
                this.QNHDisplay = "NO DATA";
            }


            if (m.DecodedVisibilityInMeters.HasValue)
            {
                // 9999 m is treated as the top reading and shown as over 10 km.
                if (m.DecodedVisibilityInMeters == 9999)
                {
                    this.VisibilityDisplay = "> 10km";
                }
                else
                {
                    this.VisibilityDisplay = $"{m.DecodedVisibilityInMeters.Value}m/{SharedFormulae.MetersToNM(m.DecodedVisibilityInMeters.Value):N1}NM";
                }
            }
            else
            {
                this.VisibilityDisplay = "NO DATA";
            }

            // Both coverage and base must be present; with either missing, the text is NO DATA.
            if (m.DecodedCloudCoverage.HasValue)
            {
                if (m.DecodedCloudBaseInFeet.HasValue)
                {
                    string coverage = "?";
                    // Values outside 0 to 8 keep the ? label.
                    switch (m.DecodedCloudCoverage.Value)
                    {
                        case 0:
                            coverage = "Sky Clear"; break;
                        case 1:
                        case 2:
                            coverage = "Few"; break;
                        case 3:
                        case 4:
                            coverage = "Scattered"; break;
                        case 5:
                        case 6:
                        case 7:
                            coverage = "Broken"; break;
                        case 8:
                            coverage = "Overcast"; break;
                    }

                    // Zero coverage shows only the label, without a base height.
                    if (m.DecodedCloudCoverage.Value == 0)
                    {
                        this.CloudDisplay = coverage;
                    }
                    else
                    {
                        this.CloudDisplay = $"Base at {m.DecodedCloudBaseInFeet}ft {coverage}";
                    }
                }
                else
                {
                    this.CloudDisplay = "NO DATA";
                }
            }
            else
            {
                this.CloudDisplay = "NO DATA";
            }
        }
        /// <summary>
        /// The heading comes straight from the wind direction. The image is chosen by speed in 5 kt
        /// steps up to 40 kt, then in 10 kt steps; for example, 27 kt gives wind_25.png, and
        /// anything under 5 kt gives the transparent image.
        /// </summary>
        private void ComputeWindArrow(Metar m)
        {
            this.WindArrowHeading = m.DecodedWindDirection;
            string windFileName = string.Empty;
            if (m.DecodedWindSpeedKT >= 70)
            {
                windFileName = "wind_70.png";
            }
            else if (m.DecodedWindSpeedKT >= 60)
            {
                windFileName = "wind_60.png";
            }
            else if (m.DecodedWindSpeedKT >= 50)
            {
                windFileName = "wind_50.png";
            }
            else if (m.DecodedWindSpeedKT >= 40)
            {
                windFileName = "wind_40.png";
            }
            else if (m.DecodedWindSpeedKT >= 35)
            {
                windFileName = "wind_35.png";
            }
            else if (m.DecodedWindSpeedKT >= 30)
            {
                windFileName = "wind_30.png";
            }
            else if (m.DecodedWindSpeedKT >= 25)
            {
                windFileName = "wind_25.png";
            }
            else if (m.DecodedWindSpeedKT >= 20)
            {
                windFileName = "wind_20.png";
            }
            else if (m.DecodedWindSpeedKT >= 15)
            {
                windFileName = "wind_15.png";
            }
            else if (m.DecodedWindSpeedKT >= 10)
            {
                windFileName = "wind_10.png";
            }
            else if (m.DecodedWindSpeedKT >= 5)
            {
                windFileName = "wind_5.png";
            }
            else
            {
                windFileName = "wind_transparent.png";
            }

            if (windFileName != null)
            {
                this.WindArrowImage = $"/Views/Images/Metars/{windFileName}";
            }
        }
        /// <summary>
        /// Builds coverage_{colour}_{level}.png, with the colour taken from the worse of visibility
        /// and cloud base and the level from the cloud coverage value.
        /// </summary>
        private void ComputeCoverageAndConditionImage(Metar m)
        {
            string conditionLabel = string.Empty;
            int level = -1;
            // Both values must be present; otherwise the result is coverage_grey_0.png whatever
            // the coverage.
            if (m.DecodedVisibilityInMeters != null && m.DecodedCloudBaseInFeet != null)
            {
                // A -1 is written back into the model as 9999, so it counts as unrestricted here
                // and in the later display text.
                if (m.DecodedVisibilityInMeters == -1) m.DecodedVisibilityInMeters = 9999;
                if (m.DecodedCloudBaseInFeet == -1) m.DecodedCloudBaseInFeet = 9999;

                // Bands are checked worst first, so either value alone can lower the category.
                // Visibility 9999 m with a base of 800 ft falls to red, and 6000 m with a base of
                // 2500 ft gives yellow.
                if (m.DecodedVisibilityInMeters < 1600 || m.DecodedCloudBaseInFeet < 500)
                {
                    // LIFR
                    conditionLabel = "purple";
                }
                else if ((1600 <= m.DecodedVisibilityInMeters && m.DecodedVisibilityInMeters <= 4800) || m.DecodedCloudBaseInFeet < 1000)
                {
                    // IFR
                    conditionLabel = "red";
                }
                else if ((4800 < m.DecodedVisibilityInMeters && m.DecodedVisibilityInMeters <= 8000) || m.DecodedCloudBaseInFeet < 3000)
                {
                    // MVFR
                    conditionLabel = "yellow";
                }
                else
                {
                    //VFR
                    conditionLabel = "green";
                }

                // A missing coverage value uses level 0, the same level as the grey case.
                if (m.DecodedCloudCoverage != null)
                {
                    level = m.DecodedCloudCoverage.Value;
                }
                else
                {
                    level = 0;
                }
            }
            else
            {
                // grey
                conditionLabel = "grey";
                level = 0;
            }

            this.CoverageAndConditionImage = $"/Views/Images/Metars/coverage_{conditionLabel}_{level}.png";
        }
    }
}
