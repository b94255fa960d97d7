namespace BrariTec.Api {
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("regen-proxy", "1.0")]
[System.Runtime.Serialization.DataContract(Name = "GetDemandsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
public class GetDemandsRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
	private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
	private AccessParams AccessField;
	private System.Guid CompanyIdField;
	private System.Guid MerchandiseTypeIdField;
	[System.ComponentModel.Browsable(false)]
	public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
		get { return extensionDataField; }
		set { extensionDataField = value; }
	}
	[System.Runtime.Serialization.DataMember(Order = 0)]
	public AccessParams Access {
		get { return AccessField; }
		set {
			if (!object.ReferenceEquals(AccessField, value)) {
				AccessField = value;
				RaisePropertyChanged("Access");
			}
		}
	}
	[System.Runtime.Serialization.DataMember(Order = 1)]
	public System.Guid CompanyId {
		get { return CompanyIdField; }
		set {
			if (!object.ReferenceEquals(CompanyIdField, value)) {
				CompanyIdField = value;
				RaisePropertyChanged("CompanyId");
			}
		}
	}
	[System.Runtime.Serialization.DataMember(Order = 2)]
	public System.Guid MerchandiseTypeId {
		get { return MerchandiseTypeIdField; }
		set {
			if (!object.ReferenceEquals(MerchandiseTypeIdField, value)) {
				MerchandiseTypeIdField = value;
				RaisePropertyChanged("MerchandiseTypeId");
			}
		}
	}
	public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	protected void RaisePropertyChanged(string propertyName) {
		System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
		if (handler != null) {
			handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
}
}
