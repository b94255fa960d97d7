/*
 * Plain data classes that XmlSerializer maps to and from two XML shapes. The first shape holds
 * flight plan output data: an image directory with its map entries, and a flat parameter record,
 * OFPApi_params. The second is a document whose root element is SimBase.Document, holding one
 * flight plan with an ordered waypoint list. Each class holds only private backing fields behind
 * public get/set properties, so nothing here validates values; element names, attribute placement
 * and type conversion all come from the serializer attributes and property types. Data nests from
 * SimBaseDocument through FlightPlanFlightPlan to the ATCWaypoint array and each waypoint's ICAO
 * block. Instances share no state and need no call order.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace BrariTec.Client
{
    /// <summary>
    /// Serializable marks the type for runtime serialization, and DesignerCategory("code") makes
    /// design-time tools open it as code. AnonymousType = true keeps the class from being exported
    /// as a named schema type, so its element name comes from whichever parent property holds it.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class OFPImages
    {
        /// <summary>
        /// Filled from a child element named directory; if that element is absent the field stays
        /// null.
        /// </summary>
        private string directoryField;
        /// <summary>
        /// Backing array for the map entries; the serializer assigns it whole, in document order.
        /// </summary>
        private OFPImagesMap[] mapField;
        public string directory
        {
            get
            {
                return directoryField;
            }
            set
            {
                directoryField = value;
            }
        }
        /// <summary>
        /// XmlElement("map") writes each array item as its own map sibling element directly under
        /// this element, with no wrapping list element. Without the attribute the serializer would
        /// expect a single map container holding the items, and a flat list in the XML would not
        /// bind.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("map")]
        public OFPImagesMap[] map
        {
            get
            {
                return mapField;
            }
            set
            {
                mapField = value;
            }
        }
    }
    /// <summary>
    /// Flat record whose properties map one-to-one to child elements spelled exactly like the
    /// property names. Value-typed fields default to 0 when their element is absent, and string and
    /// object fields default to null. As a result, a 0 cannot tell a missing element from an
    /// explicit zero.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class OFPApi_params
    {
        /// <summary>
        /// airline starts the element list; the serializer writes elements in this declaration
        /// order.
        /// </summary>
        private string airlineField;
        /// <summary>
        /// fltnum is typed object, as are selcal, cruisesub and the turnto, turnfr, fuelstats,
        /// contlabel, static_id and acdata fields below. Without an xsi:type on the element, the
        /// serializer stores such content as an array of XML nodes rather than a string. Callers
        /// therefore have to pull the text out of the nodes themselves.
        /// </summary>
        private object fltnumField;
        private string typeField;
        private string origField;
        private string destField;
        /// <summary>
        /// date, dephour and pid are uint, while depmin, stehour, stemin and fin are ushort. Their
        /// element text must be plain digits within range: "07" reads as 7, but empty text, "7.5",
        /// "-1" or digits with separators make the whole Deserialize call throw an
        /// InvalidOperationException.
        /// </summary>
        private uint dateField;
        private uint dephourField;
        private ushort depminField;
        private string routeField;
        private ushort stehourField;
        private ushort steminField;
        private string regField;
        private ushort finField;
        private object selcalField;
        /// <summary>
        /// pax, altn, fl, manualzfw and contpct stay strings, so blank or non-numeric text passes
        /// through unchanged. Any arithmetic on them needs its own parsing.
        /// </summary>
        private string paxField;
        private string altnField;
        private string flField;
        private string cptField;
        private uint pidField;
        /// <summary>
        /// fuelfactor, addedfuel, taxiout, taxiin, cargo and the flags from pounds through maps are
        /// byte, limited to 0 through 255. "256" overflows, and "-1" or "1.5" fail to parse; either
        /// case aborts reading the whole document.
        /// </summary>
        private byte fuelfactorField;
        private string manualzfwField;
        private byte addedfuelField;
        private string contpctField;
        private string resvruleField;
        private byte taxioutField;
        private byte taxiinField;
        private byte cargoField;
        /// <summary>
        /// origrwy and destrwy are strings, so a runway with a side letter such as "27L", or one
        /// left blank for automatic selection, is read as text.
        /// </summary>
        private string origrwyField;
        private string destrwyField;
        private string climbField;
        private string descentField;
        private string cruisemodeField;
        private object cruisesubField;
        private string planformatField;
        private byte poundsField;
        private byte navlogField;
        private byte etopsField;
        private byte stepclimbsField;
        private byte tlrField;
        /// <summary>
        /// The underscore is part of the element name, so the XML must spell notams_opt exactly;
        /// static_id and acdata_parsed below follow the same rule.
        /// </summary>
        private byte notams_optField;
        private byte firnotField;
        private byte mapsField;
        private object turntofltField;
        private object turntoaptField;
        private object turntotimeField;
        private object turnfrfltField;
        private object turnfraptField;
        private object turnfrtimeField;
        private object fuelstatsField;
        private object contlabelField;
        private object static_idField;
        private object acdataField;
        private object acdata_parsedField;
        /// <summary>
        /// Matching of element names is case-sensitive. An element spelled Airline would be skipped
        /// as unknown and leave this property null without any error.
        /// </summary>
        public string airline
        {
            get
            {
                return airlineField;
            }
            set
            {
                airlineField = value;
            }
        }
        /// <summary>
        /// The setter accepts any object. When a string or number is assigned, the serializer
        /// writes an xsi:type attribute on the element so a later read can restore that type
        /// instead of raw nodes.
        /// </summary>
        public object fltnum
        {
            get
            {
                return fltnumField;
            }
            set
            {
                fltnumField = value;
            }
        }
        public string type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
            }
        }
        public string orig
        {
            get
            {
                return origField;
            }
            set
            {
                origField = value;
            }
        }
        public string dest
        {
            get
            {
                return destField;
            }
            set
            {
                destField = value;
            }
        }
        public uint date
        {
            get
            {
                return dateField;
            }
            set
            {
                dateField = value;
            }
        }
        /// <summary>
        /// Neither dephour nor depmin is range-checked here, so values like 25 or 99 are stored as
        /// given. Callers must apply any clock limits themselves.
        /// </summary>
        public uint dephour
        {
            get
            {
                return dephourField;
            }
            set
            {
                dephourField = value;
            }
        }
        public ushort depmin
        {
            get
            {
                return depminField;
            }
            set
            {
                depminField = value;
            }
        }
        public string route
        {
            get
            {
                return routeField;
            }
            set
            {
                routeField = value;
            }
        }
        /// <summary>
        /// stehour and stemin carry the same lack of bounds as dephour and depmin; only the ushort
        /// range 0 to 65535 is enforced, by parsing.
        /// </summary>
        public ushort stehour
        {
            get
            {
                return stehourField;
            }
            set
            {
                stehourField = value;
            }
        }
        public ushort stemin
        {
            get
            {
                return steminField;
            }
            set
            {
                steminField = value;
            }
        }
        public string reg
        {
            get
            {
                return regField;
            }
            set
            {
                regField = value;
            }
        }
        /// <summary>
        /// fin is a number, so leading zeros in the element text are lost when it is read and
        /// written back.
        /// </summary>
        public ushort fin
        {
            get
            {
                return finField;
            }
            set
            {
                finField = value;
            }
        }
        public object selcal
        {
            get
            {
                return selcalField;
            }
            set
            {
                selcalField = value;
            }
        }
        public string pax
        {
            get
            {
                return paxField;
            }
            set
            {
                paxField = value;
            }
        }
        public string altn
        {
            get
            {
                return altnField;
            }
            set
            {
                altnField = value;
            }
        }
        public string fl
        {
            get
            {
                return flField;
            }
            set
            {
                flField = value;
            }
        }
        public string cpt
        {
            get
            {
                return cptField;
            }
            set
            {
                cptField = value;
            }
        }
        public uint pid
        {
            get
            {
                return pidField;
            }
            set
            {
                pidField = value;
            }
        }
        public byte fuelfactor
        {
            get
            {
                return fuelfactorField;
            }
            set
            {
                fuelfactorField = value;
            }
        }
        public string manualzfw
        {
            get
            {
                return manualzfwField;
            }
            set
            {
                manualzfwField = value;
            }
        }
        public byte addedfuel
        {
            get
            {
                return addedfuelField;
            }
            set
            {
                addedfuelField = value;
            }
        }
        public string contpct
        {
            get
            {
                return contpctField;
            }
            set
            {
                contpctField = value;
            }
        }
        public string resvrule
        {
            get
            {
                return resvruleField;
            }
            set
            {
                resvruleField = value;
            }
        }
        public byte taxiout
        {
            get
            {
                return taxioutField;
            }
            set
            {
                taxioutField = value;
            }
        }
        public byte taxiin
        {
            get
            {
                return taxiinField;
            }
            set
            {
                taxiinField = value;
            }
        }
        public byte cargo
        {
            get
            {
                return cargoField;
            }
            set
            {
                cargoField = value;
            }
        }
        public string origrwy
        {
            get
            {
                return origrwyField;
            }
            set
            {
                origrwyField = value;
            }
        }
        public string destrwy
        {
            get
            {
                return destrwyField;
            }
            set
            {
                destrwyField = value;
            }
        }
        /// <summary>
        /// climb, descent and cruisemode are plain strings, so whatever text the element holds is
        /// kept as is.
        /// </summary>
        public string climb
        {
            get
            {
                return climbField;
            }
            set
            {
                climbField = value;
            }
        }
        public string descent
        {
            get
            {
                return descentField;
            }
            set
            {
                descentField = value;
            }
        }
        public string cruisemode
        {
            get
            {
                return cruisemodeField;
            }
            set
            {
                cruisemodeField = value;
            }
        }
        public object cruisesub
        {
            get
            {
                return cruisesubField;
            }
            set
            {
                cruisesubField = value;
            }
        }
        public string planformat
        {
            get
            {
                return planformatField;
            }
            set
            {
                planformatField = value;
            }
        }
        public byte pounds
        {
            get
            {
                return poundsField;
            }
            set
            {
                poundsField = value;
            }
        }
        public byte navlog
        {
            get
            {
                return navlogField;
            }
            set
            {
                navlogField = value;
            }
        }
        public byte etops
        {
            get
            {
                return etopsField;
            }
            set
            {
                etopsField = value;
            }
        }
        public byte stepclimbs
        {
            get
            {
                return stepclimbsField;
            }
            set
            {
                stepclimbsField = value;
            }
        }
        public byte tlr
        {
            get
            {
                return tlrField;
            }
            set
            {
                tlrField = value;
            }
        }
        public byte notams_opt
        {
            get
            {
                return notams_optField;
            }
            set
            {
                notams_optField = value;
            }
        }
        public byte firnot
        {
            get
            {
                return firnotField;
            }
            set
            {
                firnotField = value;
            }
        }
        public byte maps
        {
            get
            {
                return mapsField;
            }
            set
            {
                mapsField = value;
            }
        }
        public object turntoflt
        {
            get
            {
                return turntofltField;
            }
            set
            {
                turntofltField = value;
            }
        }
        public object turntoapt
        {
            get
            {
                return turntoaptField;
            }
            set
            {
                turntoaptField = value;
            }
        }
        public object turntotime
        {
            get
            {
                return turntotimeField;
            }
            set
            {
                turntotimeField = value;
            }
        }
        public object turnfrflt
        {
            get
            {
                return turnfrfltField;
            }
            set
            {
                turnfrfltField = value;
            }
        }
        public object turnfrapt
        {
            get
            {
                return turnfraptField;
            }
            set
            {
                turnfraptField = value;
            }
        }
        public object turnfrtime
        {
            get
            {
                return turnfrtimeField;
            }
            set
            {
                turnfrtimeField = value;
            }
        }
        public object fuelstats
        {
            get
            {
                return fuelstatsField;
            }
            set
            {
                fuelstatsField = value;
            }
        }
        public object contlabel
        {
            get
            {
                return contlabelField;
            }
            set
            {
                contlabelField = value;
            }
        }
        public object static_id
        {
            get
            {
                return static_idField;
            }
            set
            {
                static_idField = value;
            }
        }
        public object acdata
        {
            get
            {
                return acdataField;
            }
            set
            {
                acdataField = value;
            }
        }
        public object acdata_parsed
        {
            get
            {
                return acdata_parsedField;
            }
            set
            {
                acdata_parsedField = value;
            }
        }
    }
    /// <summary>
    /// Root of the second shape. XmlRoot requires the outermost element to be exactly
    /// SimBase.Document in no namespace; a different name or any namespace makes Deserialize throw
    /// before any content is read. IsNullable = false means a null root is not written as an
    /// xsi:nil element.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("SimBase.Document", Namespace = "", IsNullable = false)]
    public class SimBaseDocument
    {
        /// <summary>
        /// Read from a Descr child of the root; the nested flight plan has its own Descr element,
        /// and the two values are independent.
        /// </summary>
        private string descrField;
        /// <summary>
        /// Holds the single nested plan. If that element is missing the field stays null, so
        /// readers must check it before reaching waypoints.
        /// </summary>
        private SimBaseDocumentFlightPlanFlightPlan flightPlanFlightPlanField;
        private string typeField;
        private string versionField;
        public string Descr
        {
            get
            {
                return descrField;
            }
            set
            {
                descrField = value;
            }
        }
        /// <summary>
        /// A dot cannot appear in a C# identifier, so the XML name FlightPlan.FlightPlan is
        /// supplied here and the property drops the dot.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FlightPlan.FlightPlan")]
        public SimBaseDocumentFlightPlanFlightPlan FlightPlanFlightPlan
        {
            get
            {
                return flightPlanFlightPlanField;
            }
            set
            {
                flightPlanFlightPlanField = value;
            }
        }
        /// <summary>
        /// Type and version come from attributes on the root element, not from child elements. A
        /// missing attribute leaves the value null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
            }
        }
        /// <summary>
        /// The attribute name follows the property spelling, so it is lowercase version while its
        /// sibling attribute is capitalised Type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return versionField;
            }
            set
            {
                versionField = value;
            }
        }
    }
    /// <summary>
    /// Holds one plan. Identifiers, names and coordinates stay as text, and CruisingAlt is the only
    /// value converted to a number.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class SimBaseDocumentFlightPlanFlightPlan
    {
        private string titleField;
        private string fPTypeField;
        private string routeTypeField;
        /// <summary>
        /// Must be a whole number from 0 to 65535: "35000" reads as 35000, while "35000.5" or
        /// "70000" fails the whole deserialization.
        /// </summary>
        private ushort cruisingAltField;
        private string departureIDField;
        /// <summary>
        /// Position strings are kept verbatim and nothing here splits or validates them, so any
        /// coordinate math must parse this text itself.
        /// </summary>
        private string departureLLAField;
        private string destinationIDField;
        private string destinationLLAField;
        private string descrField;
        private string departureNameField;
        private string destinationNameField;
        /// <summary>
        /// Nested object that stays null when its element is absent.
        /// </summary>
        private SimBaseDocumentFlightPlanFlightPlanAppVersion appVersionField;
        private SimBaseDocumentFlightPlanFlightPlanATCWaypoint[] aTCWaypointField;
        public string Title
        {
            get
            {
                return titleField;
            }
            set
            {
                titleField = value;
            }
        }
        public string FPType
        {
            get
            {
                return fPTypeField;
            }
            set
            {
                fPTypeField = value;
            }
        }
        public string RouteType
        {
            get
            {
                return routeTypeField;
            }
            set
            {
                routeTypeField = value;
            }
        }
        public ushort CruisingAlt
        {
            get
            {
                return cruisingAltField;
            }
            set
            {
                cruisingAltField = value;
            }
        }
        public string DepartureID
        {
            get
            {
                return departureIDField;
            }
            set
            {
                departureIDField = value;
            }
        }
        public string DepartureLLA
        {
            get
            {
                return departureLLAField;
            }
            set
            {
                departureLLAField = value;
            }
        }
        public string DestinationID
        {
            get
            {
                return destinationIDField;
            }
            set
            {
                destinationIDField = value;
            }
        }
        public string DestinationLLA
        {
            get
            {
                return destinationLLAField;
            }
            set
            {
                destinationLLAField = value;
            }
        }
        public string Descr
        {
            get
            {
                return descrField;
            }
            set
            {
                descrField = value;
            }
        }
        public string DepartureName
        {
            get
            {
                return departureNameField;
            }
            set
            {
                departureNameField = value;
            }
        }
        public string DestinationName
        {
            get
            {
                return destinationNameField;
            }
            set
            {
                destinationNameField = value;
            }
        }
        public SimBaseDocumentFlightPlanFlightPlanAppVersion AppVersion
        {
            get
            {
                return appVersionField;
            }
            set
            {
                appVersionField = value;
            }
        }
        /// <summary>
        /// Each waypoint is a repeated ATCWaypoint sibling directly inside the plan, with no
        /// wrapper element. The array keeps document order, so index 0 is the first waypoint in the
        /// file; with no ATCWaypoint elements there are no entries to read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ATCWaypoint")]
        public SimBaseDocumentFlightPlanFlightPlanATCWaypoint[] ATCWaypoint
        {
            get
            {
                return aTCWaypointField;
            }
            set
            {
                aTCWaypointField = value;
            }
        }
    }
    /// <summary>
    /// One waypoint. id is an XML attribute, every other property is a child element, and ICAO is a
    /// nested block.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class SimBaseDocumentFlightPlanFlightPlanATCWaypoint
    {
        private string aTCWaypointTypeField;
        /// <summary>
        /// WorldPosition is held as raw text, like the departure and destination position strings.
        /// </summary>
        private string worldPositionField;
        private string approachTypeFPField;
        private string aTCAirwayField;
        private string arrivalFPField;
        private string departureFPField;
        /// <summary>
        /// Paired with runwayNumberFPFieldSpecified. The serializer recognises the
        /// RunwayNumberFPSpecified property by its name pattern and uses it to record whether the
        /// runway element was present.
        /// </summary>
        private byte runwayNumberFPField;
        private bool runwayNumberFPFieldSpecified;
        private string runwayDesignatorFPField;
        private SimBaseDocumentFlightPlanFlightPlanATCWaypointICAO iCAOField;
        private string idField;
        public string ATCWaypointType
        {
            get
            {
                return aTCWaypointTypeField;
            }
            set
            {
                aTCWaypointTypeField = value;
            }
        }
        public string WorldPosition
        {
            get
            {
                return worldPositionField;
            }
            set
            {
                worldPositionField = value;
            }
        }
        public string ApproachTypeFP
        {
            get
            {
                return approachTypeFPField;
            }
            set
            {
                approachTypeFPField = value;
            }
        }
        public string ATCAirway
        {
            get
            {
                return aTCAirwayField;
            }
            set
            {
                aTCAirwayField = value;
            }
        }
        public string ArrivalFP
        {
            get
            {
                return arrivalFPField;
            }
            set
            {
                arrivalFPField = value;
            }
        }
        public string DepartureFP
        {
            get
            {
                return departureFPField;
            }
            set
            {
                departureFPField = value;
            }
        }
        /// <summary>
        /// Stored as a byte, so runway numbers above 255 fail to read. An absent element leaves 0
        /// with the Specified flag false, which separates having no runway from a runway numbered
        /// 0.
        /// </summary>
        public byte RunwayNumberFP
        {
            get
            {
                return runwayNumberFPField;
            }
            set
            {
                runwayNumberFPField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. On read, it becomes true only when a
        /// RunwayNumberFP element is present. On write, the element is emitted only while the flag
        /// is true, so setting RunwayNumberFP to 27 alone writes nothing until this is also set to
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool RunwayNumberFPSpecified
        {
            get
            {
                return runwayNumberFPFieldSpecified;
            }
            set
            {
                runwayNumberFPFieldSpecified = value;
            }
        }
        /// <summary>
        /// Kept as a string separate from the runway number, and it has no Specified flag, so
        /// absence shows up only as null.
        /// </summary>
        public string RunwayDesignatorFP
        {
            get
            {
                return runwayDesignatorFPField;
            }
            set
            {
                runwayDesignatorFPField = value;
            }
        }
        /// <summary>
        /// Nested block that stays null when the waypoint has no ICAO element, so callers must
        /// check before reading inside it.
        /// </summary>
        public SimBaseDocumentFlightPlanFlightPlanATCWaypointICAO ICAO
        {
            get
            {
                return iCAOField;
            }
            set
            {
                iCAOField = value;
            }
        }
        /// <summary>
        /// id is written as an attribute on the ATCWaypoint element itself rather than as a child
        /// element; a waypoint without it reads back with id null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return idField;
            }
            set
            {
                idField = value;
            }
        }
    }
}
