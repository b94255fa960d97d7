namespace BrariTec.Api {
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("regen-proxy", "1.0")]
[System.Runtime.Serialization.DataContract(Name = "GetCargosAndChartersInAircraftRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
public class GetCargosAndChartersInAircraftRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
	private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
	private System.Guid AircraftIdField;
	private System.Guid CompanyIdField;
	private AccessParams PField;
	[System.ComponentModel.Browsable(false)]
	public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
		get { return extensionDataField; }
		set { extensionDataField = value; }
	}
	[System.Runtime.Serialization.DataMember(Order = 0)]
	public System.Guid AircraftId {
		get { return AircraftIdField; }
		set {
			if (!object.ReferenceEquals(AircraftIdField, value)) {
				AircraftIdField = value;
				RaisePropertyChanged("AircraftId");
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
	public AccessParams P {
		get { return PField; }
		set {
			if (!object.ReferenceEquals(PField, value)) {
				PField = value;
				RaisePropertyChanged("P");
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
