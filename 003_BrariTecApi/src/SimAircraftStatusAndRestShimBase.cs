#pragma warning disable 1591

namespace BrariTec.Api
{
    /// <summary>
    /// The Name and Namespace fix the XML contract name that DataContractSerializer reads and
    /// writes, so the wire identity does not follow the CLR namespace BrariTec.Api; changing either
    /// string stops this type from matching data written under the old contract. Json.NET also
    /// honours DataContractAttribute, so when this type passes through RestShimBase only the
    /// DataMember properties are read or written, under their property names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SimAircraftStatus", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness"), System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SimAircraftStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Receives unrecognized data members during DataContractSerializer deserialization so they
        /// are written back on reserialization; it carries no DataMember attribute, so Json.NET
        /// neither fills nor emits it.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// Browsable(false) only hides the property from property grids; it has no effect on
        /// serialization.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        /// <summary>
        /// Subscribers get the property name as a string equal to the public property name, for
        /// example "Latitude"; only the property setters raise it, never ExtensionData.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate into a local before testing it means a handler list emptied on
        /// another thread between the test and the call cannot turn into a call through null; with
        /// no subscribers the method does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                // Handlers run synchronously on the thread that called the setter, after the field
                // has already been updated, so a handler that reads the property sees the new
                // value, and an exception from a handler reaches the setter's caller with the
                // assignment already done.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Backing fields start at their type defaults until a setter or a serializer assigns them:
        /// null for strings, 0 for numbers, false for flags; since setters compare against the
        /// current field, a first assignment of the default value, such as Altitude = 0.0 on a new
        /// instance, raises no event.
        /// </summary>
        private string AircraftAIRFileField;
        
        private string AircraftNameField;
        
        private string AircraftTypeField;
        
        private double AirpeedKnotsField;
        
        private int AltimeterAltitudeField;
        
        private short AltimeterSettingField;
        
        private double AltitudeField;
        
        private bool ApMasterSwitchField;
        
        private int BankField;
        
        private double BearingToDestinationField;
        
        private double CompassField;
        
        private double DistanceFromDestinationField;
        
        private double Eng1FFField;
        
        private double Eng2FFField;
        
        private double Eng3FFField;
        
        private double Eng4FFField;
        
        private bool EnginesAreOffField;
        
        private double EnginesCylinderHeadTemperatureAverageField;
        
        private double EnginesOilPressurePsfAverageField;
        
        private double EnginesOilTemperatureAverageField;
        
        private double EnginesRPMAverageField;
        
        private double EnginesThrottleAverageField;
        
        private double EnginesTorqueAverageField;
        
        /// <summary>
        /// Both DateTime fields start at DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime FSTimeField;
        
        private System.DateTime FSZuluTimeField;
        
        private double FlapsLevelField;
        
        private byte FuelIsUnlimitedField;
        
        private double FuelTotalGallonsField;
        
        private int FuelTotalWeightField;
        
        private short FuelWeightField;
        
        private double GForceField;
        
        private double GroundSpeedField;
        
        private bool HasAbortedField;
        
        private bool HasCrashedField;
        
        private double HeadingMagneticField;
        
        private double HeadingTrueField;
        
        private bool InCloudField;
        
        private short InternationalUnitsField;
        
        private bool IsConnectedField;
        
        private bool IsPausedField;
        
        private bool LandingGearIsDownField;
        
        private double LatitudeField;
        
        private bool LightBeaconOnField;
        
        private bool LightLandingOnField;
        
        private bool LightNavOnField;
        
        private bool LightStrobeOnField;
        
        private bool LightTaxiOnField;
        
        private double LoadedWeightField;
        
        private double LongitudeField;
        
        private bool OverspeedWarningField;
        
        private string PayLoadDisplayField;
        
        private int PitchField;
        
        private bool PlaneOnGroundField;
        
        private bool PlaneOnRunwayField;
        
        private double PressureAltitudeField;
        
        private int PressurizationCabinAltitudeInFeetField;
        
        private double RadioAltitudeField;
        
        private bool RealismCrashDetectionField;
        
        private double SimulationRateField;
        
        private bool SlewField;
        
        private bool StallWarningField;
        
        private string StatusDisplayField;
        
        private TimeOfDay TimeOfDayField;
        
        private double TotalVelocityField;
        
        private bool TowConnectionField;
        
        private double TrueAirspeedField;
        
        private bool UnlimitedFuelField;
        
        private double VerticalSpeedField;
        
        private double VerticalSpeedAtTouchdownField;
        
        private int VisibilityInMetersField;
        
        private int WindDirectionField;
        
        private int WindGustKTField;
        
        private int WindSpeedKTField;
        
        private int ZeroFuelWeightField;
        
        /// <summary>
        /// Order values run from 0 to 73 without gaps and follow ordinal, case-sensitive name
        /// order, so FSTime at 23 comes before FlapsLevel at 25 because 'S' sorts before 'l';
        /// DataContractSerializer writes and expects elements in this order, so renumbering
        /// existing members changes the sequence the other side sees.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AircraftAIRFile
        {
            get { return this.AircraftAIRFileField; }
            set {
                // Strings are compared by reference, not by content: assigning a different string
                // instance with the same text, for example a freshly deserialized "Alpha" over an
                // existing "Alpha", still raises PropertyChanged, while assigning the very same
                // instance, or null over null, does not.
                if ((object.ReferenceEquals(this.AircraftAIRFileField, value) != true))
                {
                    this.AircraftAIRFileField = value;
                    this.RaisePropertyChanged("AircraftAIRFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AircraftName
        {
            get { return this.AircraftNameField; }
            set {
                if ((object.ReferenceEquals(this.AircraftNameField, value) != true))
                {
                    this.AircraftNameField = value;
                    this.RaisePropertyChanged("AircraftName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string AircraftType
        {
            get { return this.AircraftTypeField; }
            set {
                if ((object.ReferenceEquals(this.AircraftTypeField, value) != true))
                {
                    this.AircraftTypeField = value;
                    this.RaisePropertyChanged("AircraftType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double AirpeedKnots
        {
            get { return this.AirpeedKnotsField; }
            set {
                // double.Equals treats two NaN values as equal and 0.0 as equal to -0.0, so NaN
                // over NaN or -0.0 over 0.0 raises nothing, while any other difference, however
                // small, such as 120.0 becoming 120.0000001, stores the value and raises
                // "AirpeedKnots".
                if ((this.AirpeedKnotsField.Equals(value) != true))
                {
                    this.AirpeedKnotsField = value;
                    this.RaisePropertyChanged("AirpeedKnots");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int AltimeterAltitude
        {
            get { return this.AltimeterAltitudeField; }
            set {
                // Integer comparison is exact: setting 3500 over 3500 is silent, and 3500 to 3510
                // stores the new value and raises "AltimeterAltitude".
                if ((this.AltimeterAltitudeField.Equals(value) != true))
                {
                    this.AltimeterAltitudeField = value;
                    this.RaisePropertyChanged("AltimeterAltitude");
                }
            }
        }
        
        /// <summary>
        /// Declared as short, so it only holds -32768 to 32767; a wider value has to be narrowed by
        /// whoever assigns it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public short AltimeterSetting
        {
            get { return this.AltimeterSettingField; }
            set {
                if ((this.AltimeterSettingField.Equals(value) != true))
                {
                    this.AltimeterSettingField = value;
                    this.RaisePropertyChanged("AltimeterSetting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double Altitude
        {
            get { return this.AltitudeField; }
            set {
                if ((this.AltitudeField.Equals(value) != true))
                {
                    this.AltitudeField = value;
                    this.RaisePropertyChanged("Altitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool ApMasterSwitch
        {
            get { return this.ApMasterSwitchField; }
            set {
                // A bool setter notifies only on a flip between true and false, so repeated
                // assignments of the same state produce no events.
                if ((this.ApMasterSwitchField.Equals(value) != true))
                {
                    this.ApMasterSwitchField = value;
                    this.RaisePropertyChanged("ApMasterSwitch");
                }
            }
        }
        
        /// <summary>
        /// Bank is a whole number, so any fractional source value has to be rounded or truncated by
        /// whoever assigns it; Pitch has the same int type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int Bank
        {
            get { return this.BankField; }
            set {
                if ((this.BankField.Equals(value) != true))
                {
                    this.BankField = value;
                    this.RaisePropertyChanged("Bank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double BearingToDestination
        {
            get { return this.BearingToDestinationField; }
            set {
                if ((this.BearingToDestinationField.Equals(value) != true))
                {
                    this.BearingToDestinationField = value;
                    this.RaisePropertyChanged("BearingToDestination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public double Compass
        {
            get { return this.CompassField; }
            set {
                if ((this.CompassField.Equals(value) != true))
                {
                    this.CompassField = value;
                    this.RaisePropertyChanged("Compass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double DistanceFromDestination
        {
            get { return this.DistanceFromDestinationField; }
            set {
                if ((this.DistanceFromDestinationField.Equals(value) != true))
                {
                    this.DistanceFromDestinationField = value;
                    this.RaisePropertyChanged("DistanceFromDestination");
                }
            }
        }
        
        /// <summary>
        /// The four Eng*FF values are separate members at Orders 12 to 15 rather than a collection,
        /// each with its own field and its own event name, so updating one engine notifies only
        /// that member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double Eng1FF
        {
            get { return this.Eng1FFField; }
            set {
                if ((this.Eng1FFField.Equals(value) != true))
                {
                    this.Eng1FFField = value;
                    this.RaisePropertyChanged("Eng1FF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public double Eng2FF
        {
            get { return this.Eng2FFField; }
            set {
                if ((this.Eng2FFField.Equals(value) != true))
                {
                    this.Eng2FFField = value;
                    this.RaisePropertyChanged("Eng2FF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double Eng3FF
        {
            get { return this.Eng3FFField; }
            set {
                if ((this.Eng3FFField.Equals(value) != true))
                {
                    this.Eng3FFField = value;
                    this.RaisePropertyChanged("Eng3FF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public double Eng4FF
        {
            get { return this.Eng4FFField; }
            set {
                if ((this.Eng4FFField.Equals(value) != true))
                {
                    this.Eng4FFField = value;
                    this.RaisePropertyChanged("Eng4FF");
                }
            }
        }
        
        /// <summary>
        /// Nothing in this class ties EnginesAreOff to the engine averages that follow; each member
        /// is set and notified on its own.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool EnginesAreOff
        {
            get { return this.EnginesAreOffField; }
            set {
                if ((this.EnginesAreOffField.Equals(value) != true))
                {
                    this.EnginesAreOffField = value;
                    this.RaisePropertyChanged("EnginesAreOff");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public double EnginesCylinderHeadTemperatureAverage
        {
            get { return this.EnginesCylinderHeadTemperatureAverageField; }
            set {
                if ((this.EnginesCylinderHeadTemperatureAverageField.Equals(value) != true))
                {
                    this.EnginesCylinderHeadTemperatureAverageField = value;
                    this.RaisePropertyChanged("EnginesCylinderHeadTemperatureAverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public double EnginesOilPressurePsfAverage
        {
            get { return this.EnginesOilPressurePsfAverageField; }
            set {
                if ((this.EnginesOilPressurePsfAverageField.Equals(value) != true))
                {
                    this.EnginesOilPressurePsfAverageField = value;
                    this.RaisePropertyChanged("EnginesOilPressurePsfAverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public double EnginesOilTemperatureAverage
        {
            get { return this.EnginesOilTemperatureAverageField; }
            set {
                if ((this.EnginesOilTemperatureAverageField.Equals(value) != true))
                {
                    this.EnginesOilTemperatureAverageField = value;
                    this.RaisePropertyChanged("EnginesOilTemperatureAverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public double EnginesRPMAverage
        {
            get { return this.EnginesRPMAverageField; }
            set {
                if ((this.EnginesRPMAverageField.Equals(value) != true))
                {
                    this.EnginesRPMAverageField = value;
                    this.RaisePropertyChanged("EnginesRPMAverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public double EnginesThrottleAverage
        {
            get { return this.EnginesThrottleAverageField; }
            set {
                if ((this.EnginesThrottleAverageField.Equals(value) != true))
                {
                    this.EnginesThrottleAverageField = value;
                    this.RaisePropertyChanged("EnginesThrottleAverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public double EnginesTorqueAverage
        {
            get { return this.EnginesTorqueAverageField; }
            set {
                if ((this.EnginesTorqueAverageField.Equals(value) != true))
                {
                    this.EnginesTorqueAverageField = value;
                    this.RaisePropertyChanged("EnginesTorqueAverage");
                }
            }
        }
        
        /// <summary>
        /// DateTime.Equals compares ticks only and ignores Kind, so replacing 12:00 marked Local
        /// with 12:00 marked Utc counts as no change and raises no event, even though the two
        /// denote different instants.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.DateTime FSTime
        {
            get { return this.FSTimeField; }
            set {
                if ((this.FSTimeField.Equals(value) != true))
                {
                    this.FSTimeField = value;
                    this.RaisePropertyChanged("FSTime");
                }
            }
        }
        
        /// <summary>
        /// FSZuluTime follows the same tick-only rule and is stored apart from FSTime; assigning
        /// one never touches the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.DateTime FSZuluTime
        {
            get { return this.FSZuluTimeField; }
            set {
                if ((this.FSZuluTimeField.Equals(value) != true))
                {
                    this.FSZuluTimeField = value;
                    this.RaisePropertyChanged("FSZuluTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public double FlapsLevel
        {
            get { return this.FlapsLevelField; }
            set {
                if ((this.FlapsLevelField.Equals(value) != true))
                {
                    this.FlapsLevelField = value;
                    this.RaisePropertyChanged("FlapsLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public byte FuelIsUnlimited
        {
            get { return this.FuelIsUnlimitedField; }
            set {
                // Held as a byte from 0 to 255 and compared numerically, so going from 0 to 1
                // raises "FuelIsUnlimited"; it is independent of the bool UnlimitedFuel at Order
                // 66, and neither setter updates the other.
                if ((this.FuelIsUnlimitedField.Equals(value) != true))
                {
                    this.FuelIsUnlimitedField = value;
                    this.RaisePropertyChanged("FuelIsUnlimited");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public double FuelTotalGallons
        {
            get { return this.FuelTotalGallonsField; }
            set {
                if ((this.FuelTotalGallonsField.Equals(value) != true))
                {
                    this.FuelTotalGallonsField = value;
                    this.RaisePropertyChanged("FuelTotalGallons");
                }
            }
        }
        
        /// <summary>
        /// FuelTotalWeight (int) and FuelWeight (short) are separate members with different ranges;
        /// nothing here keeps them consistent with each other or with FuelTotalGallons.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public int FuelTotalWeight
        {
            get { return this.FuelTotalWeightField; }
            set {
                if ((this.FuelTotalWeightField.Equals(value) != true))
                {
                    this.FuelTotalWeightField = value;
                    this.RaisePropertyChanged("FuelTotalWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public short FuelWeight
        {
            get { return this.FuelWeightField; }
            set {
                if ((this.FuelWeightField.Equals(value) != true))
                {
                    this.FuelWeightField = value;
                    this.RaisePropertyChanged("FuelWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public double GForce
        {
            get { return this.GForceField; }
            set {
                if ((this.GForceField.Equals(value) != true))
                {
                    this.GForceField = value;
                    this.RaisePropertyChanged("GForce");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public double GroundSpeed
        {
            get { return this.GroundSpeedField; }
            set {
                if ((this.GroundSpeedField.Equals(value) != true))
                {
                    this.GroundSpeedField = value;
                    this.RaisePropertyChanged("GroundSpeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public bool HasAborted
        {
            get { return this.HasAbortedField; }
            set {
                if ((this.HasAbortedField.Equals(value) != true))
                {
                    this.HasAbortedField = value;
                    this.RaisePropertyChanged("HasAborted");
                }
            }
        }
        
        /// <summary>
        /// Setting a flag only stores and notifies; no setter in this class changes any other
        /// member, so related states such as HasAborted and HasCrashed are never updated together.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool HasCrashed
        {
            get { return this.HasCrashedField; }
            set {
                if ((this.HasCrashedField.Equals(value) != true))
                {
                    this.HasCrashedField = value;
                    this.RaisePropertyChanged("HasCrashed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public double HeadingMagnetic
        {
            get { return this.HeadingMagneticField; }
            set {
                if ((this.HeadingMagneticField.Equals(value) != true))
                {
                    this.HeadingMagneticField = value;
                    this.RaisePropertyChanged("HeadingMagnetic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public double HeadingTrue
        {
            get { return this.HeadingTrueField; }
            set {
                if ((this.HeadingTrueField.Equals(value) != true))
                {
                    this.HeadingTrueField = value;
                    this.RaisePropertyChanged("HeadingTrue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public bool InCloud
        {
            get { return this.InCloudField; }
            set {
                if ((this.InCloudField.Equals(value) != true))
                {
                    this.InCloudField = value;
                    this.RaisePropertyChanged("InCloud");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public short InternationalUnits
        {
            get { return this.InternationalUnitsField; }
            set {
                if ((this.InternationalUnitsField.Equals(value) != true))
                {
                    this.InternationalUnitsField = value;
                    this.RaisePropertyChanged("InternationalUnits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public bool IsConnected
        {
            get { return this.IsConnectedField; }
            set {
                if ((this.IsConnectedField.Equals(value) != true))
                {
                    this.IsConnectedField = value;
                    this.RaisePropertyChanged("IsConnected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public bool IsPaused
        {
            get { return this.IsPausedField; }
            set {
                if ((this.IsPausedField.Equals(value) != true))
                {
                    this.IsPausedField = value;
                    this.RaisePropertyChanged("IsPaused");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public bool LandingGearIsDown
        {
            get { return this.LandingGearIsDownField; }
            set {
                if ((this.LandingGearIsDownField.Equals(value) != true))
                {
                    this.LandingGearIsDownField = value;
                    this.RaisePropertyChanged("LandingGearIsDown");
                }
            }
        }
        
        /// <summary>
        /// Latitude and Longitude are stored without range checks; a value like 95.0 or NaN is
        /// accepted and notified like any other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public double Latitude
        {
            get { return this.LatitudeField; }
            set {
                if ((this.LatitudeField.Equals(value) != true))
                {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public bool LightBeaconOn
        {
            get { return this.LightBeaconOnField; }
            set {
                if ((this.LightBeaconOnField.Equals(value) != true))
                {
                    this.LightBeaconOnField = value;
                    this.RaisePropertyChanged("LightBeaconOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public bool LightLandingOn
        {
            get { return this.LightLandingOnField; }
            set {
                if ((this.LightLandingOnField.Equals(value) != true))
                {
                    this.LightLandingOnField = value;
                    this.RaisePropertyChanged("LightLandingOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public bool LightNavOn
        {
            get { return this.LightNavOnField; }
            set {
                if ((this.LightNavOnField.Equals(value) != true))
                {
                    this.LightNavOnField = value;
                    this.RaisePropertyChanged("LightNavOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public bool LightStrobeOn
        {
            get { return this.LightStrobeOnField; }
            set {
                if ((this.LightStrobeOnField.Equals(value) != true))
                {
                    this.LightStrobeOnField = value;
                    this.RaisePropertyChanged("LightStrobeOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public bool LightTaxiOn
        {
            get { return this.LightTaxiOnField; }
            set {
                if ((this.LightTaxiOnField.Equals(value) != true))
                {
                    this.LightTaxiOnField = value;
                    this.RaisePropertyChanged("LightTaxiOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public double LoadedWeight
        {
            get { return this.LoadedWeightField; }
            set {
                if ((this.LoadedWeightField.Equals(value) != true))
                {
                    this.LoadedWeightField = value;
                    this.RaisePropertyChanged("LoadedWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public double Longitude
        {
            get { return this.LongitudeField; }
            set {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public bool OverspeedWarning
        {
            get { return this.OverspeedWarningField; }
            set {
                if ((this.OverspeedWarningField.Equals(value) != true))
                {
                    this.OverspeedWarningField = value;
                    this.RaisePropertyChanged("OverspeedWarning");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public string PayLoadDisplay
        {
            get { return this.PayLoadDisplayField; }
            set {
                if ((object.ReferenceEquals(this.PayLoadDisplayField, value) != true))
                {
                    this.PayLoadDisplayField = value;
                    this.RaisePropertyChanged("PayLoadDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public int Pitch
        {
            get { return this.PitchField; }
            set {
                if ((this.PitchField.Equals(value) != true))
                {
                    this.PitchField = value;
                    this.RaisePropertyChanged("Pitch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public bool PlaneOnGround
        {
            get { return this.PlaneOnGroundField; }
            set {
                if ((this.PlaneOnGroundField.Equals(value) != true))
                {
                    this.PlaneOnGroundField = value;
                    this.RaisePropertyChanged("PlaneOnGround");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public bool PlaneOnRunway
        {
            get { return this.PlaneOnRunwayField; }
            set {
                if ((this.PlaneOnRunwayField.Equals(value) != true))
                {
                    this.PlaneOnRunwayField = value;
                    this.RaisePropertyChanged("PlaneOnRunway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public double PressureAltitude
        {
            get { return this.PressureAltitudeField; }
            set {
                if ((this.PressureAltitudeField.Equals(value) != true))
                {
                    this.PressureAltitudeField = value;
                    this.RaisePropertyChanged("PressureAltitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public int PressurizationCabinAltitudeInFeet
        {
            get { return this.PressurizationCabinAltitudeInFeetField; }
            set {
                if ((this.PressurizationCabinAltitudeInFeetField.Equals(value) != true))
                {
                    this.PressurizationCabinAltitudeInFeetField = value;
                    this.RaisePropertyChanged("PressurizationCabinAltitudeInFeet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public double RadioAltitude
        {
            get { return this.RadioAltitudeField; }
            set {
                if ((this.RadioAltitudeField.Equals(value) != true))
                {
                    this.RadioAltitudeField = value;
                    this.RaisePropertyChanged("RadioAltitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public bool RealismCrashDetection
        {
            get { return this.RealismCrashDetectionField; }
            set {
                if ((this.RealismCrashDetectionField.Equals(value) != true))
                {
                    this.RealismCrashDetectionField = value;
                    this.RaisePropertyChanged("RealismCrashDetection");
                }
            }
        }
        
        /// <summary>
        /// SimulationRate is accepted as given, including 0 or negative values, because the setter
        /// only compares and stores.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public double SimulationRate
        {
            get { return this.SimulationRateField; }
            set {
                if ((this.SimulationRateField.Equals(value) != true))
                {
                    this.SimulationRateField = value;
                    this.RaisePropertyChanged("SimulationRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public bool Slew
        {
            get { return this.SlewField; }
            set {
                if ((this.SlewField.Equals(value) != true))
                {
                    this.SlewField = value;
                    this.RaisePropertyChanged("Slew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public bool StallWarning
        {
            get { return this.StallWarningField; }
            set {
                if ((this.StallWarningField.Equals(value) != true))
                {
                    this.StallWarningField = value;
                    this.RaisePropertyChanged("StallWarning");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public string StatusDisplay
        {
            get { return this.StatusDisplayField; }
            set {
                if ((object.ReferenceEquals(this.StatusDisplayField, value) != true))
                {
                    this.StatusDisplayField = value;
                    this.RaisePropertyChanged("StatusDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=62)]
        public TimeOfDay TimeOfDay
        {
            get { return this.TimeOfDayField; }
            set {
                if ((this.TimeOfDayField.Equals(value) != true))
                {
                    this.TimeOfDayField = value;
                    this.RaisePropertyChanged("TimeOfDay");
                }
            }
        }
        
        /// <summary>
        /// TotalVelocity is not computed from GroundSpeed or VerticalSpeed here; each is a
        /// separately assigned member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=63)]
        public double TotalVelocity
        {
            get { return this.TotalVelocityField; }
            set {
                if ((this.TotalVelocityField.Equals(value) != true))
                {
                    this.TotalVelocityField = value;
                    this.RaisePropertyChanged("TotalVelocity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=64)]
        public bool TowConnection
        {
            get { return this.TowConnectionField; }
            set {
                if ((this.TowConnectionField.Equals(value) != true))
                {
                    this.TowConnectionField = value;
                    this.RaisePropertyChanged("TowConnection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=65)]
        public double TrueAirspeed
        {
            get { return this.TrueAirspeedField; }
            set {
                if ((this.TrueAirspeedField.Equals(value) != true))
                {
                    this.TrueAirspeedField = value;
                    this.RaisePropertyChanged("TrueAirspeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=66)]
        public bool UnlimitedFuel
        {
            get { return this.UnlimitedFuelField; }
            set {
                if ((this.UnlimitedFuelField.Equals(value) != true))
                {
                    this.UnlimitedFuelField = value;
                    this.RaisePropertyChanged("UnlimitedFuel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=67)]
        public double VerticalSpeed
        {
            get { return this.VerticalSpeedField; }
            set {
                if ((this.VerticalSpeedField.Equals(value) != true))
                {
                    this.VerticalSpeedField = value;
                    this.RaisePropertyChanged("VerticalSpeed");
                }
            }
        }
        
        /// <summary>
        /// VerticalSpeedAtTouchdown is its own field; assigning VerticalSpeed never updates it, and
        /// the other way round.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=68)]
        public double VerticalSpeedAtTouchdown
        {
            get { return this.VerticalSpeedAtTouchdownField; }
            set {
                if ((this.VerticalSpeedAtTouchdownField.Equals(value) != true))
                {
                    this.VerticalSpeedAtTouchdownField = value;
                    this.RaisePropertyChanged("VerticalSpeedAtTouchdown");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=69)]
        public int VisibilityInMeters
        {
            get { return this.VisibilityInMetersField; }
            set {
                if ((this.VisibilityInMetersField.Equals(value) != true))
                {
                    this.VisibilityInMetersField = value;
                    this.RaisePropertyChanged("VisibilityInMeters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=70)]
        public int WindDirection
        {
            get { return this.WindDirectionField; }
            set {
                if ((this.WindDirectionField.Equals(value) != true))
                {
                    this.WindDirectionField = value;
                    this.RaisePropertyChanged("WindDirection");
                }
            }
        }
        
        /// <summary>
        /// WindGustKT and WindSpeedKT are independent ints; nothing enforces any relation between
        /// them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=71)]
        public int WindGustKT
        {
            get { return this.WindGustKTField; }
            set {
                if ((this.WindGustKTField.Equals(value) != true))
                {
                    this.WindGustKTField = value;
                    this.RaisePropertyChanged("WindGustKT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=72)]
        public int WindSpeedKT
        {
            get { return this.WindSpeedKTField; }
            set {
                if ((this.WindSpeedKTField.Equals(value) != true))
                {
                    this.WindSpeedKTField = value;
                    this.RaisePropertyChanged("WindSpeedKT");
                }
            }
        }
        
        /// <summary>
        /// ZeroFuelWeight holds the last Order, 73, so a member added after it keeps every existing
        /// element's position if it takes 74; LoadedWeight is not derived from this value and fuel
        /// anywhere in the class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=73)]
        public int ZeroFuelWeight
        {
            get { return this.ZeroFuelWeightField; }
            set {
                if ((this.ZeroFuelWeightField.Equals(value) != true))
                {
                    this.ZeroFuelWeightField = value;
                    this.RaisePropertyChanged("ZeroFuelWeight");
                }
            }
        }
    }
    /// <summary>
    /// Abstract, with only protected call helpers, so derived classes expose the actual operations;
    /// an instance owns just its base URL, while the HTTP client is shared by every instance of
    /// every derived class.
    /// </summary>
    public abstract class RestShimBase
    {
        
        /// <summary>
        /// Base URL with trailing slashes removed; readonly, so it is fixed for the lifetime of the
        /// instance.
        /// </summary>
        private readonly string _baseUrl;
        
        protected RestShimBase(string baseUrl)
        {
            // Null becomes "" and every trailing '/' is stripped so that joining with "/api/"
            // gives exactly one slash: "svc/" and "svc//" both become "svc", which yields
            // "svc/api/Ping"; with null or "" the target is just "/api/Ping", which names no host,
            // and since _http has no BaseAddress such a request throws instead of being sent.
            this._baseUrl = (baseUrl ?? "").TrimEnd('/');
        }

	/// <summary>
	/// One static client serves all calls so connections are reused instead of opened per request;
	/// it has no BaseAddress, so each call passes a full URL. AutomaticDecompression makes the
	/// handler advertise gzip and deflate and inflate such replies before ReadAsStringAsync sees
	/// the text; HttpClient's default 100-second timeout applies to every call.
	/// </summary>
	private static readonly System.Net.Http.HttpClient _http = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler()
	{
	    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
	});

	/// <summary>
	/// Serializes with Json.NET default settings; a null payload is replaced by new object() and
	/// sent as {}, and an anonymous object like new { Id = 7 } is sent as {"Id":7}, with
	/// Content-Type application/json and charset utf-8. A new content object is built for each
	/// request.
	/// </summary>
	private System.Net.Http.HttpContent Body(object body)
	{
	    return new System.Net.Http.StringContent(
		Newtonsoft.Json.JsonConvert.SerializeObject(body ?? new object()),
		System.Text.Encoding.UTF8, "application/json");
	}
        /// <summary>
        /// Blocks the calling thread until the reply is read; GetAwaiter().GetResult() rethrows the
        /// original exception instead of wrapping it in an AggregateException. Steps run in a fixed
        /// order: post, check status, read body, convert.
        /// </summary>
        protected T Call<T>(string methodName, object payload)
        {
	    // Everything is sent as POST; with base "svc" and methodName "GetStatus" the target is
	    // "svc/api/GetStatus", and the name is appended without escaping.
	    var msg = _http.PostAsync(_baseUrl + "/api/" + methodName, Body(payload)).GetAwaiter().GetResult();
	    // A non-2xx status throws HttpRequestException before the body is read, so an error body
	    // never reaches the caller.
	    msg.EnsureSuccessStatusCode();
            string json = msg.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // For T equal to string the raw body is returned unparsed: a reply of "ok" written
            // with JSON quotes comes back with the quotes kept, and a JSON object comes back as
            // its text; this also keeps Json.NET from rejecting a plain, unquoted text body.
            if (typeof(T) == typeof(string))
            {
                // Casting through object is needed because string cannot be converted to an open
                // type parameter directly; the branch above guarantees the cast succeeds.
                return (T)(object)json;
            }
            // For any other T, Json.NET maps the body onto the type: "42" becomes 42 for int, and
            // a JSON object fills the matching DataMember properties of SimAircraftStatus, leaving
            // members absent from the body at their defaults.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
        /// <summary>
        /// Void variant for operations whose reply content does not matter: only the status code is
        /// checked, and the body is never read.
        /// </summary>
        protected void Call(string method, object body)
        {
	    // The wait rethrows HttpRequestException directly on a non-success status; on success the
	    // method returns without touching the response content.
	    _http.PostAsync(_baseUrl + "/api/" + method, Body(body)).GetAwaiter().GetResult()
		.EnsureSuccessStatusCode();
        }
        /// <summary>
        /// Same sequence as Call&lt;T&gt; without blocking; ConfigureAwait(false) lets the
        /// continuations run without returning to the caller's synchronization context, and
        /// failures surface through the returned task.
        /// </summary>
        protected async System.Threading.Tasks.Task<T> CallAsync<T>(string methodName, object payload)
        {
	    var msg = await _http.PostAsync(_baseUrl + "/api/" + methodName, Body(payload)).ConfigureAwait(false);
	    msg.EnsureSuccessStatusCode();
            // Reading the body completes only after the status check has passed, so T is never
            // built from an error reply.
            string json = await msg.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Same string shortcut as the blocking version: the raw text is returned with no JSON
            // parsing.
            if (typeof(T) == typeof(string))
            {
                return (T)(object)json;
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
        /// <summary>
        /// Completes once a success status arrives without reading the body; a non-success status
        /// faults the task with HttpRequestException.
        /// </summary>
        protected async System.Threading.Tasks.Task CallAsync(string method, object body)
        {
	    (await _http.PostAsync(_baseUrl + "/api/" + method, Body(body)).ConfigureAwait(false))
		.EnsureSuccessStatusCode();
        }
    }
}
#pragma warning restore 1591
