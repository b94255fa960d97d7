namespace BrariTec.Api
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Metar", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Metar : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AirportICAOField;
        
        private int AirportSizeField;
        
        private double DangerousField;
        
        private System.Nullable<System.DateTime> DatetimeField;
        
        private System.Nullable<int> DecodeDewPointField;
        
        private System.Nullable<int> DecodedCloudBaseInFeetField;
        
        private System.Nullable<int> DecodedCloudCoverageField;
        
        private System.Nullable<System.DateTime> DecodedDateTimeField;
        
        private System.Nullable<int> DecodedQNHField;
        
        private System.Nullable<int> DecodedTemperatureField;
        
        private System.Nullable<int> DecodedVisibilityInMetersField;
        
        private int DecodedWindDirectionField;
        
        private int DecodedWindSpeedKTField;
        
        private double FreezingField;
        
        private double LatitudeField;
        
        private double LongitudeField;
        
        private double PrecipitationField;
        
        private string RawMetarField;
        
        private int VMC_IMCField;
        
        private int VisibilityField;
        
        private int WindField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AirportICAO
        {
            get
            {
                return this.AirportICAOField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AirportICAOField, value) != true))
                {
                    this.AirportICAOField = value;
                    this.RaisePropertyChanged("AirportICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int AirportSize
        {
            get
            {
                return this.AirportSizeField;
            }
            set
            {
                if ((this.AirportSizeField.Equals(value) != true))
                {
                    this.AirportSizeField = value;
                    this.RaisePropertyChanged("AirportSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Dangerous
        {
            get
            {
                return this.DangerousField;
            }
            set
            {
                if ((this.DangerousField.Equals(value) != true))
                {
                    this.DangerousField = value;
                    this.RaisePropertyChanged("Dangerous");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> Datetime
        {
            get
            {
                return this.DatetimeField;
            }
            set
            {
                if ((this.DatetimeField.Equals(value) != true))
                {
                    this.DatetimeField = value;
                    this.RaisePropertyChanged("Datetime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> DecodeDewPoint
        {
            get
            {
                return this.DecodeDewPointField;
            }
            set
            {
                if ((this.DecodeDewPointField.Equals(value) != true))
                {
                    this.DecodeDewPointField = value;
                    this.RaisePropertyChanged("DecodeDewPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> DecodedCloudBaseInFeet
        {
            get
            {
                return this.DecodedCloudBaseInFeetField;
            }
            set
            {
                if ((this.DecodedCloudBaseInFeetField.Equals(value) != true))
                {
                    this.DecodedCloudBaseInFeetField = value;
                    this.RaisePropertyChanged("DecodedCloudBaseInFeet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<int> DecodedCloudCoverage
        {
            get
            {
                return this.DecodedCloudCoverageField;
            }
            set
            {
                if ((this.DecodedCloudCoverageField.Equals(value) != true))
                {
                    this.DecodedCloudCoverageField = value;
                    this.RaisePropertyChanged("DecodedCloudCoverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.DateTime> DecodedDateTime
        {
            get
            {
                return this.DecodedDateTimeField;
            }
            set
            {
                if ((this.DecodedDateTimeField.Equals(value) != true))
                {
                    this.DecodedDateTimeField = value;
                    this.RaisePropertyChanged("DecodedDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<int> DecodedQNH
        {
            get
            {
                return this.DecodedQNHField;
            }
            set
            {
                if ((this.DecodedQNHField.Equals(value) != true))
                {
                    this.DecodedQNHField = value;
                    this.RaisePropertyChanged("DecodedQNH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> DecodedTemperature
        {
            get
            {
                return this.DecodedTemperatureField;
            }
            set
            {
                if ((this.DecodedTemperatureField.Equals(value) != true))
                {
                    this.DecodedTemperatureField = value;
                    this.RaisePropertyChanged("DecodedTemperature");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<int> DecodedVisibilityInMeters
        {
            get
            {
                return this.DecodedVisibilityInMetersField;
            }
            set
            {
                if ((this.DecodedVisibilityInMetersField.Equals(value) != true))
                {
                    this.DecodedVisibilityInMetersField = value;
                    this.RaisePropertyChanged("DecodedVisibilityInMeters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int DecodedWindDirection
        {
            get
            {
                return this.DecodedWindDirectionField;
            }
            set
            {
                if ((this.DecodedWindDirectionField.Equals(value) != true))
                {
                    this.DecodedWindDirectionField = value;
                    this.RaisePropertyChanged("DecodedWindDirection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int DecodedWindSpeedKT
        {
            get
            {
                return this.DecodedWindSpeedKTField;
            }
            set
            {
                if ((this.DecodedWindSpeedKTField.Equals(value) != true))
                {
                    this.DecodedWindSpeedKTField = value;
                    this.RaisePropertyChanged("DecodedWindSpeedKT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public double Freezing
        {
            get
            {
                return this.FreezingField;
            }
            set
            {
                if ((this.FreezingField.Equals(value) != true))
                {
                    this.FreezingField = value;
                    this.RaisePropertyChanged("Freezing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double Latitude
        {
            get
            {
                return this.LatitudeField;
            }
            set
            {
                if ((this.LatitudeField.Equals(value) != true))
                {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public double Longitude
        {
            get
            {
                return this.LongitudeField;
            }
            set
            {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public double Precipitation
        {
            get
            {
                return this.PrecipitationField;
            }
            set
            {
                if ((this.PrecipitationField.Equals(value) != true))
                {
                    this.PrecipitationField = value;
                    this.RaisePropertyChanged("Precipitation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string RawMetar
        {
            get
            {
                return this.RawMetarField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RawMetarField, value) != true))
                {
                    this.RawMetarField = value;
                    this.RaisePropertyChanged("RawMetar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int VMC_IMC
        {
            get
            {
                return this.VMC_IMCField;
            }
            set
            {
                if ((this.VMC_IMCField.Equals(value) != true))
                {
                    this.VMC_IMCField = value;
                    this.RaisePropertyChanged("VMC_IMC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int Visibility
        {
            get
            {
                return this.VisibilityField;
            }
            set
            {
                if ((this.VisibilityField.Equals(value) != true))
                {
                    this.VisibilityField = value;
                    this.RaisePropertyChanged("Visibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int Wind
        {
            get
            {
                return this.WindField;
            }
            set
            {
                if ((this.WindField.Equals(value) != true))
                {
                    this.WindField = value;
                    this.RaisePropertyChanged("Wind");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
