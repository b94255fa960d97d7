using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api.Auth
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSParams", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.RegisterParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.LoginParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.UpdateUserParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.GetUserInfosParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.GetUsersParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.DeleteUserParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.ForgetPasswordParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrariTec.Api.Auth.ActivateKeyParams))]
    public class WSParams : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.AccessParams AccessParamsField;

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.AccessParams AccessParams
        {
            get
            {
                return this.AccessParamsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true))
                {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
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

namespace BrariTec.Api
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessParams", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class AccessParams : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.FacebookParams FacebookParamsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.OAuth2Service OAuth2ServiceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.BrariTecParams BrariTecParamsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.TwitterParams TwitterParamsField;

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Auth.FacebookParams FacebookParams
        {
            get
            {
                return this.FacebookParamsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FacebookParamsField, value) != true))
                {
                    this.FacebookParamsField = value;
                    this.RaisePropertyChanged("FacebookParams");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Auth.OAuth2Service OAuth2Service
        {
            get
            {
                return this.OAuth2ServiceField;
            }
            set
            {
                if ((this.OAuth2ServiceField.Equals(value) != true))
                {
                    this.OAuth2ServiceField = value;
                    this.RaisePropertyChanged("OAuth2Service");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Auth.BrariTecParams BrariTecParams
        {
            get
            {
                return this.BrariTecParamsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BrariTecParamsField, value) != true))
                {
                    this.BrariTecParamsField = value;
                    this.RaisePropertyChanged("BrariTecParams");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Auth.TwitterParams TwitterParams
        {
            get
            {
                return this.TwitterParamsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TwitterParamsField, value) != true))
                {
                    this.TwitterParamsField = value;
                    this.RaisePropertyChanged("TwitterParams");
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

namespace BrariTec.Api.Auth
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisterParams", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class RegisterParams : BrariTec.Api.Auth.WSParams
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivationKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DirectoryIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.WSUserProperty[] PropertiesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RedirectUrlField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationKey
        {
            get
            {
                return this.ActivationKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ActivationKeyField, value) != true))
                {
                    this.ActivationKeyField = value;
                    this.RaisePropertyChanged("ActivationKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DirectoryId
        {
            get
            {
                return this.DirectoryIdField;
            }
            set
            {
                if ((this.DirectoryIdField.Equals(value) != true))
                {
                    this.DirectoryIdField = value;
                    this.RaisePropertyChanged("DirectoryId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true))
                {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LastNameField, value) != true))
                {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Auth.WSUserProperty[] Properties
        {
            get
            {
                return this.PropertiesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true))
                {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RedirectUrl
        {
            get
            {
                return this.RedirectUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RedirectUrlField, value) != true))
                {
                    this.RedirectUrlField = value;
                    this.RaisePropertyChanged("RedirectUrl");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginParams", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class LoginParams : BrariTec.Api.Auth.WSParams
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DirectoryIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DirectoryId
        {
            get
            {
                return this.DirectoryIdField;
            }
            set
            {
                if ((this.DirectoryIdField.Equals(value) != true))
                {
                    this.DirectoryIdField = value;
                    this.RaisePropertyChanged("DirectoryId");
                }
            }
        }
    }
}
