using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api.Auth
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable]
    [DataContract(Name = "AircraftChangeRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class AircraftChangeRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private DateTime? ActivationDateField;
        [OptionalField]
        private string AircraftTypeHashField;
        [OptionalField]
        private DateTime? ApprovalDateField;
        [OptionalField]
        private string BanCommentField;
        [OptionalField]
        private DateTime CreationDateField;
        [OptionalField]
        private int CruiseSpeedKtsField;
        [OptionalField]
        private bool HasIncorrectDataField;
        [OptionalField]
        private Guid IdField;
        [OptionalField]
        private bool IsActiveField;
        [OptionalField]
        private bool IsApprovedField;
        [OptionalField]
        private int MaxPayloadField;
        [OptionalField]
        private string ModerationCommentField;
        [OptionalField]
        private bool NeedsCopilotField;
        [OptionalField]
        private int NumberOfBlueThumbsField;
        [OptionalField]
        private int RangeNMField;
        [OptionalField]
        private int SeatsField;
        [OptionalField]
        private bool ShouldBeBannedField;
        [OptionalField]
        private string SourceField;
        [OptionalField]
        private string SourceCommentField;
        [OptionalField]
        private User UserField;
        [OptionalField]
        private Guid UserIdField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public DateTime? ActivationDate
        {
            get { return ActivationDateField; }
            set
            {
                if (!ActivationDateField.Equals(value))
                {
                    ActivationDateField = value;
                    RaisePropertyChanged("ActivationDate");
                }
            }
        }

        [DataMember]
        public string AircraftTypeHash
        {
            get { return AircraftTypeHashField; }
            set
            {
                if (!object.ReferenceEquals(AircraftTypeHashField, value))
                {
                    AircraftTypeHashField = value;
                    RaisePropertyChanged("AircraftTypeHash");
                }
            }
        }

        [DataMember]
        public DateTime? ApprovalDate
        {
            get { return ApprovalDateField; }
            set
            {
                if (!ApprovalDateField.Equals(value))
                {
                    ApprovalDateField = value;
                    RaisePropertyChanged("ApprovalDate");
                }
            }
        }

        [DataMember]
        public string BanComment
        {
            get { return BanCommentField; }
            set
            {
                if (!object.ReferenceEquals(BanCommentField, value))
                {
                    BanCommentField = value;
                    RaisePropertyChanged("BanComment");
                }
            }
        }

        [DataMember]
        public DateTime CreationDate
        {
            get { return CreationDateField; }
            set
            {
                if (!CreationDateField.Equals(value))
                {
                    CreationDateField = value;
                    RaisePropertyChanged("CreationDate");
                }
            }
        }

        [DataMember]
        public int CruiseSpeedKts
        {
            get { return CruiseSpeedKtsField; }
            set
            {
                if (!CruiseSpeedKtsField.Equals(value))
                {
                    CruiseSpeedKtsField = value;
                    RaisePropertyChanged("CruiseSpeedKts");
                }
            }
        }

        [DataMember]
        public bool HasIncorrectData
        {
            get { return HasIncorrectDataField; }
            set
            {
                if (!HasIncorrectDataField.Equals(value))
                {
                    HasIncorrectDataField = value;
                    RaisePropertyChanged("HasIncorrectData");
                }
            }
        }

        [DataMember]
        public Guid Id
        {
            get { return IdField; }
            set
            {
                if (!IdField.Equals(value))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public bool IsActive
        {
            get { return IsActiveField; }
            set
            {
                if (!IsActiveField.Equals(value))
                {
                    IsActiveField = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember]
        public bool IsApproved
        {
            get { return IsApprovedField; }
            set
            {
                if (!IsApprovedField.Equals(value))
                {
                    IsApprovedField = value;
                    RaisePropertyChanged("IsApproved");
                }
            }
        }

        [DataMember]
        public int MaxPayload
        {
            get { return MaxPayloadField; }
            set
            {
                if (!MaxPayloadField.Equals(value))
                {
                    MaxPayloadField = value;
                    RaisePropertyChanged("MaxPayload");
                }
            }
        }

        [DataMember]
        public string ModerationComment
        {
            get { return ModerationCommentField; }
            set
            {
                if (!object.ReferenceEquals(ModerationCommentField, value))
                {
                    ModerationCommentField = value;
                    RaisePropertyChanged("ModerationComment");
                }
            }
        }

        [DataMember]
        public bool NeedsCopilot
        {
            get { return NeedsCopilotField; }
            set
            {
                if (!NeedsCopilotField.Equals(value))
                {
                    NeedsCopilotField = value;
                    RaisePropertyChanged("NeedsCopilot");
                }
            }
        }

        [DataMember]
        public int NumberOfBlueThumbs
        {
            get { return NumberOfBlueThumbsField; }
            set
            {
                if (!NumberOfBlueThumbsField.Equals(value))
                {
                    NumberOfBlueThumbsField = value;
                    RaisePropertyChanged("NumberOfBlueThumbs");
                }
            }
        }

        [DataMember]
        public int RangeNM
        {
            get { return RangeNMField; }
            set
            {
                if (!RangeNMField.Equals(value))
                {
                    RangeNMField = value;
                    RaisePropertyChanged("RangeNM");
                }
            }
        }

        [DataMember]
        public int Seats
        {
            get { return SeatsField; }
            set
            {
                if (!SeatsField.Equals(value))
                {
                    SeatsField = value;
                    RaisePropertyChanged("Seats");
                }
            }
        }

        [DataMember]
        public bool ShouldBeBanned
        {
            get { return ShouldBeBannedField; }
            set
            {
                if (!ShouldBeBannedField.Equals(value))
                {
                    ShouldBeBannedField = value;
                    RaisePropertyChanged("ShouldBeBanned");
                }
            }
        }

        [DataMember]
        public string Source
        {
            get { return SourceField; }
            set
            {
                if (!object.ReferenceEquals(SourceField, value))
                {
                    SourceField = value;
                    RaisePropertyChanged("Source");
                }
            }
        }

        [DataMember]
        public string SourceComment
        {
            get { return SourceCommentField; }
            set
            {
                if (!object.ReferenceEquals(SourceCommentField, value))
                {
                    SourceCommentField = value;
                    RaisePropertyChanged("SourceComment");
                }
            }
        }

        [DataMember]
        public User User
        {
            get { return UserField; }
            set
            {
                if (!object.ReferenceEquals(UserField, value))
                {
                    UserField = value;
                    RaisePropertyChanged("User");
                }
            }
        }

        [DataMember]
        public Guid UserId
        {
            get { return UserIdField; }
            set
            {
                if (!UserIdField.Equals(value))
                {
                    UserIdField = value;
                    RaisePropertyChanged("UserId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
