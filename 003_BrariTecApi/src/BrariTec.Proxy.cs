namespace BrariTec.Api {
    
    
    /// <summary>
    /// Class 'Airport'
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airport", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Airport : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddOnDownloadUrlField;
        
        private System.Collections.Generic.List<AirportFrequency> AirportFrequenciesField;
        
        private System.Collections.Generic.List<AirportLocation> AirportLocationsField;
        
        private System.Collections.Generic.List<AirportOwnership> AirportOwnershipsField;
        
        private System.Collections.Generic.List<AirportSceneryDecoration> AirportSceneryDecorationsField;
        
        private System.Collections.Generic.List<AirportTerrainMarker> AirportTerrainMarkersField;
        
        private System.Collections.Generic.List<AirportTransitedGoodsEntry> AirportTransitedGoodsEntriesField;
        
        private string CityField;
        
        private string CountryCodeField;
        
        private string CountryNameField;
        
        private System.DateTime CreationDateField;
        
        private string DescriptionField;
        
        private string DisplayNameField;
        
        private bool DisplaySceneryInSimField;
        
        private double ElevationField;
        
        private System.Collections.Generic.List<FBO> FBOsField;
        
        private bool HasHelipadField;
        
        private bool HasLandRunwayField;
        
        private bool HasLightsField;
        
        private bool HasNoRunwaysField;
        
        private bool HasWaterRunwayField;
        
        private System.Collections.Generic.List<Helipad> HelipadsField;
        
        private string HomeWebSiteUrlField;
        
        private string IATAField;
        
        private string ICAOField;
        
        private System.Guid IdField;
        
        private bool IsAddonField;
        
        private bool IsBasecampField;
        
        private bool IsClosedField;
        
        private bool IsInSimbriefField;
        
        private bool IsMilitaryField;
        
        private bool IsNotInVanillaFS2020Field;
        
        private bool IsNotInVanillaFSXField;
        
        private bool IsNotInVanillaP3DField;
        
        private bool IsNotInVanillaXPLANEField;
        
        private string IsSameICAOField;
        
        private bool IsValidField;
        
        private System.Nullable<System.DateTime> LastHangarFeesProcessDateField;
        
        private System.Nullable<System.DateTime> LastMETARDateField;
        
        private string LastMETARRawField;
        
        private System.Nullable<System.DateTime> LastRandomSeedGenerationField;
        
        private double LatitudeField;
        
        private System.Nullable<double> LocalTimeCloseInHoursSinceMidnightField;
        
        private System.Nullable<double> LocalTimeOpenInHoursSinceMidnightField;
        
        private int LongestHardRunwayLengthField;
        
        private int LongestRunwayLengthField;
        
        private double LongitudeField;
        
        private double MagVarField;
        
        private MapSurfaceType MapSurfaceTypeField;
        
        private string NameField;
        
        private double OrientationField;
        
        private int RandomSeedField;
        
        private System.Collections.Generic.List<Runway> RunwaysField;
        
        private double SceneryLatitudeField;
        
        private double SceneryLongitudeField;
        
        private int SizeField;
        
        private string StateField;
        
        private System.Nullable<double> TimeOffsetInSecField;
        
        private int TransitionAltitudeField;
        
        private double UTCTimeCloseInHoursSinceMidnightField;
        
        private double UTCTimeOpenInHoursSinceMidnightField;
        
        private string WikiUrlField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AddOnDownloadUrl {
            get {
                return this.AddOnDownloadUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.AddOnDownloadUrlField, value) != true)) {
                    this.AddOnDownloadUrlField = value;
                    this.RaisePropertyChanged("AddOnDownloadUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<AirportFrequency> AirportFrequencies {
            get {
                return this.AirportFrequenciesField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportFrequenciesField, value) != true)) {
                    this.AirportFrequenciesField = value;
                    this.RaisePropertyChanged("AirportFrequencies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.List<AirportLocation> AirportLocations {
            get {
                return this.AirportLocationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportLocationsField, value) != true)) {
                    this.AirportLocationsField = value;
                    this.RaisePropertyChanged("AirportLocations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Collections.Generic.List<AirportOwnership> AirportOwnerships {
            get {
                return this.AirportOwnershipsField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportOwnershipsField, value) != true)) {
                    this.AirportOwnershipsField = value;
                    this.RaisePropertyChanged("AirportOwnerships");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Collections.Generic.List<AirportSceneryDecoration> AirportSceneryDecorations {
            get {
                return this.AirportSceneryDecorationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportSceneryDecorationsField, value) != true)) {
                    this.AirportSceneryDecorationsField = value;
                    this.RaisePropertyChanged("AirportSceneryDecorations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Collections.Generic.List<AirportTerrainMarker> AirportTerrainMarkers {
            get {
                return this.AirportTerrainMarkersField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportTerrainMarkersField, value) != true)) {
                    this.AirportTerrainMarkersField = value;
                    this.RaisePropertyChanged("AirportTerrainMarkers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.Generic.List<AirportTransitedGoodsEntry> AirportTransitedGoodsEntries {
            get {
                return this.AirportTransitedGoodsEntriesField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportTransitedGoodsEntriesField, value) != true)) {
                    this.AirportTransitedGoodsEntriesField = value;
                    this.RaisePropertyChanged("AirportTransitedGoodsEntries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryCodeField, value) != true)) {
                    this.CountryCodeField = value;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryNameField, value) != true)) {
                    this.CountryNameField = value;
                    this.RaisePropertyChanged("CountryName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool DisplaySceneryInSim {
            get {
                return this.DisplaySceneryInSimField;
            }
            set {
                if ((this.DisplaySceneryInSimField.Equals(value) != true)) {
                    this.DisplaySceneryInSimField = value;
                    this.RaisePropertyChanged("DisplaySceneryInSim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double Elevation {
            get {
                return this.ElevationField;
            }
            set {
                if ((this.ElevationField.Equals(value) != true)) {
                    this.ElevationField = value;
                    this.RaisePropertyChanged("Elevation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Collections.Generic.List<FBO> FBOs {
            get {
                return this.FBOsField;
            }
            set {
                if ((object.ReferenceEquals(this.FBOsField, value) != true)) {
                    this.FBOsField = value;
                    this.RaisePropertyChanged("FBOs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool HasHelipad {
            get {
                return this.HasHelipadField;
            }
            set {
                if ((this.HasHelipadField.Equals(value) != true)) {
                    this.HasHelipadField = value;
                    this.RaisePropertyChanged("HasHelipad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool HasLandRunway {
            get {
                return this.HasLandRunwayField;
            }
            set {
                if ((this.HasLandRunwayField.Equals(value) != true)) {
                    this.HasLandRunwayField = value;
                    this.RaisePropertyChanged("HasLandRunway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public bool HasLights {
            get {
                return this.HasLightsField;
            }
            set {
                if ((this.HasLightsField.Equals(value) != true)) {
                    this.HasLightsField = value;
                    this.RaisePropertyChanged("HasLights");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public bool HasNoRunways {
            get {
                return this.HasNoRunwaysField;
            }
            set {
                if ((this.HasNoRunwaysField.Equals(value) != true)) {
                    this.HasNoRunwaysField = value;
                    this.RaisePropertyChanged("HasNoRunways");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool HasWaterRunway {
            get {
                return this.HasWaterRunwayField;
            }
            set {
                if ((this.HasWaterRunwayField.Equals(value) != true)) {
                    this.HasWaterRunwayField = value;
                    this.RaisePropertyChanged("HasWaterRunway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Collections.Generic.List<Helipad> Helipads {
            get {
                return this.HelipadsField;
            }
            set {
                if ((object.ReferenceEquals(this.HelipadsField, value) != true)) {
                    this.HelipadsField = value;
                    this.RaisePropertyChanged("Helipads");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string HomeWebSiteUrl {
            get {
                return this.HomeWebSiteUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.HomeWebSiteUrlField, value) != true)) {
                    this.HomeWebSiteUrlField = value;
                    this.RaisePropertyChanged("HomeWebSiteUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string IATA {
            get {
                return this.IATAField;
            }
            set {
                if ((object.ReferenceEquals(this.IATAField, value) != true)) {
                    this.IATAField = value;
                    this.RaisePropertyChanged("IATA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string ICAO {
            get {
                return this.ICAOField;
            }
            set {
                if ((object.ReferenceEquals(this.ICAOField, value) != true)) {
                    this.ICAOField = value;
                    this.RaisePropertyChanged("ICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public bool IsAddon {
            get {
                return this.IsAddonField;
            }
            set {
                if ((this.IsAddonField.Equals(value) != true)) {
                    this.IsAddonField = value;
                    this.RaisePropertyChanged("IsAddon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool IsBasecamp {
            get {
                return this.IsBasecampField;
            }
            set {
                if ((this.IsBasecampField.Equals(value) != true)) {
                    this.IsBasecampField = value;
                    this.RaisePropertyChanged("IsBasecamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool IsClosed {
            get {
                return this.IsClosedField;
            }
            set {
                if ((this.IsClosedField.Equals(value) != true)) {
                    this.IsClosedField = value;
                    this.RaisePropertyChanged("IsClosed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public bool IsInSimbrief {
            get {
                return this.IsInSimbriefField;
            }
            set {
                if ((this.IsInSimbriefField.Equals(value) != true)) {
                    this.IsInSimbriefField = value;
                    this.RaisePropertyChanged("IsInSimbrief");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public bool IsMilitary {
            get {
                return this.IsMilitaryField;
            }
            set {
                if ((this.IsMilitaryField.Equals(value) != true)) {
                    this.IsMilitaryField = value;
                    this.RaisePropertyChanged("IsMilitary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public bool IsNotInVanillaFS2020 {
            get {
                return this.IsNotInVanillaFS2020Field;
            }
            set {
                if ((this.IsNotInVanillaFS2020Field.Equals(value) != true)) {
                    this.IsNotInVanillaFS2020Field = value;
                    this.RaisePropertyChanged("IsNotInVanillaFS2020");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public bool IsNotInVanillaFSX {
            get {
                return this.IsNotInVanillaFSXField;
            }
            set {
                if ((this.IsNotInVanillaFSXField.Equals(value) != true)) {
                    this.IsNotInVanillaFSXField = value;
                    this.RaisePropertyChanged("IsNotInVanillaFSX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool IsNotInVanillaP3D {
            get {
                return this.IsNotInVanillaP3DField;
            }
            set {
                if ((this.IsNotInVanillaP3DField.Equals(value) != true)) {
                    this.IsNotInVanillaP3DField = value;
                    this.RaisePropertyChanged("IsNotInVanillaP3D");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public bool IsNotInVanillaXPLANE {
            get {
                return this.IsNotInVanillaXPLANEField;
            }
            set {
                if ((this.IsNotInVanillaXPLANEField.Equals(value) != true)) {
                    this.IsNotInVanillaXPLANEField = value;
                    this.RaisePropertyChanged("IsNotInVanillaXPLANE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string IsSameICAO {
            get {
                return this.IsSameICAOField;
            }
            set {
                if ((object.ReferenceEquals(this.IsSameICAOField, value) != true)) {
                    this.IsSameICAOField = value;
                    this.RaisePropertyChanged("IsSameICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public bool IsValid {
            get {
                return this.IsValidField;
            }
            set {
                if ((this.IsValidField.Equals(value) != true)) {
                    this.IsValidField = value;
                    this.RaisePropertyChanged("IsValid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Nullable<System.DateTime> LastHangarFeesProcessDate {
            get {
                return this.LastHangarFeesProcessDateField;
            }
            set {
                if ((this.LastHangarFeesProcessDateField.Equals(value) != true)) {
                    this.LastHangarFeesProcessDateField = value;
                    this.RaisePropertyChanged("LastHangarFeesProcessDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public System.Nullable<System.DateTime> LastMETARDate {
            get {
                return this.LastMETARDateField;
            }
            set {
                if ((this.LastMETARDateField.Equals(value) != true)) {
                    this.LastMETARDateField = value;
                    this.RaisePropertyChanged("LastMETARDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string LastMETARRaw {
            get {
                return this.LastMETARRawField;
            }
            set {
                if ((object.ReferenceEquals(this.LastMETARRawField, value) != true)) {
                    this.LastMETARRawField = value;
                    this.RaisePropertyChanged("LastMETARRaw");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public System.Nullable<System.DateTime> LastRandomSeedGeneration {
            get {
                return this.LastRandomSeedGenerationField;
            }
            set {
                if ((this.LastRandomSeedGenerationField.Equals(value) != true)) {
                    this.LastRandomSeedGenerationField = value;
                    this.RaisePropertyChanged("LastRandomSeedGeneration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public double Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<double> LocalTimeCloseInHoursSinceMidnight {
            get {
                return this.LocalTimeCloseInHoursSinceMidnightField;
            }
            set {
                if ((this.LocalTimeCloseInHoursSinceMidnightField.Equals(value) != true)) {
                    this.LocalTimeCloseInHoursSinceMidnightField = value;
                    this.RaisePropertyChanged("LocalTimeCloseInHoursSinceMidnight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.Nullable<double> LocalTimeOpenInHoursSinceMidnight {
            get {
                return this.LocalTimeOpenInHoursSinceMidnightField;
            }
            set {
                if ((this.LocalTimeOpenInHoursSinceMidnightField.Equals(value) != true)) {
                    this.LocalTimeOpenInHoursSinceMidnightField = value;
                    this.RaisePropertyChanged("LocalTimeOpenInHoursSinceMidnight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public int LongestHardRunwayLength {
            get {
                return this.LongestHardRunwayLengthField;
            }
            set {
                if ((this.LongestHardRunwayLengthField.Equals(value) != true)) {
                    this.LongestHardRunwayLengthField = value;
                    this.RaisePropertyChanged("LongestHardRunwayLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public int LongestRunwayLength {
            get {
                return this.LongestRunwayLengthField;
            }
            set {
                if ((this.LongestRunwayLengthField.Equals(value) != true)) {
                    this.LongestRunwayLengthField = value;
                    this.RaisePropertyChanged("LongestRunwayLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public double Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public double MagVar {
            get {
                return this.MagVarField;
            }
            set {
                if ((this.MagVarField.Equals(value) != true)) {
                    this.MagVarField = value;
                    this.RaisePropertyChanged("MagVar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public MapSurfaceType MapSurfaceType {
            get {
                return this.MapSurfaceTypeField;
            }
            set {
                if ((this.MapSurfaceTypeField.Equals(value) != true)) {
                    this.MapSurfaceTypeField = value;
                    this.RaisePropertyChanged("MapSurfaceType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public double Orientation {
            get {
                return this.OrientationField;
            }
            set {
                if ((this.OrientationField.Equals(value) != true)) {
                    this.OrientationField = value;
                    this.RaisePropertyChanged("Orientation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public int RandomSeed {
            get {
                return this.RandomSeedField;
            }
            set {
                if ((this.RandomSeedField.Equals(value) != true)) {
                    this.RandomSeedField = value;
                    this.RaisePropertyChanged("RandomSeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public System.Collections.Generic.List<Runway> Runways {
            get {
                return this.RunwaysField;
            }
            set {
                if ((object.ReferenceEquals(this.RunwaysField, value) != true)) {
                    this.RunwaysField = value;
                    this.RaisePropertyChanged("Runways");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public double SceneryLatitude {
            get {
                return this.SceneryLatitudeField;
            }
            set {
                if ((this.SceneryLatitudeField.Equals(value) != true)) {
                    this.SceneryLatitudeField = value;
                    this.RaisePropertyChanged("SceneryLatitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public double SceneryLongitude {
            get {
                return this.SceneryLongitudeField;
            }
            set {
                if ((this.SceneryLongitudeField.Equals(value) != true)) {
                    this.SceneryLongitudeField = value;
                    this.RaisePropertyChanged("SceneryLongitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public int Size {
            get {
                return this.SizeField;
            }
            set {
                if ((this.SizeField.Equals(value) != true)) {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public System.Nullable<double> TimeOffsetInSec {
            get {
                return this.TimeOffsetInSecField;
            }
            set {
                if ((this.TimeOffsetInSecField.Equals(value) != true)) {
                    this.TimeOffsetInSecField = value;
                    this.RaisePropertyChanged("TimeOffsetInSec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public int TransitionAltitude {
            get {
                return this.TransitionAltitudeField;
            }
            set {
                if ((this.TransitionAltitudeField.Equals(value) != true)) {
                    this.TransitionAltitudeField = value;
                    this.RaisePropertyChanged("TransitionAltitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public double UTCTimeCloseInHoursSinceMidnight {
            get {
                return this.UTCTimeCloseInHoursSinceMidnightField;
            }
            set {
                if ((this.UTCTimeCloseInHoursSinceMidnightField.Equals(value) != true)) {
                    this.UTCTimeCloseInHoursSinceMidnightField = value;
                    this.RaisePropertyChanged("UTCTimeCloseInHoursSinceMidnight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public double UTCTimeOpenInHoursSinceMidnight {
            get {
                return this.UTCTimeOpenInHoursSinceMidnightField;
            }
            set {
                if ((this.UTCTimeOpenInHoursSinceMidnightField.Equals(value) != true)) {
                    this.UTCTimeOpenInHoursSinceMidnightField = value;
                    this.RaisePropertyChanged("UTCTimeOpenInHoursSinceMidnight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public string WikiUrl {
            get {
                return this.WikiUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.WikiUrlField, value) != true)) {
                    this.WikiUrlField = value;
                    this.RaisePropertyChanged("WikiUrl");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Class 'AirportBoost'
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportBoost", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportBoost : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AutoRenewField;
        
        private AirportBoostType BoostTypeField;
        
        private System.Guid BoostTypeIdField;
        
        private System.DateTime EndDateField;
        
        private System.Guid IdField;
        
        private int LevelField;
        
        private System.Guid OwnershipIdField;
        
        private System.DateTime StartDateField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool AutoRenew {
            get {
                return this.AutoRenewField;
            }
            set {
                if ((this.AutoRenewField.Equals(value) != true)) {
                    this.AutoRenewField = value;
                    this.RaisePropertyChanged("AutoRenew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public AirportBoostType BoostType {
            get {
                return this.BoostTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BoostTypeField, value) != true)) {
                    this.BoostTypeField = value;
                    this.RaisePropertyChanged("BoostType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid BoostTypeId {
            get {
                return this.BoostTypeIdField;
            }
            set {
                if ((this.BoostTypeIdField.Equals(value) != true)) {
                    this.BoostTypeIdField = value;
                    this.RaisePropertyChanged("BoostTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((this.EndDateField.Equals(value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid OwnershipId {
            get {
                return this.OwnershipIdField;
            }
            set {
                if ((this.OwnershipIdField.Equals(value) != true)) {
                    this.OwnershipIdField = value;
                    this.RaisePropertyChanged("OwnershipId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
