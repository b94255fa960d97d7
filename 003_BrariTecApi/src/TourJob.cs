using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    [GeneratedCode("regen-proxy", "1.0")]
    [DebuggerStepThrough]
    [DataContract(Name="TourJob", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class TourJob : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AirportsField;

        private Airport ArrivalAirportField;

        private System.Guid ArrivalAirportIdField;

        private string CargoDescriptionField;

        private int CargoLbsField;

        private Airport DepartureAirportField;

        private System.Guid DepartureAirportIdField;

        private System.Guid IdField;

        private System.Collections.Generic.List<IncidentLocation> IncidentLocationsField;

        private int OrderField;

        private int PAXCountField;

        private string PAXDescriptionField;

        private System.Collections.Generic.List<POI> POIsField;

        private string TitleField;

        private Tour TourField;

        private System.Guid TourIdField;

        private TourJobType TypeField;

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
        public string Airports
        {
            get
            {
                return this.AirportsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AirportsField, value) != true))
                {
                    this.AirportsField = value;
                    this.RaisePropertyChanged("Airports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Airport ArrivalAirport
        {
            get
            {
                return this.ArrivalAirportField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ArrivalAirportField, value) != true))
                {
                    this.ArrivalAirportField = value;
                    this.RaisePropertyChanged("ArrivalAirport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid ArrivalAirportId
        {
            get
            {
                return this.ArrivalAirportIdField;
            }
            set
            {
                if ((this.ArrivalAirportIdField.Equals(value) != true))
                {
                    this.ArrivalAirportIdField = value;
                    this.RaisePropertyChanged("ArrivalAirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string CargoDescription
        {
            get
            {
                return this.CargoDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CargoDescriptionField, value) != true))
                {
                    this.CargoDescriptionField = value;
                    this.RaisePropertyChanged("CargoDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int CargoLbs
        {
            get
            {
                return this.CargoLbsField;
            }
            set
            {
                if ((this.CargoLbsField.Equals(value) != true))
                {
                    this.CargoLbsField = value;
                    this.RaisePropertyChanged("CargoLbs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Airport DepartureAirport
        {
            get
            {
                return this.DepartureAirportField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DepartureAirportField, value) != true))
                {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged("DepartureAirport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid DepartureAirportId
        {
            get
            {
                return this.DepartureAirportIdField;
            }
            set
            {
                if ((this.DepartureAirportIdField.Equals(value) != true))
                {
                    this.DepartureAirportIdField = value;
                    this.RaisePropertyChanged("DepartureAirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.Generic.List<IncidentLocation> IncidentLocations
        {
            get
            {
                return this.IncidentLocationsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IncidentLocationsField, value) != true))
                {
                    this.IncidentLocationsField = value;
                    this.RaisePropertyChanged("IncidentLocations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                if ((this.OrderField.Equals(value) != true))
                {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int PAXCount
        {
            get
            {
                return this.PAXCountField;
            }
            set
            {
                if ((this.PAXCountField.Equals(value) != true))
                {
                    this.PAXCountField = value;
                    this.RaisePropertyChanged("PAXCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string PAXDescription
        {
            get
            {
                return this.PAXDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PAXDescriptionField, value) != true))
                {
                    this.PAXDescriptionField = value;
                    this.RaisePropertyChanged("PAXDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Collections.Generic.List<POI> POIs
        {
            get
            {
                return this.POIsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.POIsField, value) != true))
                {
                    this.POIsField = value;
                    this.RaisePropertyChanged("POIs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TitleField, value) != true))
                {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public Tour Tour
        {
            get
            {
                return this.TourField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TourField, value) != true))
                {
                    this.TourField = value;
                    this.RaisePropertyChanged("Tour");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Guid TourId
        {
            get
            {
                return this.TourIdField;
            }
            set
            {
                if ((this.TourIdField.Equals(value) != true))
                {
                    this.TourIdField = value;
                    this.RaisePropertyChanged("TourId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public TourJobType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
