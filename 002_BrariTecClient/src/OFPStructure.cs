namespace BrariTec.Client {
    using Newtonsoft.Json;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPDestination {
        
        private string icao_codeField;
        
        private string iata_codeField;
        
        private object faa_codeField;
        
        private int elevationField;
        
        private double pos_latField;
        
        private double pos_longField;
        
        private string nameField;
        
        private string plan_rwyField;
        
        public string icao_code {
            get {
                return icao_codeField;
            }
            set {
                icao_codeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string iata_code {
            get {
                return iata_codeField;
            }
            set {
                iata_codeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public object faa_code {
            get {
                return faa_codeField;
            }
            set {
                faa_codeField = value;
            }
        }
        
        public int elevation {
            get {
                return elevationField;
            }
            set {
                elevationField = value;
            }
        }
        
        public double pos_lat {
            get {
                return pos_latField;
            }
            set {
                pos_latField = value;
            }
        }
        
        public double pos_long {
            get {
                return pos_longField;
            }
            set {
                pos_longField = value;
            }
        }
        
        public string name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string plan_rwy {
            get {
                return plan_rwyField;
            }
            set {
                plan_rwyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPAlternate {
        
        private string icao_codeField;
        
        private string iata_codeField;
        
        private object faa_codeField;
        
        private int elevationField;
        
        private double pos_latField;
        
        private double pos_longField;
        
        private string nameField;
        
        private string plan_rwyField;
        
        private ushort cruise_altitudeField;
        
        private byte distanceField;
        
        private byte gc_distanceField;
        
        private byte air_distanceField;
        
        private ushort track_trueField;
        
        private ushort track_magField;
        
        private byte tasField;
        
        private byte gsField;
        
        private string avg_wind_compField;
        
        private byte avg_wind_dirField;
        
        private byte avg_wind_spdField;
        
        private ushort avg_tropopauseField;
        
        private string avg_tdvField;
        
        private ushort eteField;
        
        private ushort burnField;
        
        private string routeField;
        
        private string route_ifpsField;
        
        public string icao_code {
            get {
                return icao_codeField;
            }
            set {
                icao_codeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string iata_code {
            get {
                return iata_codeField;
            }
            set {
                iata_codeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public object faa_code {
            get {
                return faa_codeField;
            }
            set {
                faa_codeField = value;
            }
        }
        
        public int elevation {
            get {
                return elevationField;
            }
            set {
                elevationField = value;
            }
        }
        
        public double pos_lat {
            get {
                return pos_latField;
            }
            set {
                pos_latField = value;
            }
        }
        
        public double pos_long {
            get {
                return pos_longField;
            }
            set {
                pos_longField = value;
            }
        }
        
        public string name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string plan_rwy {
            get {
                return plan_rwyField;
            }
            set {
                plan_rwyField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort cruise_altitude {
            get {
                return cruise_altitudeField;
            }
            set {
                cruise_altitudeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte distance {
            get {
                return distanceField;
            }
            set {
                distanceField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte gc_distance {
            get {
                return gc_distanceField;
            }
            set {
                gc_distanceField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte air_distance {
            get {
                return air_distanceField;
            }
            set {
                air_distanceField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort track_true {
            get {
                return track_trueField;
            }
            set {
                track_trueField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort track_mag {
            get {
                return track_magField;
            }
            set {
                track_magField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte tas {
            get {
                return tasField;
            }
            set {
                tasField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte gs {
            get {
                return gsField;
            }
            set {
                gsField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string avg_wind_comp {
            get {
                return avg_wind_compField;
            }
            set {
                avg_wind_compField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte avg_wind_dir {
            get {
                return avg_wind_dirField;
            }
            set {
                avg_wind_dirField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte avg_wind_spd {
            get {
                return avg_wind_spdField;
            }
            set {
                avg_wind_spdField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort avg_tropopause {
            get {
                return avg_tropopauseField;
            }
            set {
                avg_tropopauseField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string avg_tdv {
            get {
                return avg_tdvField;
            }
            set {
                avg_tdvField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort ete {
            get {
                return eteField;
            }
            set {
                eteField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort burn {
            get {
                return burnField;
            }
            set {
                burnField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string route {
            get {
                return routeField;
            }
            set {
                routeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string route_ifps {
            get {
                return route_ifpsField;
            }
            set {
                route_ifpsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPFix {
        
        private string identField;

        private string nameField;
        
        private string typeField;
        
        private string frequencyField;
        
        private double pos_latField;
        
        private double pos_longField;
        
        private string stageField;
        
        private string via_airwayField;
        
        private byte is_sid_starField;
        
        private int distanceField;
        
        private int track_trueField;
        
        private int track_magField;
        
        private int heading_trueField;
        
        private int heading_magField;
        
        private int altitude_feetField;
        
        private byte ind_airspeedField;
        
        private ushort true_airspeedField;
        
        private decimal machField;
        
        private decimal mach_thousandthsField;
        
        private sbyte wind_componentField;
        
        private ushort groundspeedField;
        
        private ushort time_legField;
        
        private ushort time_totalField;
        
        private ushort fuel_flowField;
        
        private byte fuel_legField;
        
        private ushort fuel_totalusedField;
        
        private ushort fuel_min_onboardField;
        
        private ushort fuel_plan_onboardField;
        
        private sbyte oatField;
        
        private sbyte oat_isa_devField;
        
        private ushort wind_dirField;
        
        private byte wind_spdField;
        
        private byte shearField;
        
        private ushort tropopause_feetField;
        
        private ushort ground_heightField;
        
        private ushort moraField;
        
        private string firField;
        
        private string fir_unitsField;
        
        private string fir_valid_levelsField;
        
        private OFPFixLevel[] wind_dataField;
        
        private OFPFixFir_crossing fir_crossingField;
        
        public string ident {
            get {
                return identField;
            }
            set {
                identField = value;
            }
        }
        
        public string name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        public string type {
            get {
                return typeField;
            }
            set {
                typeField = value;
            }
        }
        
        public string frequency {
            get {
                return frequencyField;
            }
            set {
                frequencyField = value;
            }
        }
        
        public double pos_lat {
            get {
                return pos_latField;
            }
            set {
                pos_latField = value;
            }
        }
        
        public double pos_long {
            get {
                return pos_longField;
            }
            set {
                pos_longField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string stage {
            get {
                return stageField;
            }
            set {
                stageField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string via_airway {
            get {
                return via_airwayField;
            }
            set {
                via_airwayField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte is_sid_star {
            get {
                return is_sid_starField;
            }
            set {
                is_sid_starField = value;
            }
        }
        
        public int distance {
            get {
                return distanceField;
            }
            set {
                distanceField = value;
            }
        }
        
        public int track_true {
            get {
                return track_trueField;
            }
            set {
                track_trueField = value;
            }
        }
        
        public int track_mag {
            get {
                return track_magField;
            }
            set {
                track_magField = value;
            }
        }
        
        public int heading_true {
            get {
                return heading_trueField;
            }
            set {
                heading_trueField = value;
            }
        }
        
        public int heading_mag {
            get {
                return heading_magField;
            }
            set {
                heading_magField = value;
            }
        }
        
        public int altitude_feet {
            get {
                return altitude_feetField;
            }
            set {
                altitude_feetField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte ind_airspeed {
            get {
                return ind_airspeedField;
            }
            set {
                ind_airspeedField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort true_airspeed {
            get {
                return true_airspeedField;
            }
            set {
                true_airspeedField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public decimal mach {
            get {
                return machField;
            }
            set {
                machField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public decimal mach_thousandths {
            get {
                return mach_thousandthsField;
            }
            set {
                mach_thousandthsField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public sbyte wind_component {
            get {
                return wind_componentField;
            }
            set {
                wind_componentField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort groundspeed {
            get {
                return groundspeedField;
            }
            set {
                groundspeedField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort time_leg {
            get {
                return time_legField;
            }
            set {
                time_legField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort time_total {
            get {
                return time_totalField;
            }
            set {
                time_totalField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort fuel_flow {
            get {
                return fuel_flowField;
            }
            set {
                fuel_flowField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte fuel_leg {
            get {
                return fuel_legField;
            }
            set {
                fuel_legField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort fuel_totalused {
            get {
                return fuel_totalusedField;
            }
            set {
                fuel_totalusedField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort fuel_min_onboard {
            get {
                return fuel_min_onboardField;
            }
            set {
                fuel_min_onboardField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort fuel_plan_onboard {
            get {
                return fuel_plan_onboardField;
            }
            set {
                fuel_plan_onboardField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public sbyte oat {
            get {
                return oatField;
            }
            set {
                oatField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public sbyte oat_isa_dev {
            get {
                return oat_isa_devField;
            }
            set {
                oat_isa_devField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort wind_dir {
            get {
                return wind_dirField;
            }
            set {
                wind_dirField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte wind_spd {
            get {
                return wind_spdField;
            }
            set {
                wind_spdField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public byte shear {
            get {
                return shearField;
            }
            set {
                shearField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort tropopause_feet {
            get {
                return tropopause_feetField;
            }
            set {
                tropopause_feetField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort ground_height {
            get {
                return ground_heightField;
            }
            set {
                ground_heightField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public ushort mora {
            get {
                return moraField;
            }
            set {
                moraField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string fir {
            get {
                return firField;
            }
            set {
                firField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string fir_units {
            get {
                return fir_unitsField;
            }
            set {
                fir_unitsField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public string fir_valid_levels {
            get {
                return fir_valid_levelsField;
            }
            set {
                fir_valid_levelsField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlArrayItemAttribute("level", IsNullable=false)]
        public OFPFixLevel[] wind_data {
            get {
                return wind_dataField;
            }
            set {
                wind_dataField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore()]
        [System.Xml.Serialization.XmlIgnore()]
        public OFPFixFir_crossing fir_crossing {
            get {
                return fir_crossingField;
            }
            set {
                fir_crossingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPFixLevel {
        
        private ushort altitudeField;
        
        private ushort wind_dirField;
        
        private byte wind_spdField;
        
        private sbyte oatField;
        
        public ushort altitude {
            get {
                return altitudeField;
            }
            set {
                altitudeField = value;
            }
        }
        
        public ushort wind_dir {
            get {
                return wind_dirField;
            }
            set {
                wind_dirField = value;
            }
        }
        
        public byte wind_spd {
            get {
                return wind_spdField;
            }
            set {
                wind_spdField = value;
            }
        }
        
        public sbyte oat {
            get {
                return oatField;
            }
            set {
                oatField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPFixFir_crossing {
        
        private OFPFixFir_crossingFir firField;
        
        public OFPFixFir_crossingFir fir {
            get {
                return firField;
            }
            set {
                firField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPFixFir_crossingFir {
        
        private string fir_icaoField;
        
        private string fir_nameField;
        
        private byte pos_lat_entryField;
        
        private decimal pos_long_entryField;
        
        public string fir_icao {
            get {
                return fir_icaoField;
            }
            set {
                fir_icaoField = value;
            }
        }
        
        public string fir_name {
            get {
                return fir_nameField;
            }
            set {
                fir_nameField = value;
            }
        }
        
        public byte pos_lat_entry {
            get {
                return pos_lat_entryField;
            }
            set {
                pos_lat_entryField = value;
            }
        }
        
        public decimal pos_long_entry {
            get {
                return pos_long_entryField;
            }
            set {
                pos_long_entryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPText {
        
        private string plan_htmlField;
        
        public string plan_html {
            get {
                return plan_htmlField;
            }
            set {
                plan_htmlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPAtc {
        
        private string flightplan_textField;
        
        private string routeField;
        
        private string route_ifpsField;
        
        private string callsignField;
        
        private ushort initial_spdField;
        
        private string initial_spd_unitField;
        
        private ushort initial_altField;
        
        private string initial_alt_unitField;
        
        private string section18Field;
        
        private string fir_origField;
        
        private string fir_destField;
        
        private string fir_altnField;
        
        private object fir_etopsField;
        
        private string fir_enrouteField;
        
        public string flightplan_text {
            get {
                return flightplan_textField;
            }
            set {
                flightplan_textField = value;
            }
        }
        
        public string route {
            get {
                return routeField;
            }
            set {
                routeField = value;
            }
        }
        
        public string route_ifps {
            get {
                return route_ifpsField;
            }
            set {
                route_ifpsField = value;
            }
        }
        
        public string callsign {
            get {
                return callsignField;
            }
            set {
                callsignField = value;
            }
        }
        
        public ushort initial_spd {
            get {
                return initial_spdField;
            }
            set {
                initial_spdField = value;
            }
        }
        
        public string initial_spd_unit {
            get {
                return initial_spd_unitField;
            }
            set {
                initial_spd_unitField = value;
            }
        }
        
        public ushort initial_alt {
            get {
                return initial_altField;
            }
            set {
                initial_altField = value;
            }
        }
        
        public string initial_alt_unit {
            get {
                return initial_alt_unitField;
            }
            set {
                initial_alt_unitField = value;
            }
        }
        
        public string section18 {
            get {
                return section18Field;
            }
            set {
                section18Field = value;
            }
        }
        
        public string fir_orig {
            get {
                return fir_origField;
            }
            set {
                fir_origField = value;
            }
        }
        
        public string fir_dest {
            get {
                return fir_destField;
            }
            set {
                fir_destField = value;
            }
        }
        
        public string fir_altn {
            get {
                return fir_altnField;
            }
            set {
                fir_altnField = value;
            }
        }
        
        public object fir_etops {
            get {
                return fir_etopsField;
            }
            set {
                fir_etopsField = value;
            }
        }
        
        public string fir_enroute {
            get {
                return fir_enrouteField;
            }
            set {
                fir_enrouteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPAircraft {
        
        private string icaocodeField;
        
        private object iatacodeField;
        
        private string nameField;
        
        private string regField;
        
        private ushort finField;
        
        private object selcalField;
        
        private string equipField;
        
        private byte max_passengersField;
        
        private byte fuelfactField;
        
        public string icaocode {
            get {
                return icaocodeField;
            }
            set {
                icaocodeField = value;
            }
        }
        
        public object iatacode {
            get {
                return iatacodeField;
            }
            set {
                iatacodeField = value;
            }
        }
        
        public string name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        public string reg {
            get {
                return regField;
            }
            set {
                regField = value;
            }
        }
        
        public ushort fin {
            get {
                return finField;
            }
            set {
                finField = value;
            }
        }
        
        public object selcal {
            get {
                return selcalField;
            }
            set {
                selcalField = value;
            }
        }
        
        public string equip {
            get {
                return equipField;
            }
            set {
                equipField = value;
            }
        }
        
        public byte max_passengers {
            get {
                return max_passengersField;
            }
            set {
                max_passengersField = value;
            }
        }
        
        public byte fuelfact {
            get {
                return fuelfactField;
            }
            set {
                fuelfactField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPFuel {
        
        private int taxiField;
        
        private int enroute_burnField;
        
        private int contingencyField;
        
        private int alternate_burnField;
        
        private int reserveField;
        
        private int etopsField;
        
        private int extraField;
        
        private int min_takeoffField;
        
        private int plan_takeoffField;
        
        private int plan_rampField;
        
        private int plan_landingField;
        
        private int avg_fuel_flowField;
        
        private int max_tanksField;
        
        public int taxi {
            get {
                return taxiField;
            }
            set {
                taxiField = value;
            }
        }
        
        public int enroute_burn {
            get {
                return enroute_burnField;
            }
            set {
                enroute_burnField = value;
            }
        }
        
        public int contingency {
            get {
                return contingencyField;
            }
            set {
                contingencyField = value;
            }
        }
        
        public int alternate_burn {
            get {
                return alternate_burnField;
            }
            set {
                alternate_burnField = value;
            }
        }
        
        public int reserve {
            get {
                return reserveField;
            }
            set {
                reserveField = value;
            }
        }
        
        public int etops {
            get {
                return etopsField;
            }
            set {
                etopsField = value;
            }
        }
        
        public int extra {
            get {
                return extraField;
            }
            set {
                extraField = value;
            }
        }
        
        public int min_takeoff {
            get {
                return min_takeoffField;
            }
            set {
                min_takeoffField = value;
            }
        }
        
        public int plan_takeoff {
            get {
                return plan_takeoffField;
            }
            set {
                plan_takeoffField = value;
            }
        }
        
        public int plan_ramp {
            get {
                return plan_rampField;
            }
            set {
                plan_rampField = value;
            }
        }
        
        public int plan_landing {
            get {
                return plan_landingField;
            }
            set {
                plan_landingField = value;
            }
        }
        
        public int avg_fuel_flow {
            get {
                return avg_fuel_flowField;
            }
            set {
                avg_fuel_flowField = value;
            }
        }
        
        public int max_tanks {
            get {
                return max_tanksField;
            }
            set {
                max_tanksField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPTimes {
        
        private ushort est_time_enrouteField;
        
        private ushort sched_time_enrouteField;
        
        private uint sched_outField;
        
        private uint sched_offField;
        
        private uint sched_onField;
        
        private uint sched_inField;
        
        private ushort sched_blockField;
        
        private uint est_outField;
        
        private uint est_offField;
        
        private uint est_onField;
        
        private uint est_inField;
        
        private ushort est_blockField;
        
        private byte orig_timezoneField;
        
        private byte dest_timezoneField;
        
        private ushort taxi_outField;
        
        private ushort taxi_inField;
        
        private ushort reserve_timeField;
        
        private ushort enduranceField;
        
        private ushort contfuel_timeField;
        
        private byte etopsfuel_timeField;
        
        private byte extrafuel_timeField;
        
        public ushort est_time_enroute {
            get {
                return est_time_enrouteField;
            }
            set {
                est_time_enrouteField = value;
            }
        }
        
        public ushort sched_time_enroute {
            get {
                return sched_time_enrouteField;
            }
            set {
                sched_time_enrouteField = value;
            }
        }
        
        public uint sched_out {
            get {
                return sched_outField;
            }
            set {
                sched_outField = value;
            }
        }
        
        public uint sched_off {
            get {
                return sched_offField;
            }
            set {
                sched_offField = value;
            }
        }
        
        public uint sched_on {
            get {
                return sched_onField;
            }
            set {
                sched_onField = value;
            }
        }
        
        public uint sched_in {
            get {
                return sched_inField;
            }
            set {
                sched_inField = value;
            }
        }
        
        public ushort sched_block {
            get {
                return sched_blockField;
            }
            set {
                sched_blockField = value;
            }
        }
        
        public uint est_out {
            get {
                return est_outField;
            }
            set {
                est_outField = value;
            }
        }
        
        public uint est_off {
            get {
                return est_offField;
            }
            set {
                est_offField = value;
            }
        }
        
        public uint est_on {
            get {
                return est_onField;
            }
            set {
                est_onField = value;
            }
        }
        
        public uint est_in {
            get {
                return est_inField;
            }
            set {
                est_inField = value;
            }
        }
        
        public ushort est_block {
            get {
                return est_blockField;
            }
            set {
                est_blockField = value;
            }
        }
        
        public byte orig_timezone {
            get {
                return orig_timezoneField;
            }
            set {
                orig_timezoneField = value;
            }
        }
        
        public byte dest_timezone {
            get {
                return dest_timezoneField;
            }
            set {
                dest_timezoneField = value;
            }
        }
        
        public ushort taxi_out {
            get {
                return taxi_outField;
            }
            set {
                taxi_outField = value;
            }
        }
        
        public ushort taxi_in {
            get {
                return taxi_inField;
            }
            set {
                taxi_inField = value;
            }
        }
        
        public ushort reserve_time {
            get {
                return reserve_timeField;
            }
            set {
                reserve_timeField = value;
            }
        }
        
        public ushort endurance {
            get {
                return enduranceField;
            }
            set {
                enduranceField = value;
            }
        }
        
        public ushort contfuel_time {
            get {
                return contfuel_timeField;
            }
            set {
                contfuel_timeField = value;
            }
        }
        
        public byte etopsfuel_time {
            get {
                return etopsfuel_timeField;
            }
            set {
                etopsfuel_timeField = value;
            }
        }
        
        public byte extrafuel_time {
            get {
                return extrafuel_timeField;
            }
            set {
                extrafuel_timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class OFPWeights {
        
        private ushort oewField;
        
        private byte pax_countField;
        
        private byte pax_weightField;
        
        private byte cargoField;
        
        private ushort payloadField;
        
        private ushort est_zfwField;
        
        private ushort max_zfwField;
        
        private ushort est_towField;
        
        private ushort max_towField;
        
        private ushort max_tow_structField;
        
        private string tow_limit_codeField;
        
        private ushort est_ldwField;
        
        private ushort max_ldwField;
        
        private ushort est_rampField;
        
        public ushort oew {
            get {
                return oewField;
            }
            set {
                oewField = value;
            }
        }
        
        public byte pax_count {
            get {
                return pax_countField;
            }
            set {
                pax_countField = value;
            }
        }
        
        public byte pax_weight {
            get {
                return pax_weightField;
            }
            set {
                pax_weightField = value;
            }
        }
        
        public byte cargo {
            get {
                return cargoField;
            }
            set {
                cargoField = value;
            }
        }
        
        public ushort payload {
            get {
                return payloadField;
            }
            set {
                payloadField = value;
            }
        }
        
        public ushort est_zfw {
            get {
                return est_zfwField;
            }
            set {
                est_zfwField = value;
            }
        }
        
        public ushort max_zfw {
            get {
                return max_zfwField;
            }
            set {
                max_zfwField = value;
            }
        }
        
        public ushort est_tow {
            get {
                return est_towField;
            }
            set {
                est_towField = value;
            }
        }
        
        public ushort max_tow {
            get {
                return max_towField;
            }
            set {
                max_towField = value;
            }
        }
        
        public ushort max_tow_struct {
            get {
                return max_tow_structField;
            }
            set {
                max_tow_structField = value;
            }
        }
        
        public string tow_limit_code {
            get {
                return tow_limit_codeField;
            }
            set {
                tow_limit_codeField = value;
            }
        }
        
        public ushort est_ldw {
            get {
                return est_ldwField;
            }
            set {
                est_ldwField = value;
            }
        }
        
        public ushort max_ldw {
            get {
                return max_ldwField;
            }
            set {
                max_ldwField = value;
            }
        }
        
        public ushort est_ramp {
            get {
                return est_rampField;
            }
            set {
                est_rampField = value;
            }
        }
    }
}
