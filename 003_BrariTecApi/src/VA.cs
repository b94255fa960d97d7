using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    [GeneratedCode("regen-proxy", "1.0")]
    [DebuggerStepThrough]
    [DataContract(Name="VA", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class VA : Company
    {
        private bool AutomaticallyAssignJobWhenLoadedField;

        private bool AutomaticallyAssignJobWhenTakenField;

        private int ComputedAircraftsCountField;

        private int ComputedMemberCountField;

        private string ComputedMostUsedAirportsField;

        private double ComputedNumberOfFlightHours30DaysField;

        private int ComputedNumberOfFlights30DaysField;

        private string DescriptionField;

        private bool ForceAssignJobsToPilotsField;

        private string ImageNameField;

        private string ImageUrlField;

        private decimal InitalOwnerEquityField;

        private System.Nullable<System.DateTime> LastComputationDateField;

        private System.DateTime LastDividendsDistributionField;

        private double PercentDividendsToDistributeField;

        private bool RestrictEmployeesUsageField;

        private bool RestrictLoadingNonVAJobsIntoVAAircraftField;

        private bool RestrictLoadingVAJobsIntoNonVAAircraftField;

        private string WebsiteField;

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool AutomaticallyAssignJobWhenLoaded
        {
            get
            {
                return this.AutomaticallyAssignJobWhenLoadedField;
            }
            set
            {
                if ((this.AutomaticallyAssignJobWhenLoadedField.Equals(value) != true))
                {
                    this.AutomaticallyAssignJobWhenLoadedField = value;
                    this.RaisePropertyChanged("AutomaticallyAssignJobWhenLoaded");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool AutomaticallyAssignJobWhenTaken
        {
            get
            {
                return this.AutomaticallyAssignJobWhenTakenField;
            }
            set
            {
                if ((this.AutomaticallyAssignJobWhenTakenField.Equals(value) != true))
                {
                    this.AutomaticallyAssignJobWhenTakenField = value;
                    this.RaisePropertyChanged("AutomaticallyAssignJobWhenTaken");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int ComputedAircraftsCount
        {
            get
            {
                return this.ComputedAircraftsCountField;
            }
            set
            {
                if ((this.ComputedAircraftsCountField.Equals(value) != true))
                {
                    this.ComputedAircraftsCountField = value;
                    this.RaisePropertyChanged("ComputedAircraftsCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int ComputedMemberCount
        {
            get
            {
                return this.ComputedMemberCountField;
            }
            set
            {
                if ((this.ComputedMemberCountField.Equals(value) != true))
                {
                    this.ComputedMemberCountField = value;
                    this.RaisePropertyChanged("ComputedMemberCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ComputedMostUsedAirports
        {
            get
            {
                return this.ComputedMostUsedAirportsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ComputedMostUsedAirportsField, value) != true))
                {
                    this.ComputedMostUsedAirportsField = value;
                    this.RaisePropertyChanged("ComputedMostUsedAirports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double ComputedNumberOfFlightHours30Days
        {
            get
            {
                return this.ComputedNumberOfFlightHours30DaysField;
            }
            set
            {
                if ((this.ComputedNumberOfFlightHours30DaysField.Equals(value) != true))
                {
                    this.ComputedNumberOfFlightHours30DaysField = value;
                    this.RaisePropertyChanged("ComputedNumberOfFlightHours30Days");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int ComputedNumberOfFlights30Days
        {
            get
            {
                return this.ComputedNumberOfFlights30DaysField;
            }
            set
            {
                if ((this.ComputedNumberOfFlights30DaysField.Equals(value) != true))
                {
                    this.ComputedNumberOfFlights30DaysField = value;
                    this.RaisePropertyChanged("ComputedNumberOfFlights30Days");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool ForceAssignJobsToPilots
        {
            get
            {
                return this.ForceAssignJobsToPilotsField;
            }
            set
            {
                if ((this.ForceAssignJobsToPilotsField.Equals(value) != true))
                {
                    this.ForceAssignJobsToPilotsField = value;
                    this.RaisePropertyChanged("ForceAssignJobsToPilots");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ImageName
        {
            get
            {
                return this.ImageNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ImageNameField, value) != true))
                {
                    this.ImageNameField = value;
                    this.RaisePropertyChanged("ImageName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string ImageUrl
        {
            get
            {
                return this.ImageUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ImageUrlField, value) != true))
                {
                    this.ImageUrlField = value;
                    this.RaisePropertyChanged("ImageUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal InitalOwnerEquity
        {
            get
            {
                return this.InitalOwnerEquityField;
            }
            set
            {
                if ((this.InitalOwnerEquityField.Equals(value) != true))
                {
                    this.InitalOwnerEquityField = value;
                    this.RaisePropertyChanged("InitalOwnerEquity");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.DateTime> LastComputationDate
        {
            get
            {
                return this.LastComputationDateField;
            }
            set
            {
                if ((this.LastComputationDateField.Equals(value) != true))
                {
                    this.LastComputationDateField = value;
                    this.RaisePropertyChanged("LastComputationDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime LastDividendsDistribution
        {
            get
            {
                return this.LastDividendsDistributionField;
            }
            set
            {
                if ((this.LastDividendsDistributionField.Equals(value) != true))
                {
                    this.LastDividendsDistributionField = value;
                    this.RaisePropertyChanged("LastDividendsDistribution");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double PercentDividendsToDistribute
        {
            get
            {
                return this.PercentDividendsToDistributeField;
            }
            set
            {
                if ((this.PercentDividendsToDistributeField.Equals(value) != true))
                {
                    this.PercentDividendsToDistributeField = value;
                    this.RaisePropertyChanged("PercentDividendsToDistribute");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool RestrictEmployeesUsage
        {
            get
            {
                return this.RestrictEmployeesUsageField;
            }
            set
            {
                if ((this.RestrictEmployeesUsageField.Equals(value) != true))
                {
                    this.RestrictEmployeesUsageField = value;
                    this.RaisePropertyChanged("RestrictEmployeesUsage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool RestrictLoadingNonVAJobsIntoVAAircraft
        {
            get
            {
                return this.RestrictLoadingNonVAJobsIntoVAAircraftField;
            }
            set
            {
                if ((this.RestrictLoadingNonVAJobsIntoVAAircraftField.Equals(value) != true))
                {
                    this.RestrictLoadingNonVAJobsIntoVAAircraftField = value;
                    this.RaisePropertyChanged("RestrictLoadingNonVAJobsIntoVAAircraft");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool RestrictLoadingVAJobsIntoNonVAAircraft
        {
            get
            {
                return this.RestrictLoadingVAJobsIntoNonVAAircraftField;
            }
            set
            {
                if ((this.RestrictLoadingVAJobsIntoNonVAAircraftField.Equals(value) != true))
                {
                    this.RestrictLoadingVAJobsIntoNonVAAircraftField = value;
                    this.RaisePropertyChanged("RestrictLoadingVAJobsIntoNonVAAircraft");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string Website
        {
            get
            {
                return this.WebsiteField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WebsiteField, value) != true))
                {
                    this.WebsiteField = value;
                    this.RaisePropertyChanged("Website");
                }
            }
        }
    }
}
