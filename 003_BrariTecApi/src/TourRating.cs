using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    [GeneratedCode("regen-proxy", "1.0")]
    [DebuggerStepThrough]
    [DataContract(Name="TourRating", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class TourRating : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string CommentField;

        private Company CompanyField;

        private System.Guid CompanyIdField;

        private System.DateTime CreationDateField;

        private System.Guid IdField;

        private int RatingField;

        private Tour TourField;

        private System.Guid TourIdField;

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
        public string Comment
        {
            get
            {
                return this.CommentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CommentField, value) != true))
                {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime CreationDate
        {
            get
            {
                return this.CreationDateField;
            }
            set
            {
                if ((this.CreationDateField.Equals(value) != true))
                {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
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
        public int Rating
        {
            get
            {
                return this.RatingField;
            }
            set
            {
                if ((this.RatingField.Equals(value) != true))
                {
                    this.RatingField = value;
                    this.RaisePropertyChanged("Rating");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
