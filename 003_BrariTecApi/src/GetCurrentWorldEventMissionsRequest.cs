namespace BrariTec.Api {
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("regen-proxy", "1.0")]
[System.Runtime.Serialization.DataContract(Name = "GetCurrentWorldEventMissionsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
public class GetCurrentWorldEventMissionsRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
	private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
	private AccessParams AccessParamsField;
	private System.Guid CompanyIdField;
	private System.Guid MissionTypeIdField;
	private System.Guid WorldIdField;
	[System.ComponentModel.Browsable(false)]
	public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
		get { return extensionDataField; }
		set { extensionDataField = value; }
	}
	[System.Runtime.Serialization.DataMember(Order = 0)]
	public AccessParams AccessParams {
		get { return AccessParamsField; }
		set {
			if (!object.ReferenceEquals(AccessParamsField, value)) {
				AccessParamsField = value;
				RaisePropertyChanged("AccessParams");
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
	public System.Guid MissionTypeId {
		get { return MissionTypeIdField; }
		set {
			if (!object.ReferenceEquals(MissionTypeIdField, value)) {
				MissionTypeIdField = value;
				RaisePropertyChanged("MissionTypeId");
			}
		}
	}
	[System.Runtime.Serialization.DataMember(Order = 3)]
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
