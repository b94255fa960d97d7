namespace BrariTec.Api {
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("regen-proxy", "1.0")]
[System.Runtime.Serialization.DataContract(Name = "GetDocumentsByAircraftTypeIdRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
public class GetDocumentsByAircraftTypeIdRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
	private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
	private System.Guid AircraftTypeIdField;
	[System.ComponentModel.Browsable(false)]
	public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
		get { return extensionDataField; }
		set { extensionDataField = value; }
	}
	[System.Runtime.Serialization.DataMember(Order = 0)]
	public System.Guid AircraftTypeId {
		get { return AircraftTypeIdField; }
		set {
			if (!object.ReferenceEquals(AircraftTypeIdField, value)) {
				AircraftTypeIdField = value;
				RaisePropertyChanged("AircraftTypeId");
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
