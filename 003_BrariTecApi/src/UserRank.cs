using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    [GeneratedCode("regen-proxy", "1.0")]
    [DebuggerStepThrough]
    [DataContract(Name="UserRank", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class UserRank : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AircraftClass AircraftClassField;

        private System.Guid AircraftClassIdField;

        private double FlightHoursField;

        private int FlightsCountField;

        private System.Guid IdField;

        private int RankField;

        private System.Guid UserIdField;

        [System.ComponentModel.Browsable(false)]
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
        public AircraftClass AircraftClass
        {
            get
            {
                return this.AircraftClassField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AircraftClassField, value) != true))
                {
                    this.AircraftClassField = value;
                    this.RaisePropertyChanged("AircraftClass");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AircraftClassId
        {
            get
            {
                return this.AircraftClassIdField;
            }
            set
            {
                if ((this.AircraftClassIdField.Equals(value) != true))
                {
                    this.AircraftClassIdField = value;
                    this.RaisePropertyChanged("AircraftClassId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double FlightHours
        {
            get
            {
                return this.FlightHoursField;
            }
            set
            {
                if ((this.FlightHoursField.Equals(value) != true))
                {
                    this.FlightHoursField = value;
                    this.RaisePropertyChanged("FlightHours");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int FlightsCount
        {
            get
            {
                return this.FlightsCountField;
            }
            set
            {
                if ((this.FlightsCountField.Equals(value) != true))
                {
                    this.FlightsCountField = value;
                    this.RaisePropertyChanged("FlightsCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Rank
        {
            get
            {
                return this.RankField;
            }
            set
            {
                if ((this.RankField.Equals(value) != true))
                {
                    this.RankField = value;
                    this.RaisePropertyChanged("Rank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
