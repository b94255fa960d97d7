/*
 * Defines the data classes that System.Xml.Serialization.XmlSerializer fills from, and writes back
 * to, the nested elements of one XML document: impact variants, crew, weather text, database
 * update values, a file listing and a download listing. Each class keeps private backing fields
 * behind public get/set properties with no logic, so nothing is validated or converted beyond what
 * the serializer does. The serializer walks the tree from the top: a parent element creates its
 * class, and each child element is matched to the property of the same name, whose declared type
 * decides how the element text is parsed. Integer and decimal properties are parsed with invariant
 * XmlConvert rules, so text that is not a number, or does not fit the declared type, makes the
 * whole Deserialize call throw instead of skipping that one value. Absent elements leave
 * value-type properties at zero and reference properties null.
 */
namespace BrariTec.Client {
    using System.Xml.Serialization;
    
    /// <summary>
    /// Groups the impact variants: three of the minus_ variants and both zfw_ variants are parsed
    /// into their own classes, while plus_ and the two _ci members are plain object. [Serializable]
    /// only marks the fields for runtime serialization; XmlSerializer ignores it and goes through
    /// the public properties, so every property must keep a public getter and setter.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpacts {
        
        /// <summary>
        /// Typed child: its element's children are parsed into OFPImpactsMinus_6000ft, and it stays
        /// null when the element is absent.
        /// </summary>
        private OFPImpactsMinus_6000ft minus_6000ftField;
        
        private OFPImpactsMinus_4000ft minus_4000ftField;
        
        private OFPImpactsMinus_2000ft minus_2000ftField;
        
        /// <summary>
        /// Declared as object, so the element's content is not mapped to any class. The value
        /// arrives as whatever node data the serializer builds, and consumers must check its
        /// runtime type before use. Assigning an instance of a type the serializer was not told
        /// about makes Serialize throw.
        /// </summary>
        private object plus_2000ftField;
        
        private object plus_4000ftField;
        
        private object plus_6000ftField;
        
        /// <summary>
        /// The two _ci members behave like the plus_ members: untyped object values that stay null
        /// when their element is missing.
        /// </summary>
        private object higher_ciField;
        
        private object lower_ciField;
        
        /// <summary>
        /// Typed like the minus_ variants, but through its own class, whose integer types differ in
        /// the sign of the difference fields.
        /// </summary>
        private OFPImpactsZfw_plus_1000 zfw_plus_1000Field;
        
        private OFPImpactsZfw_minus_1000 zfw_minus_1000Field;
        
        /// <summary>
        /// The property name is the XML element name, matched case-sensitively; renaming it stops
        /// existing documents from filling it, and the unmatched element is then silently ignored.
        /// </summary>
        public OFPImpactsMinus_6000ft minus_6000ft {
            get {
                return this.minus_6000ftField;
            }
            set {
                this.minus_6000ftField = value;
            }
        }
        
        public OFPImpactsMinus_4000ft minus_4000ft {
            get {
                return this.minus_4000ftField;
            }
            set {
                this.minus_4000ftField = value;
            }
        }
        
        public OFPImpactsMinus_2000ft minus_2000ft {
            get {
                return this.minus_2000ftField;
            }
            set {
                this.minus_2000ftField = value;
            }
        }
        
        /// <summary>
        /// A null value here only means the element was absent; a present element never yields a
        /// typed number or string.
        /// </summary>
        public object plus_2000ft {
            get {
                return this.plus_2000ftField;
            }
            set {
                this.plus_2000ftField = value;
            }
        }
        
        public object plus_4000ft {
            get {
                return this.plus_4000ftField;
            }
            set {
                this.plus_4000ftField = value;
            }
        }
        
        public object plus_6000ft {
            get {
                return this.plus_6000ftField;
            }
            set {
                this.plus_6000ftField = value;
            }
        }
        
        public object higher_ci {
            get {
                return this.higher_ciField;
            }
            set {
                this.higher_ciField = value;
            }
        }
        
        public object lower_ci {
            get {
                return this.lower_ciField;
            }
            set {
                this.lower_ciField = value;
            }
        }
        
        /// <summary>
        /// Paired with zfw_minus_1000 below; the two classes have the same members, but
        /// time_difference and burn_difference take opposite signedness.
        /// </summary>
        public OFPImpactsZfw_plus_1000 zfw_plus_1000 {
            get {
                return this.zfw_plus_1000Field;
            }
            set {
                this.zfw_plus_1000Field = value;
            }
        }
        
        /// <summary>
        /// Null when the document has no zfw_minus_1000 element, so callers must check before
        /// reading its members.
        /// </summary>
        public OFPImpactsZfw_minus_1000 zfw_minus_1000 {
            get {
                return this.zfw_minus_1000Field;
            }
            set {
                this.zfw_minus_1000Field = value;
            }
        }
    }
    
    /// <summary>
    /// Holds one variant's nine figures. All members are value types, so a missing child element
    /// leaves 0. With no companion "Specified" flags, an absent element and an explicit 0 cannot be
    /// told apart. An empty element such as &lt;cost_index/&gt; is not read as 0: parsing the empty
    /// text fails the whole deserialization.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpactsMinus_6000ft {
        
        /// <summary>
        /// ushort accepts 0 to 65535; "70000" or any negative text makes deserialization throw.
        /// </summary>
        private ushort time_enrouteField;
        
        /// <summary>
        /// sbyte allows a sign: "-12" reads as -12, but anything below -128 or above 127, such as
        /// "130", throws.
        /// </summary>
        private sbyte time_differenceField;
        
        /// <summary>
        /// Same ushort range as time_enroute; the value is taken as written, with no check against
        /// ramp_fuel or any other member.
        /// </summary>
        private ushort enroute_burnField;
        
        /// <summary>
        /// byte has no sign, so only 0 to 255 parse here; a negative difference such as "-5" makes
        /// the whole document fail to load.
        /// </summary>
        private byte burn_differenceField;
        
        /// <summary>
        /// ushort again: up to 65535, and a fractional text like "1500.5" fails because integers
        /// accept no decimal point.
        /// </summary>
        private ushort ramp_fuelField;
        
        /// <summary>
        /// A byte in this class and in OFPImpactsMinus_4000ft, so the limit is 255: "280" throws
        /// here, although the same text parses in the ushort of OFPImpactsMinus_2000ft and the zfw_
        /// classes.
        /// </summary>
        private byte initial_flField;
        
        /// <summary>
        /// ushort, 0 to 65535, parsed independently of initial_mach.
        /// </summary>
        private ushort initial_tasField;
        
        /// <summary>
        /// decimal parsed with invariant rules: "0.78" becomes 0.78m, while a comma separator
        /// ("0,78") or exponent form ("7.8E-1") fails. When written, the value is emitted the same
        /// invariant way.
        /// </summary>
        private decimal initial_machField;
        
        /// <summary>
        /// byte, so 0 to 255; "300" makes deserialization throw.
        /// </summary>
        private byte cost_indexField;
        
        /// <summary>
        /// Getter and setter only copy the backing field; every property below follows the same
        /// pattern.
        /// </summary>
        public ushort time_enroute {
            get {
                return this.time_enrouteField;
            }
            set {
                this.time_enrouteField = value;
            }
        }
        
        public sbyte time_difference {
            get {
                return this.time_differenceField;
            }
            set {
                this.time_differenceField = value;
            }
        }
        
        public ushort enroute_burn {
            get {
                return this.enroute_burnField;
            }
            set {
                this.enroute_burnField = value;
            }
        }
        
        public byte burn_difference {
            get {
                return this.burn_differenceField;
            }
            set {
                this.burn_differenceField = value;
            }
        }
        
        public ushort ramp_fuel {
            get {
                return this.ramp_fuelField;
            }
            set {
                this.ramp_fuelField = value;
            }
        }
        
        public byte initial_fl {
            get {
                return this.initial_flField;
            }
            set {
                this.initial_flField = value;
            }
        }
        
        public ushort initial_tas {
            get {
                return this.initial_tasField;
            }
            set {
                this.initial_tasField = value;
            }
        }
        
        /// <summary>
        /// Values keep the decimal scale they were read with, so "0.780" comes back as 0.780 when
        /// serialized again.
        /// </summary>
        public decimal initial_mach {
            get {
                return this.initial_machField;
            }
            set {
                this.initial_machField = value;
            }
        }
        
        public byte cost_index {
            get {
                return this.cost_indexField;
            }
            set {
                this.cost_indexField = value;
            }
        }
    }
    
    /// <summary>
    /// Same members and integer types as OFPImpactsMinus_6000ft, including a byte initial_fl, but a
    /// separate class because each anonymous type belongs to exactly one parent property.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpactsMinus_4000ft {
        
        private ushort time_enrouteField;
        
        /// <summary>
        /// Signed, so negative differences load; range -128 to 127.
        /// </summary>
        private sbyte time_differenceField;
        
        private ushort enroute_burnField;
        
        /// <summary>
        /// Unsigned byte: a negative difference in this element fails the load, as in the 6000ft
        /// class.
        /// </summary>
        private byte burn_differenceField;
        
        private ushort ramp_fuelField;
        
        /// <summary>
        /// byte range 0 to 255 applies here too; "290" would throw.
        /// </summary>
        private byte initial_flField;
        
        private ushort initial_tasField;
        
        /// <summary>
        /// Parsed as decimal under the same invariant rules, with '.' as the only accepted
        /// separator.
        /// </summary>
        private decimal initial_machField;
        
        private byte cost_indexField;
        
        /// <summary>
        /// Read and written as element time_enroute inside minus_4000ft.
        /// </summary>
        public ushort time_enroute {
            get {
                return this.time_enrouteField;
            }
            set {
                this.time_enrouteField = value;
            }
        }
        
        public sbyte time_difference {
            get {
                return this.time_differenceField;
            }
            set {
                this.time_differenceField = value;
            }
        }
        
        public ushort enroute_burn {
            get {
                return this.enroute_burnField;
            }
            set {
                this.enroute_burnField = value;
            }
        }
        
        public byte burn_difference {
            get {
                return this.burn_differenceField;
            }
            set {
                this.burn_differenceField = value;
            }
        }
        
        public ushort ramp_fuel {
            get {
                return this.ramp_fuelField;
            }
            set {
                this.ramp_fuelField = value;
            }
        }
        
        public byte initial_fl {
            get {
                return this.initial_flField;
            }
            set {
                this.initial_flField = value;
            }
        }
        
        public ushort initial_tas {
            get {
                return this.initial_tasField;
            }
            set {
                this.initial_tasField = value;
            }
        }
        
        public decimal initial_mach {
            get {
                return this.initial_machField;
            }
            set {
                this.initial_machField = value;
            }
        }
        
        public byte cost_index {
            get {
                return this.cost_indexField;
            }
            set {
                this.cost_indexField = value;
            }
        }
    }
    
    /// <summary>
    /// Matches the two classes above except that initial_fl is a ushort, so the same document text
    /// can load here yet fail there.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpactsMinus_2000ft {
        
        private ushort time_enrouteField;
        
        /// <summary>
        /// Signed byte: "-7" loads as -7.
        /// </summary>
        private sbyte time_differenceField;
        
        private ushort enroute_burnField;
        
        /// <summary>
        /// Still an unsigned byte, so the burn difference must be 0 to 255.
        /// </summary>
        private byte burn_differenceField;
        
        private ushort ramp_fuelField;
        
        /// <summary>
        /// ushort: "280" parses here, unlike in the 6000ft and 4000ft classes.
        /// </summary>
        private ushort initial_flField;
        
        private ushort initial_tasField;
        
        private decimal initial_machField;
        
        /// <summary>
        /// byte, 0 to 255.
        /// </summary>
        private byte cost_indexField;
        
        public ushort time_enroute {
            get {
                return this.time_enrouteField;
            }
            set {
                this.time_enrouteField = value;
            }
        }
        
        public sbyte time_difference {
            get {
                return this.time_differenceField;
            }
            set {
                this.time_differenceField = value;
            }
        }
        
        public ushort enroute_burn {
            get {
                return this.enroute_burnField;
            }
            set {
                this.enroute_burnField = value;
            }
        }
        
        public byte burn_difference {
            get {
                return this.burn_differenceField;
            }
            set {
                this.burn_differenceField = value;
            }
        }
        
        public ushort ramp_fuel {
            get {
                return this.ramp_fuelField;
            }
            set {
                this.ramp_fuelField = value;
            }
        }
        
        /// <summary>
        /// A ushort property, so code that copies this into the byte initial_fl of another variant
        /// needs an explicit narrowing cast.
        /// </summary>
        public ushort initial_fl {
            get {
                return this.initial_flField;
            }
            set {
                this.initial_flField = value;
            }
        }
        
        public ushort initial_tas {
            get {
                return this.initial_tasField;
            }
            set {
                this.initial_tasField = value;
            }
        }
        
        public decimal initial_mach {
            get {
                return this.initial_machField;
            }
            set {
                this.initial_machField = value;
            }
        }
        
        public byte cost_index {
            get {
                return this.cost_indexField;
            }
            set {
                this.cost_indexField = value;
            }
        }
    }
    
    /// <summary>
    /// Same member names as the minus_ classes, but time_difference is unsigned here, while
    /// initial_fl is a ushort as in OFPImpactsMinus_2000ft.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpactsZfw_plus_1000 {
        
        private ushort time_enrouteField;
        
        /// <summary>
        /// byte, so a negative time difference such as "-3" makes deserialization throw; only 0 to
        /// 255 load.
        /// </summary>
        private byte time_differenceField;
        
        private ushort enroute_burnField;
        
        /// <summary>
        /// Unsigned byte, like time_difference above.
        /// </summary>
        private byte burn_differenceField;
        
        private ushort ramp_fuelField;
        
        /// <summary>
        /// ushort, 0 to 65535.
        /// </summary>
        private ushort initial_flField;
        
        private ushort initial_tasField;
        
        /// <summary>
        /// Decimal with invariant parsing, as in the other variants.
        /// </summary>
        private decimal initial_machField;
        
        private byte cost_indexField;
        
        public ushort time_enroute {
            get {
                return this.time_enrouteField;
            }
            set {
                this.time_enrouteField = value;
            }
        }
        
        /// <summary>
        /// Returns byte rather than sbyte, so code that handles all variants through one signed
        /// type must convert.
        /// </summary>
        public byte time_difference {
            get {
                return this.time_differenceField;
            }
            set {
                this.time_differenceField = value;
            }
        }
        
        public ushort enroute_burn {
            get {
                return this.enroute_burnField;
            }
            set {
                this.enroute_burnField = value;
            }
        }
        
        public byte burn_difference {
            get {
                return this.burn_differenceField;
            }
            set {
                this.burn_differenceField = value;
            }
        }
        
        public ushort ramp_fuel {
            get {
                return this.ramp_fuelField;
            }
            set {
                this.ramp_fuelField = value;
            }
        }
        
        public ushort initial_fl {
            get {
                return this.initial_flField;
            }
            set {
                this.initial_flField = value;
            }
        }
        
        public ushort initial_tas {
            get {
                return this.initial_tasField;
            }
            set {
                this.initial_tasField = value;
            }
        }
        
        public decimal initial_mach {
            get {
                return this.initial_machField;
            }
            set {
                this.initial_machField = value;
            }
        }
        
        public byte cost_index {
            get {
                return this.cost_indexField;
            }
            set {
                this.cost_indexField = value;
            }
        }
    }
    
    /// <summary>
    /// Mirror of OFPImpactsZfw_plus_1000 with the signs swapped: both difference members are signed
    /// here.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImpactsZfw_minus_1000 {
        
        private ushort time_enrouteField;
        
        /// <summary>
        /// sbyte: -128 to 127.
        /// </summary>
        private sbyte time_differenceField;
        
        private ushort enroute_burnField;
        
        /// <summary>
        /// sbyte, so "-40" loads as -40, while "200" exceeds 127 and throws.
        /// </summary>
        private sbyte burn_differenceField;
        
        private ushort ramp_fuelField;
        
        /// <summary>
        /// ushort, same as the zfw_plus_1000 class.
        /// </summary>
        private ushort initial_flField;
        
        private ushort initial_tasField;
        
        private decimal initial_machField;
        
        private byte cost_indexField;
        
        public ushort time_enroute {
            get {
                return this.time_enrouteField;
            }
            set {
                this.time_enrouteField = value;
            }
        }
        
        public sbyte time_difference {
            get {
                return this.time_differenceField;
            }
            set {
                this.time_differenceField = value;
            }
        }
        
        public ushort enroute_burn {
            get {
                return this.enroute_burnField;
            }
            set {
                this.enroute_burnField = value;
            }
        }
        
        /// <summary>
        /// Signed, unlike every other burn_difference in this document.
        /// </summary>
        public sbyte burn_difference {
            get {
                return this.burn_differenceField;
            }
            set {
                this.burn_differenceField = value;
            }
        }
        
        public ushort ramp_fuel {
            get {
                return this.ramp_fuelField;
            }
            set {
                this.ramp_fuelField = value;
            }
        }
        
        public ushort initial_fl {
            get {
                return this.initial_flField;
            }
            set {
                this.initial_flField = value;
            }
        }
        
        public ushort initial_tas {
            get {
                return this.initial_tasField;
            }
            set {
                this.initial_tasField = value;
            }
        }
        
        public decimal initial_mach {
            get {
                return this.initial_machField;
            }
            set {
                this.initial_machField = value;
            }
        }
        
        public byte cost_index {
            get {
                return this.cost_indexField;
            }
            set {
                this.cost_indexField = value;
            }
        }
    }
    
    /// <summary>
    /// Crew section: one unsigned number, three strings and one untyped member. Strings stay null
    /// when their element is absent and become an empty string for an empty element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPCrew {
        
        /// <summary>
        /// uint accepts 0 to 4294967295; negative text or text with a decimal point fails the load.
        /// </summary>
        private uint pilot_idField;
        
        /// <summary>
        /// Strings take the element text as-is, including any whitespace inside the element.
        /// </summary>
        private string cptField;
        
        private string foField;
        
        private string dxField;
        
        /// <summary>
        /// Untyped object, handled like the untyped impact members: its runtime type must be
        /// checked before use.
        /// </summary>
        private object puField;
        
        /// <summary>
        /// Maps to element pilot_id; renaming it breaks the match with existing documents.
        /// </summary>
        public uint pilot_id {
            get {
                return this.pilot_idField;
            }
            set {
                this.pilot_idField = value;
            }
        }
        
        public string cpt {
            get {
                return this.cptField;
            }
            set {
                this.cptField = value;
            }
        }
        
        public string fo {
            get {
                return this.foField;
            }
            set {
                this.foField = value;
            }
        }
        
        public string dx {
            get {
                return this.dxField;
            }
            set {
                this.dxField = value;
            }
        }
        
        public object pu {
            get {
                return this.puField;
            }
            set {
                this.puField = value;
            }
        }
    }
    
    /// <summary>
    /// Weather section: six string members and six object members. The strings receive the element
    /// text as-is, with no parsing; the object members are not typed, so their content is kept as
    /// raw node data, or null when the element is absent.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPWeather {
        
        /// <summary>
        /// Null when absent, empty string when the element is present but empty, so callers must
        /// handle both.
        /// </summary>
        private string orig_metarField;
        
        private string orig_tafField;
        
        private string dest_metarField;
        
        private string dest_tafField;
        
        private string altn_metarField;
        
        private string altn_tafField;
        
        /// <summary>
        /// Starts the untyped half of the class; every member from here to etops_taf is object, not
        /// string.
        /// </summary>
        private object toaltn_metarField;
        
        private object toaltn_tafField;
        
        private object eualtn_metarField;
        
        private object eualtn_tafField;
        
        private object etops_metarField;
        
        private object etops_tafField;
        
        /// <summary>
        /// Returns the stored text unchanged; nothing is trimmed or split.
        /// </summary>
        public string orig_metar {
            get {
                return this.orig_metarField;
            }
            set {
                this.orig_metarField = value;
            }
        }
        
        public string orig_taf {
            get {
                return this.orig_tafField;
            }
            set {
                this.orig_tafField = value;
            }
        }
        
        public string dest_metar {
            get {
                return this.dest_metarField;
            }
            set {
                this.dest_metarField = value;
            }
        }
        
        public string dest_taf {
            get {
                return this.dest_tafField;
            }
            set {
                this.dest_tafField = value;
            }
        }
        
        public string altn_metar {
            get {
                return this.altn_metarField;
            }
            set {
                this.altn_metarField = value;
            }
        }
        
        public string altn_taf {
            get {
                return this.altn_tafField;
            }
            set {
                this.altn_tafField = value;
            }
        }
        
        /// <summary>
        /// Casting this value straight to string can fail, because the serializer does not build a
        /// string for an object-typed element.
        /// </summary>
        public object toaltn_metar {
            get {
                return this.toaltn_metarField;
            }
            set {
                this.toaltn_metarField = value;
            }
        }
        
        public object toaltn_taf {
            get {
                return this.toaltn_tafField;
            }
            set {
                this.toaltn_tafField = value;
            }
        }
        
        public object eualtn_metar {
            get {
                return this.eualtn_metarField;
            }
            set {
                this.eualtn_metarField = value;
            }
        }
        
        public object eualtn_taf {
            get {
                return this.eualtn_tafField;
            }
            set {
                this.eualtn_tafField = value;
            }
        }
        
        public object etops_metar {
            get {
                return this.etops_metarField;
            }
            set {
                this.etops_metarField = value;
            }
        }
        
        public object etops_taf {
            get {
                return this.etops_tafField;
            }
            set {
                this.etops_tafField = value;
            }
        }
    }
    
    /// <summary>
    /// Six unsigned 32-bit values, each parsed from its own element. A missing element leaves 0,
    /// and the class cannot tell that from an explicit 0.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPDatabase_updates {
        
        /// <summary>
        /// uint: values above 4294967295, negative text or fractional text make deserialization
        /// throw.
        /// </summary>
        private uint metar_tafField;
        
        private uint windsField;
        
        private uint sigwxField;
        
        private uint sigmetField;
        
        private uint notamsField;
        
        private uint tracksField;
        
        /// <summary>
        /// Plain copy to and from the backing field; the value is not checked against the other
        /// five members.
        /// </summary>
        public uint metar_taf {
            get {
                return this.metar_tafField;
            }
            set {
                this.metar_tafField = value;
            }
        }
        
        public uint winds {
            get {
                return this.windsField;
            }
            set {
                this.windsField = value;
            }
        }
        
        public uint sigwx {
            get {
                return this.sigwxField;
            }
            set {
                this.sigwxField = value;
            }
        }
        
        public uint sigmet {
            get {
                return this.sigmetField;
            }
            set {
                this.sigmetField = value;
            }
        }
        
        public uint notams {
            get {
                return this.notamsField;
            }
            set {
                this.notamsField = value;
            }
        }
        
        public uint tracks {
            get {
                return this.tracksField;
            }
            set {
                this.tracksField = value;
            }
        }
    }
    
    /// <summary>
    /// File listing: a directory string, one pdf child and any number of file children.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFiles {
        
        private string directoryField;
        
        /// <summary>
        /// OFPFilesPdf is distinct from OFPFms_downloadsPdf, although both bind to an element named
        /// pdf, because each inline type belongs to its own parent.
        /// </summary>
        private OFPFilesPdf pdfField;
        
        /// <summary>
        /// The array is filled only from the repeated file elements and has no default instance, so
        /// callers must check it for null before iterating.
        /// </summary>
        private OFPFilesFile[] fileField;
        
        public string directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }
        
        public OFPFilesPdf pdf {
            get {
                return this.pdfField;
            }
            set {
                this.pdfField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on an array means the items are sibling file elements placed directly in this
        /// element with no wrapping element, kept in document order. Without this attribute the
        /// serializer would expect a wrapper element containing the items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("file")]
        public OFPFilesFile[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
    }
    
    /// <summary>
    /// Download listing: a directory string followed by one typed child property per download
    /// element name, each with its own class. Every child is optional and stays null when its
    /// element is missing, so consumers must check each one before reading it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloads {
        
        /// <summary>
        /// Same name as OFPFiles.directory, but a separate value; nothing links the two
        /// directories.
        /// </summary>
        private string directoryField;
        
        /// <summary>
        /// Each property below holds a single instance rather than an array, so the class can hold
        /// at most one element of each name.
        /// </summary>
        private OFPFms_downloadsPdf pdfField;
        
        private OFPFms_downloadsAbx abxField;
        
        private OFPFms_downloadsA3e a3eField;
        
        private OFPFms_downloadsCrx crxField;
        
        private OFPFms_downloadsPsx psxField;
        
        private OFPFms_downloadsEfb efbField;
        
        private OFPFms_downloadsEf2 ef2Field;
        
        private OFPFms_downloadsBbs bbsField;
        
        private OFPFms_downloadsCsf csfField;
        
        private OFPFms_downloadsFtr ftrField;
        
        private OFPFms_downloadsGtn gtnField;
        
        private OFPFms_downloadsVm5 vm5Field;
        
        private OFPFms_downloadsVmx vmxField;
        
        private OFPFms_downloadsFfa ffaField;
        
        private OFPFms_downloadsFsc fscField;
        
        private OFPFms_downloadsFs9 fs9Field;
        
        private OFPFms_downloadsMfs mfsField;
        
        private OFPFms_downloadsFsl fslField;
        
        private OFPFms_downloadsFsx fsxField;
        
        private OFPFms_downloadsFsn fsnField;
        
        private OFPFms_downloadsKml kmlField;
        
        private OFPFms_downloadsIfy ifyField;
        
        private OFPFms_downloadsI74 i74Field;
        
        private OFPFms_downloadsIvo ivoField;
        
        private OFPFms_downloadsXvd xvdField;
        
        private OFPFms_downloadsXvp xvpField;
        
        private OFPFms_downloadsIxg ixgField;
        
        private OFPFms_downloadsJar jarField;
        
        private OFPFms_downloadsMdr mdrField;
        
        private OFPFms_downloadsMda mdaField;
        
        private OFPFms_downloadsLvd lvdField;
        
        private OFPFms_downloadsMjc mjcField;
        
        private OFPFms_downloadsVms vmsField;
        
        private OFPFms_downloadsPmr pmrField;
        
        private OFPFms_downloadsPmw pmwField;
        
        private OFPFms_downloadsMga mgaField;
        
        private OFPFms_downloadsPsm psmField;
        
        private OFPFms_downloadsQty qtyField;
        
        private OFPFms_downloadsSbr sbrField;
        
        private OFPFms_downloadsSfp sfpField;
        
        private OFPFms_downloadsTfd tfdField;
        
        private OFPFms_downloadsUfc ufcField;
        
        private OFPFms_downloadsVas vasField;
        
        private OFPFms_downloadsVfp vfpField;
        
        private OFPFms_downloadsWae waeField;
        
        private OFPFms_downloadsXfm xfmField;
        
        private OFPFms_downloadsXpe xpeField;
        
        private OFPFms_downloadsXp9 xp9Field;
        
        /// <summary>
        /// Plain string copy; the text is not checked or combined with the child values.
        /// </summary>
        public string directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }
        
        /// <summary>
        /// Typed as OFPFms_downloadsPdf, not OFPFilesPdf, so the two pdf values cannot be assigned
        /// to each other.
        /// </summary>
        public OFPFms_downloadsPdf pdf {
            get {
                return this.pdfField;
            }
            set {
                this.pdfField = value;
            }
        }
        
        /// <summary>
        /// Every property from here to xp9 follows one pattern: named exactly like its element,
        /// typed by its own class, and null when absent.
        /// </summary>
        public OFPFms_downloadsAbx abx {
            get {
                return this.abxField;
            }
            set {
                this.abxField = value;
            }
        }
        
        public OFPFms_downloadsA3e a3e {
            get {
                return this.a3eField;
            }
            set {
                this.a3eField = value;
            }
        }
        
        public OFPFms_downloadsCrx crx {
            get {
                return this.crxField;
            }
            set {
                this.crxField = value;
            }
        }
        
        public OFPFms_downloadsPsx psx {
            get {
                return this.psxField;
            }
            set {
                this.psxField = value;
            }
        }
        
        public OFPFms_downloadsEfb efb {
            get {
                return this.efbField;
            }
            set {
                this.efbField = value;
            }
        }
        
        public OFPFms_downloadsEf2 ef2 {
            get {
                return this.ef2Field;
            }
            set {
                this.ef2Field = value;
            }
        }
        
        public OFPFms_downloadsBbs bbs {
            get {
                return this.bbsField;
            }
            set {
                this.bbsField = value;
            }
        }
        
        public OFPFms_downloadsCsf csf {
            get {
                return this.csfField;
            }
            set {
                this.csfField = value;
            }
        }
        
        public OFPFms_downloadsFtr ftr {
            get {
                return this.ftrField;
            }
            set {
                this.ftrField = value;
            }
        }
        
        public OFPFms_downloadsGtn gtn {
            get {
                return this.gtnField;
            }
            set {
                this.gtnField = value;
            }
        }
        
        public OFPFms_downloadsVm5 vm5 {
            get {
                return this.vm5Field;
            }
            set {
                this.vm5Field = value;
            }
        }
        
        public OFPFms_downloadsVmx vmx {
            get {
                return this.vmxField;
            }
            set {
                this.vmxField = value;
            }
        }
        
        public OFPFms_downloadsFfa ffa {
            get {
                return this.ffaField;
            }
            set {
                this.ffaField = value;
            }
        }
        
        public OFPFms_downloadsFsc fsc {
            get {
                return this.fscField;
            }
            set {
                this.fscField = value;
            }
        }
        
        /// <summary>
        /// A property name can start with a letter and include digits; the element name must match
        /// exactly, including its case.
        /// </summary>
        public OFPFms_downloadsFs9 fs9 {
            get {
                return this.fs9Field;
            }
            set {
                this.fs9Field = value;
            }
        }
        
        public OFPFms_downloadsMfs mfs {
            get {
                return this.mfsField;
            }
            set {
                this.mfsField = value;
            }
        }
        
        public OFPFms_downloadsFsl fsl {
            get {
                return this.fslField;
            }
            set {
                this.fslField = value;
            }
        }
        
        public OFPFms_downloadsFsx fsx {
            get {
                return this.fsxField;
            }
            set {
                this.fsxField = value;
            }
        }
        
        public OFPFms_downloadsFsn fsn {
            get {
                return this.fsnField;
            }
            set {
                this.fsnField = value;
            }
        }
        
        public OFPFms_downloadsKml kml {
            get {
                return this.kmlField;
            }
            set {
                this.kmlField = value;
            }
        }
        
        public OFPFms_downloadsIfy ify {
            get {
                return this.ifyField;
            }
            set {
                this.ifyField = value;
            }
        }
        
        public OFPFms_downloadsI74 i74 {
            get {
                return this.i74Field;
            }
            set {
                this.i74Field = value;
            }
        }
        
        public OFPFms_downloadsIvo ivo {
            get {
                return this.ivoField;
            }
            set {
                this.ivoField = value;
            }
        }
        
        public OFPFms_downloadsXvd xvd {
            get {
                return this.xvdField;
            }
            set {
                this.xvdField = value;
            }
        }
        
        public OFPFms_downloadsXvp xvp {
            get {
                return this.xvpField;
            }
            set {
                this.xvpField = value;
            }
        }
        
        public OFPFms_downloadsIxg ixg {
            get {
                return this.ixgField;
            }
            set {
                this.ixgField = value;
            }
        }
        
        public OFPFms_downloadsJar jar {
            get {
                return this.jarField;
            }
            set {
                this.jarField = value;
            }
        }
        
        public OFPFms_downloadsMdr mdr {
            get {
                return this.mdrField;
            }
            set {
                this.mdrField = value;
            }
        }
        
        public OFPFms_downloadsMda mda {
            get {
                return this.mdaField;
            }
            set {
                this.mdaField = value;
            }
        }
        
        public OFPFms_downloadsLvd lvd {
            get {
                return this.lvdField;
            }
            set {
                this.lvdField = value;
            }
        }
        
        public OFPFms_downloadsMjc mjc {
            get {
                return this.mjcField;
            }
            set {
                this.mjcField = value;
            }
        }
        
        public OFPFms_downloadsVms vms {
            get {
                return this.vmsField;
            }
            set {
                this.vmsField = value;
            }
        }
        
        public OFPFms_downloadsPmr pmr {
            get {
                return this.pmrField;
            }
            set {
                this.pmrField = value;
            }
        }
        
        public OFPFms_downloadsPmw pmw {
            get {
                return this.pmwField;
            }
            set {
                this.pmwField = value;
            }
        }
        
        public OFPFms_downloadsMga mga {
            get {
                return this.mgaField;
            }
            set {
                this.mgaField = value;
            }
        }
        
        public OFPFms_downloadsPsm psm {
            get {
                return this.psmField;
            }
            set {
                this.psmField = value;
            }
        }
        
        public OFPFms_downloadsQty qty {
            get {
                return this.qtyField;
            }
            set {
                this.qtyField = value;
            }
        }
        
        public OFPFms_downloadsSbr sbr {
            get {
                return this.sbrField;
            }
            set {
                this.sbrField = value;
            }
        }
        
        public OFPFms_downloadsSfp sfp {
            get {
                return this.sfpField;
            }
            set {
                this.sfpField = value;
            }
        }
        
        public OFPFms_downloadsTfd tfd {
            get {
                return this.tfdField;
            }
            set {
                this.tfdField = value;
            }
        }
        
        public OFPFms_downloadsUfc ufc {
            get {
                return this.ufcField;
            }
            set {
                this.ufcField = value;
            }
        }
        
        public OFPFms_downloadsVas vas {
            get {
                return this.vasField;
            }
            set {
                this.vasField = value;
            }
        }
        
        public OFPFms_downloadsVfp vfp {
            get {
                return this.vfpField;
            }
            set {
                this.vfpField = value;
            }
        }
        
        public OFPFms_downloadsWae wae {
            get {
                return this.waeField;
            }
            set {
                this.waeField = value;
            }
        }
        
        public OFPFms_downloadsXfm xfm {
            get {
                return this.xfmField;
            }
            set {
                this.xfmField = value;
            }
        }
        
        public OFPFms_downloadsXpe xpe {
            get {
                return this.xpeField;
            }
            set {
                this.xpeField = value;
            }
        }
        
        /// <summary>
        /// Last child of the class; when written, elements appear in declaration order, so xp9
        /// comes after every other child.
        /// </summary>
        public OFPFms_downloadsXp9 xp9 {
            get {
                return this.xp9Field;
            }
            set {
                this.xp9Field = value;
            }
        }
    }
}
