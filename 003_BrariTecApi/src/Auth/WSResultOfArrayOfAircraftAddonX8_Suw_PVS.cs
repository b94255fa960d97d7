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
    [DataContract(Name = "WSResultOfArrayOfAircraftAddonX8_Suw_PVS", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class WSResultOfArrayOfAircraftAddonX8_Suw_PVS : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private BrariTec.Api.AircraftAddon[] ContentField;
        [OptionalField]
        private Error ErrorField;
        [OptionalField]
        private bool IsSuccessField;
        [OptionalField]
        private OAuth2Service OAuth2ServiceField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public BrariTec.Api.AircraftAddon[] Content
        {
            get { return ContentField; }
            set
            {
                if (ContentField != value)
                {
                    ContentField = value;
                    RaisePropertyChanged("Content");
                }
            }
        }

        [DataMember]
        public Error Error
        {
            get { return ErrorField; }
            set
            {
                if (!object.ReferenceEquals(ErrorField, value))
                {
                    ErrorField = value;
                    RaisePropertyChanged("Error");
                }
            }
        }

        [DataMember]
        public bool IsSuccess
        {
            get { return IsSuccessField; }
            set
            {
                if (!IsSuccessField.Equals(value))
                {
                    IsSuccessField = value;
                    RaisePropertyChanged("IsSuccess");
                }
            }
        }

        [DataMember]
        public OAuth2Service OAuth2Service
        {
            get { return OAuth2ServiceField; }
            set
            {
                if (!OAuth2ServiceField.Equals(value))
                {
                    OAuth2ServiceField = value;
                    RaisePropertyChanged("OAuth2Service");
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
