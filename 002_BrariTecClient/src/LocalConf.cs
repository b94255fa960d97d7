/*
 * Holds the client's per-machine settings as one JSON document, loaded lazily through Current and
 * written back in full by Save. Load deserializes the settings file; when the file is absent,
 * unreadable or yields null, it builds a default instance and writes it at once. Properties marked
 * with DefaultValue and Populate take that value when their key is missing from the file, so older
 * files gain new settings on load. UpdateVersion counts runs per settings version, applies
 * upgrade-time options and saves. Menu shortcuts live in separate per-company files, and the
 * dictionary here is consulted only when a company has no such file yet.
 */
using System.IO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client;

public class LocalConf
{
    /// <summary>
    /// Used both as the attribute default for SimbriefAlias and in the fresh instance built by
    /// Load, so both paths start from the same text.
    /// </summary>
    public const string SIMBRIEF_ALIAS_DEFAULT = "simbrief alias";

    /// <summary>
    /// Enums are written to the settings file as these integers, so renumbering a member would
    /// remap values already saved.
    /// </summary>
    public enum DashboardEnum
    {
        Main = 0,
        Routes = 1,
        Industries = 2,
        Freelance = 3,
    }
    /// <summary>
    /// Stored as its integer value, like the other enums here, so the numbers must stay stable.
    /// </summary>
    public enum FavAirportSourceEnum
    {
        Manual = 0,
        MSFS2020 = 1,
        MSFS2024 = 2
    }

    public enum WeightUnitsEnum
    {
        Lbs = 0,
        Kg = 1
    }

    /// <summary>
    /// Null until the first read of Current or a call to Load.
    /// </summary>
    private static LocalConf _current;

    /// <summary>
    /// The first access runs Load, which always assigns _current unless its save throws. Later
    /// reads return the same object until Load runs again.
    /// </summary>
    public static LocalConf Current
    {
        get
        {
            if(_current == null)
                Load();

            return _current;
        }
    }

    /// <summary>se incrementer à chaque mise à jour à partir de 1.3.71</summary>
    public const int LOCAL_CONF_VERSION = 3;

    /// <summary>
    /// Populate gives -1 when the key is missing from the file, matching the constructor, so an
    /// older file reads as -1 rather than 0.
    /// </summary>
    [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int AirportsVersion2 { get; set; }
    public Dictionary<Guid, string> SimbriefAircraftTypesDic { get; set; }
    public Dictionary<string, int> ExtraPackagesDownloadDic { get; set; }
    
    /// <summary>
    /// One alternate airport id per destination airport id, filled by SetFavoriteAlternate.
    /// </summary>
    public Dictionary<Guid, Guid> FavoriteAlternateAirports { get; set; }

    /// <summary>
    /// Same -1 rule as AirportsVersion2: a missing key and a new instance both read as -1.
    /// </summary>
    [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int POIsVersion2 { get; set; }

    /// <summary>
    /// Properties without a Populate attribute keep the C# default (false, 0 or null) when their
    /// key is missing from the file. Their preferred starting values exist only in the fresh
    /// instance built by Load.
    /// </summary>
    public bool ManualKeepAliveTCP { get; set; }
    public bool IsDarkMode{ get; set; }
    public bool AutoScale{ get; set; }
    public bool ShowAircraftTracks{ get; set; }
    public bool PlayInterfaceSounds{ get; set; }
    public bool OutsourceShowOnlyMine{ get; set; }
    public bool DisplayFlightTrackingWarning{ get; set; }
    public bool DisplayNotifications{ get; set; }
    public bool DoNotShowMainQuests{ get; set; }
    public bool FlightTrackingAutoSetDate{ get; set; }
    public bool FlightTrackingAutoSetFuel{ get; set; }
    public bool FlightTrackingAutoSetPayloads{ get; set; }
    public bool PlayAmbianceSounds{ get; set; }
    public bool JobsShowAircrafts{ get; set; }
    public bool JobsShowAllAirports{ get; set; }
    public bool Maximized{ get; set; }
    public bool LastMapShowAirstrips{ get; set; }
    public bool SayWindAtApproach{ get; set; }
    public bool LoginRememberPassword{ get; set; }
    public bool NoSoundInFlightTracker{ get; set; }

    public double SoundVolume{ get; set; }
    /// <summary>
    /// Window placement; Load's defaults put a 1600 by 900 window at 1,1.
    /// </summary>
    public double Top{ get; set; }
    public double Left{ get; set; }
    public double Width{ get; set; }
    public double Height{ get; set; }

    public int SimConnector{ get; set; }
    public int LastMissionsMaxPax{ get; set; }
    public int LastMissionMinCargoWeight{ get; set; }
    public int CurrentMapProvider{ get; set; }
    public int LastMissionAirportMinSize{ get; set; }
    public int CurrentWorkIndexSuffix{ get; set; }
    public int LastMissionMaxCargoWeight{ get; set; }
    public int LastMapZoomLevel{ get; set; }
    public int LastMissionsMinPax{ get; set; }

    public string LastImportPath{ get; set; }
    public string LoginEmail{ get; set; }
    public string XPlaneSimConnectorDirPath{ get; set; }
    public string DefaultVoice{ get; set; }

    public DateTime MetarsLastDownloadDate{ get; set; }
    public Guid CurrentWorldId{ get; set; }
    public Guid SelectedAircraftId{ get; set; }
    public bool ConfImported { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool UseHardwareRendering { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableMSFSInGamePanel { get; set; }
    /// <summary>
    /// A file without this key reads as 0, which differs from LOCAL_CONF_VERSION, so UpdateVersion
    /// handles it as a version change.
    /// </summary>
    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int ConfVersion { get; set; }
    /// <summary>
    /// A fresh instance starts at 0 with the current version, so its first UpdateVersion takes the
    /// increment path and makes it 1.
    /// </summary>
    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int ConfVersionRunCount { get; set; } // se compte chaque fois que l'on démarre avec une version identique à celle déclarée. Se remet à 1 lorsque UpdateVersion change de version
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ExcludeMilitary { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ExcludeNoLights { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ExcludeUnavailableJobs { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ShouldSaveSimFlight { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool HideTourJobs { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool HideOldCompletedWorkOrders { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool HideVAJobs { get; set; }
    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool WriteTailNumberInSim { get; set; }
    /// <summary>
    /// No DefaultValue is given, so Populate leaves this null when the key is missing.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public Nullable<int> AircraftMarketSimVersion { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool FollowAircraft { get; set; }
    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ExcludeTimeConstrainedJobs { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ExcludeHumanOnlyJobs { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableMapTilesCaching { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool AircraftMarketOnlyShowAffordableAircraft { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool AircraftMarketOnlyAirportsAvailableInMySim { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool LightUpChristmasPopupHidden { get; set; }

    /// <summary>
    /// Reads as Lbs, stored as 0, when the key is missing.
    /// </summary>
    [DefaultValue(WeightUnitsEnum.Lbs), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public WeightUnitsEnum WeightUnits { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableDestinationPrefill { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableTrackingCompass { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableTrackingMapEvents { get; set; }

    [DefaultValue(250), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LogisticCenterRangeMin { get; set; }

    [DefaultValue(500), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LogisticCenterRangeMax { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool AutomaticallyRegisterFlightAtEnginesShutdown { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool AutomaticallyInstallMSFSAssets { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool XPlaneRemoteComputer { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ShowAllBasecamps { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ShowMyBasecamps { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool DisplayRescue3DModel { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool DisplaySightSeeing3DModel { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool DisplayRace3DModel { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool DisplayFactory3DModel { get; set; }

    [DefaultValue(100), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LastFreelanceRouteDistanceMinNM { get; set; }

    [DefaultValue(1000), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LastFreelanceRouteDistanceMaxNM { get; set; }

    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LastFreelanceRouteDatasetIndex { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool LastFreelanceRouteFilterOnSpeed { get; set; }

    [DefaultValue(5), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int LastFreelanceRouteFlightsCount { get; set; }

    /// <summary>
    /// A missing key leaves this null, the same as no airline chosen in the fresh instance.
    /// </summary>
    [DefaultValue(null), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public Guid? LastFreelanceRouteAirlabsAirline { get; set; }

    [DefaultValue(SIMBRIEF_ALIAS_DEFAULT), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public string SimbriefAlias { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool IndustriesMinimizeConnectors { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool IndustriesShowProfitsAndIPs { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool UseFreelanceRouteSchedule { get; set; }

    /// <summary>
    /// The default is a member of the map control's own enum, so the stored integer follows that
    /// enum's numbering.
    /// </summary>
    [DefaultValue(MapMode.Aerial), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public MapMode DefaultMapMode { get; set; }
    
    [DefaultValue(ArcGisMapMode.DarkGray), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public ArcGisMapMode ArcGisDefaultMapMode { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool PlaySoundOnSimRateChanged { get; set; }

    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int CustomRoutesSelectedTabIndex { get; set; }

    [DefaultValue(3), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int FreelanceMinAirportSize { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool EnableDebugOption { get; set; }

    [DefaultValue(null), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public string SimBriefAirlineCode { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool LogisticCenterOnlyUseFavAirports { get; set; }

    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int FleetSelectedTabIndex { get; set; }
    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool ShowHeliports { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool MissionsExcludeHeliports { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool MissionsOnlyIncludeHeliports { get; set; }

    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int CargoTypesVersion { get; set; }

    [DefaultValue(0), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int CharterTypesVersion { get; set; }

    [DefaultValue(false), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool DisableTimeSynchronizationForRoutes { get; set; }

    [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public bool AutoPlayLocalRadio { get; set; }

    [DefaultValue(15), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
    public int RadioVolume { get; set; }

    /// <summary>
    /// Managed through AddFavAirport, RemoveFavAirport and ClearFavAirports. Those helpers accept a
    /// null list, which a file holding null here would produce.
    /// </summary>
    public List<FavAirport> FavAirports{ get; set; }
    /// <summary>
    /// GetShortcuts reads an entry only when the company has no shortcut file, then copies it into
    /// that file.
    /// </summary>
    public Dictionary<Guid, List<MenuShortcut>> MenuShortcutsByCompanyId { get; set; }
    /// <summary>
    /// Keyed by company id; each company keeps its own last dashboard.
    /// </summary>
    public Dictionary<Guid, DashboardEnum> LastDashboardDic { get; set; }

    public Guid? FilterPresetAircraftId { get; set; }

    /// <summary>
    /// Stores the dashboard for the current company and replaces any earlier choice. It stays in
    /// memory until Save(true) is called.
    /// </summary>
    public void SetLastDashboard( DashboardEnum dashboard )
    {
        LastDashboardDic[GlobalData.Instance.CurrentCompany.Id] = dashboard;
    }

    /// <summary>
    /// Gives every collection an empty instance and sets the two version fields to -1. JSON
    /// deserialization and Load's fallback both start from this constructor, so these values hold
    /// unless the file or the initializer overrides them.
    /// </summary>
    public LocalConf()
    {
        this.SimbriefAircraftTypesDic = new Dictionary<Guid, string>();
        this.ExtraPackagesDownloadDic = new Dictionary<string, int>();
        this.FavoriteAlternateAirports = new Dictionary<Guid, Guid>();
        this.LastDashboardDic = new Dictionary<Guid, DashboardEnum>();
        this.FavAirports = new List<FavAirport>();
        this.MenuShortcutsByCompanyId = new Dictionary<Guid, List<MenuShortcut>>();
        AirportsVersion2 = -1;
        POIsVersion2 = -1;
    }

    /// <summary>
    /// Example: a file with ConfVersion 2 becomes 3 with a run count of 1, and
    /// AutomaticallyInstallMSFSAssets is forced to true. A later run with version 3 raises the
    /// count to 2, then 3.
    /// </summary>
    public void UpdateVersion()
    {
        if(ConfVersion != LOCAL_CONF_VERSION)
        {
            ConfVersionRunCount = 1;
            ConfVersion = LOCAL_CONF_VERSION;
            
            // This condition holds right after the assignment above, so the block runs on every
            // version change. Options that a new version must reset go inside it.
            if(ConfVersionRunCount == 1)
            {
                // mettre les options selon les mises à jour
                AutomaticallyInstallMSFSAssets = true;
            }
        }
        else
            ConfVersionRunCount++;

        // Saves every time so the new count and version persist even when nothing else changed.
        Save(true);
    }

    /// <summary>
    /// Writes the whole object as indented JSON and replaces the file; with force false it writes
    /// nothing. Write exceptions reach the caller.
    /// </summary>
    public void Save(bool force = false)
    {
        if(force)
        {
            Trace.TraceInformation($"{DateTime.UtcNow} SAVE CONF FILE");
            var path = FilesBusiness.LocalConfFile;
            var json = JsonConvert.SerializeObject(this, Formatting.Indented);
            File.WriteAllText(path, json);
        }
    }

    public static void Load()
    {
        LocalConf conf = null;
        var path = FilesBusiness.LocalConfFile;
        // A read or parse error is ignored, which leaves conf null so the defaults below take over
        // and the bad file is overwritten by their save.
        try
        {
            if(File.Exists(path))
            {
                conf = JsonConvert.DeserializeObject<LocalConf>(File.ReadAllText(path));
            }
        }
        catch( Exception )
        {
            // c'est plus prudent d'ignorer une eventuelle erreur de chargement
        }

        // Also reached when the file is missing or holds a JSON null, because DeserializeObject
        // then returns null.
        if(conf == null)
        {
            // Attribute defaults apply only during deserialization, so this initializer repeats
            // them; a changed default must be edited in both places. ConfVersion is set to the
            // current version with a run count of 0, so a new file is not handled as an upgrade.
            conf = new LocalConf()
            {
                AutoScale = false,
                CurrentMapProvider = 1,
                CurrentWorkIndexSuffix = 0,
                CurrentWorldId = default(Guid),
                DefaultVoice = null,
                DisplayFlightTrackingWarning = true,
                DisplayNotifications = true,
                DoNotShowMainQuests = false,
                FlightTrackingAutoSetDate = true,
                FlightTrackingAutoSetFuel = true,
                FlightTrackingAutoSetPayloads = true,
                Height = 900,
                IsDarkMode = true,
                JobsShowAircrafts = false,
                JobsShowAllAirports = false,
                LastImportPath = null,
                LastMapShowAirstrips = false,
                LastMapZoomLevel = 6,
                LastMissionAirportMinSize = -1,
                LastMissionMaxCargoWeight = 3000,
                LastMissionMinCargoWeight = 30,
                LastMissionsMaxPax = 50,
                LastMissionsMinPax = 1,
                Left = 1,
                LoginEmail = null,
                LoginRememberPassword = false,
                Maximized = false,
                MetarsLastDownloadDate = default(DateTime),
                NoSoundInFlightTracker = false,
                OutsourceShowOnlyMine = false,
                PlayAmbianceSounds = true,
                PlayInterfaceSounds = true,
                SayWindAtApproach = true,
                SelectedAircraftId = default(Guid),
                ShowAircraftTracks = true,
                SimConnector = 2,
                SoundVolume = 0.5,
                Top = 1,
                Width = 1600,
                XPlaneSimConnectorDirPath = null,
                ManualKeepAliveTCP = false,
                ConfImported = true,
                UseHardwareRendering = false,
                ConfVersion = LOCAL_CONF_VERSION,
                ConfVersionRunCount = 0,
                EnableMapTilesCaching = true,
                WeightUnits = WeightUnitsEnum.Lbs,
                EnableDestinationPrefill = true,
                EnableTrackingCompass = true,
                EnableTrackingMapEvents = false,
                LogisticCenterRangeMin = 250,
                LogisticCenterRangeMax = 500,
                AutomaticallyRegisterFlightAtEnginesShutdown = true,
                AutomaticallyInstallMSFSAssets = true,
                XPlaneRemoteComputer = false,
                ShowMyBasecamps = true,
                ShowAllBasecamps = true,
                DisplayFactory3DModel = true,
                DisplayRace3DModel = true,
                DisplayRescue3DModel = true,
                DisplaySightSeeing3DModel = true,
                LastDashboardDic = new Dictionary<Guid, DashboardEnum>(),
                LastFreelanceRouteFilterOnSpeed = true,
                LastFreelanceRouteFlightsCount = 5,
                EnableDebugOption = false,
                FavAirports = new List<FavAirport>(),
                MenuShortcutsByCompanyId = new Dictionary<Guid, List<MenuShortcut>>(),
                ShowHeliports = true,
                WriteTailNumberInSim = true,
                FollowAircraft = true,
                AircraftMarketOnlyShowAffordableAircraft = true,
                AircraftMarketOnlyAirportsAvailableInMySim = true,
                LastFreelanceRouteDistanceMinNM = 100,
                LastFreelanceRouteDistanceMaxNM = 1000,
                SimbriefAlias = SIMBRIEF_ALIAS_DEFAULT,
                UseFreelanceRouteSchedule = true,
                DefaultMapMode = MapMode.Aerial,
                ArcGisDefaultMapMode = ArcGisMapMode.DarkGray,
                PlaySoundOnSimRateChanged = true,
                FreelanceMinAirportSize = 3,
                AutoPlayLocalRadio = true,
                RadioVolume = 15
            };
            // Written immediately so the next start reads these values from disk. If this write
            // throws, _current is not assigned.
            conf.Save(true);
        }
        
        _current = conf;
    }
    /// <summary>
    /// One entry in a company's shortcut list, stored in that company's JSON file. The
    /// parameterless constructor lets the deserializer build instances.
    /// </summary>
    public class MenuShortcut
    {
        public int Order { get; set; }
        public int MenuId { get; set; }
        
        public MenuShortcut()
        {
        }

        public MenuShortcut(int menuId)
        {
            MenuId = menuId;
        }
    }
    /// <summary>
    /// Source and SourceFilePath record how the favorite was added. IsSelected reads as true when
    /// its key is missing from the file.
    /// </summary>
    public class FavAirport
    {
        public Guid AirportId { get; set; }
        public FavAirportSourceEnum Source { get; set; }
        public string SourceFilePath { get; set; }
        
        [DefaultValue(true), JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Returns the new entry, or null when that airport id is already listed, so callers can tell a
    /// duplicate from an add. New entries start selected. Nothing is saved here.
    /// </summary>
    public FavAirport AddFavAirport(Guid airportId, FavAirportSourceEnum source, string file)
    {
        if(FavAirports == null)
            FavAirports = new List<FavAirport>();

        if(FavAirports.Any(a => a.AirportId == airportId))
            return null;

        var newFav = new FavAirport()
        {
            AirportId = airportId,
            Source = source,
            SourceFilePath = file,
            IsSelected = true
        };
        FavAirports.Add(newFav);
        return newFav;
    }

    /// <summary>
    /// Removes the first entry with that id; AddFavAirport keeps ids unique, so that is normally
    /// the only one. A null list or an unknown id does nothing.
    /// </summary>
    public void RemoveFavAirport(Guid airportId)
    {
        if(FavAirports == null)
            return;

        var exists = FavAirports.FirstOrDefault(a => a.AirportId == airportId);
        if(exists == null)
            return;
        FavAirports.Remove(exists);
    }

    /// <summary>
    /// Empties the existing list in place; a null list stays null.
    /// </summary>
    public void ClearFavAirports()
    {
        if(FavAirports == null)
            return;
        FavAirports.Clear();
    }

    /// <summary>
    /// Reads the company's shortcut file when it exists. A file that fails to parse is logged and
    /// deleted, and an empty list is returned, so the next call falls to the dictionary branch.
    /// Without a file, a dictionary entry is copied into a new file and returned.
    /// </summary>
    public List<MenuShortcut> GetShortcuts(Guid companyId)
    {
        var file = FilesBusiness.GetMenuShortcutsFile(companyId);
        if(File.Exists(file))
        {
            // Only deserialization is inside the try; an error reading the file reaches the
            // caller.
            var f = File.ReadAllText(file);
            try
            {
                return JsonConvert.DeserializeObject<List<MenuShortcut>>(f);
            }
            catch (Exception e)
            {
                App.LogException(e);
                File.Delete(file);
            }
        }
        else if(this.MenuShortcutsByCompanyId.ContainsKey(companyId))
        {
            // The returned list is the same object held in the dictionary, so a caller's edits
            // also change this entry.
            var old = this.MenuShortcutsByCompanyId[companyId];
            SetShortcuts(companyId, old);
            return old;
        }
                
        return new List<MenuShortcut>();
    }

    /// <summary>
    /// Replaces the company's file with the list as JSON. Errors are logged and not rethrown, so
    /// the caller gets no sign of a failed write.
    /// </summary>
    public void SetShortcuts(Guid companyId, List<MenuShortcut> shortcuts)
    {
        var file = FilesBusiness.GetMenuShortcutsFile(companyId);
        try
        {
            var shc = JsonConvert.SerializeObject(shortcuts);
            File.WriteAllText(file, shc);
        }
        catch (Exception e)
        {
            App.LogException(e);
        }
    }

    /// <summary>
    /// True when any favorite has this airport id, whether or not it is selected.
    /// </summary>
    public bool IsAirportFavorited(Guid airportId)
    {
        return FavAirports.Any(a => a.AirportId == airportId);
    }

    /// <summary>
    /// Keeps one alternate per destination and overwrites any earlier one. A null airport on either
    /// side leaves the map unchanged. The change reaches disk only through Save(true).
    /// </summary>
    public void SetFavoriteAlternate(BrariTec.Api.Airport destinationAirport, BrariTec.Api.Airport alternateAirport)
    {
        if (destinationAirport is null || alternateAirport is null)
            return;

        FavoriteAlternateAirports[destinationAirport.Id] = alternateAirport.Id;
    }
}
