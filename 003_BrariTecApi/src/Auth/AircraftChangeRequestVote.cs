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
    [DataContract(Name = "AircraftChangeRequestVote", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class AircraftChangeRequestVote : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private AircraftChangeRequest AircraftChangeRequestField;
        [OptionalField]
        private Guid AircraftChangeRequestIdField;
        [OptionalField]
        private Guid IdField;
        [OptionalField]
        private User UserField;
        [OptionalField]
        private Guid UserIdField;
        [OptionalField]
        private int ValueField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public AircraftChangeRequest AircraftChangeRequest
        {
            get { return AircraftChangeRequestField; }
            set
            {
                if (!object.ReferenceEquals(AircraftChangeRequestField, value))
                {
                    AircraftChangeRequestField = value;
                    RaisePropertyChanged("AircraftChangeRequest");
                }
            }
        }

        [DataMember]
        public Guid AircraftChangeRequestId
        {
            get { return AircraftChangeRequestIdField; }
            set
            {
                if (!AircraftChangeRequestIdField.Equals(value))
                {
                    AircraftChangeRequestIdField = value;
                    RaisePropertyChanged("AircraftChangeRequestId");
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

        [DataMember]
        public int Value
        {
            get { return ValueField; }
            set
            {
                if (!ValueField.Equals(value))
                {
                    ValueField = value;
                    RaisePropertyChanged("Value");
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
