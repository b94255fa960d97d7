namespace BrariTec.Api
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MissionFlightTrack", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class MissionFlightTrack : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private Flight FlightField;

        private System.Guid FlightIdField;

        private System.Guid IdField;

        private Mission MissionField;

        private System.Guid MissionIdField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Flight Flight {
            get {
                return this.FlightField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightField, value) != true)) {
                    this.FlightField = value;
                    this.RaisePropertyChanged("Flight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid FlightId {
            get {
                return this.FlightIdField;
            }
            set {
                if ((this.FlightIdField.Equals(value) != true)) {
                    this.FlightIdField = value;
                    this.RaisePropertyChanged("FlightId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Mission Mission {
            get {
                return this.MissionField;
            }
            set {
                if ((object.ReferenceEquals(this.MissionField, value) != true)) {
                    this.MissionField = value;
                    this.RaisePropertyChanged("Mission");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid MissionId {
            get {
                return this.MissionIdField;
            }
            set {
                if ((this.MissionIdField.Equals(value) != true)) {
                    this.MissionIdField = value;
                    this.RaisePropertyChanged("MissionId");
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
