namespace BrariTec.Api {
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("regen-proxy", "1.0")]
[System.Runtime.Serialization.DataContract(Name = "GetCompanyByCodeRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
public class GetCompanyByCodeRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
	private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
	private string AirlineCodeField;
	private System.Guid WorldIdField;
	[System.ComponentModel.Browsable(false)]
	public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
		get { return extensionDataField; }
		set { extensionDataField = value; }
	}
	[System.Runtime.Serialization.DataMember(Order = 0)]
	public string AirlineCode {
		get { return AirlineCodeField; }
		set {
			if (!object.ReferenceEquals(AirlineCodeField, value)) {
				AirlineCodeField = value;
				RaisePropertyChanged("AirlineCode");
			}
		}
	}
	[System.Runtime.Serialization.DataMember(Order = 1)]
	public System.Guid WorldId {
		get { return WorldIdField; }
		set {
			if (!object.ReferenceEquals(WorldIdField, value)) {
				WorldIdField = value;
				RaisePropertyChanged("WorldId");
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
