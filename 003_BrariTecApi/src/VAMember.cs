using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    [GeneratedCode("regen-proxy", "1.0")]
    [DebuggerStepThrough]
    [DataContract(Name="VAMember", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class VAMember : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool AcceptMigrationField;

        private System.Collections.Generic.List<VAMemberAircraft> AircraftsField;

        private string ColorField;

        private Company CompanyField;

        private System.Guid CompanyIdField;

        private double FlightHoursField;

        private System.Guid IdField;

        private System.Nullable<System.DateTime> LastVAFlightDateField;

        private System.Nullable<System.DateTime> LastWeeklyPayField;

        private int NumberOfFlightsField;

        private System.Collections.Generic.List<VAMemberPeople> PeoplesField;

        private double ReputationImpactField;

        private double TotalCargosTransportedLbsField;

        private decimal TotalEarnedCreditsField;

        private int TotalPAXsTransportedField;

        private decimal TotalSpentCreditsField;

        private VA VAField;

        private System.Guid VAIdField;

        private VARole VARoleField;

        private System.Nullable<System.Guid> VARoleIdField;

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
        public bool AcceptMigration
        {
            get
            {
                return this.AcceptMigrationField;
            }
            set
            {
                if ((this.AcceptMigrationField.Equals(value) != true))
                {
                    this.AcceptMigrationField = value;
                    this.RaisePropertyChanged("AcceptMigration");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<VAMemberAircraft> Aircrafts
        {
            get
            {
                return this.AircraftsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AircraftsField, value) != true))
                {
                    this.AircraftsField = value;
                    this.RaisePropertyChanged("Aircrafts");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Color
        {
            get
            {
                return this.ColorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ColorField, value) != true))
                {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Company Company
        {
            get
            {
                return this.CompanyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CompanyField, value) != true))
                {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid CompanyId
        {
            get
            {
                return this.CompanyIdField;
            }
            set
            {
                if ((this.CompanyIdField.Equals(value) != true))
                {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.DateTime> LastVAFlightDate
        {
            get
            {
                return this.LastVAFlightDateField;
            }
            set
            {
                if ((this.LastVAFlightDateField.Equals(value) != true))
                {
                    this.LastVAFlightDateField = value;
                    this.RaisePropertyChanged("LastVAFlightDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.DateTime> LastWeeklyPay
        {
            get
            {
                return this.LastWeeklyPayField;
            }
            set
            {
                if ((this.LastWeeklyPayField.Equals(value) != true))
                {
                    this.LastWeeklyPayField = value;
                    this.RaisePropertyChanged("LastWeeklyPay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int NumberOfFlights
        {
            get
            {
                return this.NumberOfFlightsField;
            }
            set
            {
                if ((this.NumberOfFlightsField.Equals(value) != true))
                {
                    this.NumberOfFlightsField = value;
                    this.RaisePropertyChanged("NumberOfFlights");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Collections.Generic.List<VAMemberPeople> Peoples
        {
            get
            {
                return this.PeoplesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PeoplesField, value) != true))
                {
                    this.PeoplesField = value;
                    this.RaisePropertyChanged("Peoples");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double ReputationImpact
        {
            get
            {
                return this.ReputationImpactField;
            }
            set
            {
                if ((this.ReputationImpactField.Equals(value) != true))
                {
                    this.ReputationImpactField = value;
                    this.RaisePropertyChanged("ReputationImpact");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double TotalCargosTransportedLbs
        {
            get
            {
                return this.TotalCargosTransportedLbsField;
            }
            set
            {
                if ((this.TotalCargosTransportedLbsField.Equals(value) != true))
                {
                    this.TotalCargosTransportedLbsField = value;
                    this.RaisePropertyChanged("TotalCargosTransportedLbs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public decimal TotalEarnedCredits
        {
            get
            {
                return this.TotalEarnedCreditsField;
            }
            set
            {
                if ((this.TotalEarnedCreditsField.Equals(value) != true))
                {
                    this.TotalEarnedCreditsField = value;
                    this.RaisePropertyChanged("TotalEarnedCredits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int TotalPAXsTransported
        {
            get
            {
                return this.TotalPAXsTransportedField;
            }
            set
            {
                if ((this.TotalPAXsTransportedField.Equals(value) != true))
                {
                    this.TotalPAXsTransportedField = value;
                    this.RaisePropertyChanged("TotalPAXsTransported");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public decimal TotalSpentCredits
        {
            get
            {
                return this.TotalSpentCreditsField;
            }
            set
            {
                if ((this.TotalSpentCreditsField.Equals(value) != true))
                {
                    this.TotalSpentCreditsField = value;
                    this.RaisePropertyChanged("TotalSpentCredits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public VA VA
        {
            get
            {
                return this.VAField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VAField, value) != true))
                {
                    this.VAField = value;
                    this.RaisePropertyChanged("VA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Guid VAId
        {
            get
            {
                return this.VAIdField;
            }
            set
            {
                if ((this.VAIdField.Equals(value) != true))
                {
                    this.VAIdField = value;
                    this.RaisePropertyChanged("VAId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public VARole VARole
        {
            get
            {
                return this.VARoleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VARoleField, value) != true))
                {
                    this.VARoleField = value;
                    this.RaisePropertyChanged("VARole");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<System.Guid> VARoleId
        {
            get
            {
                return this.VARoleIdField;
            }
            set
            {
                if ((this.VARoleIdField.Equals(value) != true))
                {
                    this.VARoleIdField = value;
                    this.RaisePropertyChanged("VARoleId");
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
