/*
 * Turns the text of a flight plan file into an ImportedFlightPlan holding departure, destination
 * and alternate airports, an optional fuel quantity in gallons and a list of NavLog route points.
 * ParseFile picks one of three private parsers by looking for a marker string in the content: an
 * OFP XML document read through XmlSerializer into the OFP classes, a .FLT-style text file read
 * line by line, or a .PLN XML document read into SimBaseDocument. Each parser produces signed
 * decimal degrees, either straight from XML numbers or through ParseLLA and ParseDMS, and resolves
 * airports with LocalAirportsCache.Instance by nearest position. For .PLN and .FLT input the
 * alternate comes from GetAlternateAirport with the destination and aircraft, so the destination
 * must be resolved first.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace BrariTec.Client
{
    /// <summary>
    /// Stateless entry point whose only public member is ParseFile; every other method is a private
    /// helper that builds a new ImportedFlightPlan per call, so calls share nothing except the
    /// LocalAirportsCache singleton.
    /// </summary>
    public static class FlightPlanImportBusiness
    {
        #region Common

        /// <summary>
        /// Format detection is a plain substring test run in this order, so content holding more
        /// than one marker goes to the first match, e.g. a text containing both "&lt;OFP&gt;" and
        /// "FlightPlan.FlightPlan" is parsed as an OFP. A null content throws
        /// NullReferenceException from Contains, and exceptions raised inside the chosen parser
        /// (malformed XML, unparsable numbers, missing elements) are not caught here and reach the
        /// caller.
        /// </summary>
        public static ImportedFlightPlan ParseFile(string content, Aircraft aircraft)
        {
            if (content.Contains("<OFP>"))
            {
                return ParseSimBriefXML(content, aircraft);
            }
            else if (content.Contains("ATC_RequestedFlightPlan.0"))
            {
                return ParseFLT(content, aircraft);
            }
            else if (content.Contains("FlightPlan.FlightPlan"))
            {
                return ParsePLN(content, aircraft);
            }

            // Null, not an empty plan, signals that no marker matched; callers must check for it
            // before reading airports or NavLogs.
            return null;
        }

        #endregion

        #region .PLN

        /// <summary>
        /// Reads a .PLN XML document into SimBaseDocument, resolves departure and destination from
        /// their LLA strings, and turns every ATCWaypoint except the first and last into a NavLog.
        /// No altitude is read per waypoint, so each NavLog gets AltitudeFt 0, and Identifier and
        /// Name both receive the waypoint id.
        /// </summary>
        private static ImportedFlightPlan ParsePLN(string content, Aircraft aircraft)
        {
            var importedFlightPlan = new ImportedFlightPlan();

            // The string is written into a MemoryStream through a StreamWriter so XmlReader can
            // read it as a byte stream; Flush moves the buffered characters into the stream,
            // without which the stream could be empty or cut short.
            var mStrmRdr = new MemoryStream();
            var writter = new StreamWriter(mStrmRdr);
            writter.Write(content);
            writter.Flush();
            // After writing, the stream sits at its end; rewinding to 0 lets the reader see the
            // document from its first byte instead of finding nothing to read.
            mStrmRdr.Position = 0;

            // ConformanceLevel.Document demands one well-formed document with a single root
            // element; a fragment or a second root element makes Deserialize throw.
            var reader = XmlReader.Create(mStrmRdr, new XmlReaderSettings() { ConformanceLevel = ConformanceLevel.Document });
            var serializer = new XmlSerializer(typeof(SimBaseDocument));
            // Deserialize throws InvalidOperationException when the root element does not match
            // SimBaseDocument or a value cannot be converted to its property type.
            var result = serializer.Deserialize(reader) as SimBaseDocument;
            // DepartureLLA, DestinationLLA and each waypoint's WorldPosition are strings that
            // ParseLLALat and ParseLLALng split on commas, reading part 0 as latitude and part 1
            // as longitude; any later parts are ignored.
            var pln = result.FlightPlanFlightPlan;

            //Get departure and destination airports
            importedFlightPlan.DepartureAirport = LocalAirportsCache.Instance.NearestAirport(ParseLLALat(pln.DepartureLLA), ParseLLALng(pln.DepartureLLA), true);
            importedFlightPlan.DestinationAirport = LocalAirportsCache.Instance.NearestAirport(ParseLLALat(pln.DestinationLLA), ParseLLALng(pln.DestinationLLA), true);
            // GetAlternateAirport receives the destination resolved on the previous line, so this
            // assignment must stay after it.
            importedFlightPlan.AlternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(importedFlightPlan.DestinationAirport, aircraft);

            //The first waypoint is origin airport, last one is destination airport
            importedFlightPlan.NavLogs = pln.ATCWaypoint.Skip(1).Take(pln.ATCWaypoint.Length - 2)
                .Select(n => new NavLog()
                {
                    Identifier = n.id,
                    Name = n.id,
                    Latitude = ParseLLALat(n.WorldPosition),
                    Longitude = ParseLLALng(n.WorldPosition),
                    AltitudeFt = 0
                }).ToList();

            // NavLogs drops the first and last waypoint: with 5 waypoints, Skip(1).Take(3) keeps
            // waypoints 1 to 3, and with 2 or fewer the list is empty because Take with a count of
            // zero or less yields nothing.
            return importedFlightPlan;
        }

        #endregion

        #region .FLT

        /// <summary>
        /// Reads a .FLT-style text file: finds the [ATC_RequestedFlightPlan.0] section and scans
        /// its lines up to the first blank one, turning each line starting with "waypoint" into a
        /// NavLog. Unlike ParsePLN, every waypoint is kept, including the first and last, and those
        /// two also locate the departure and destination airports.
        /// </summary>
        private static ImportedFlightPlan ParseFLT(string content, Aircraft aircraft)
        {
            var retVal = new ImportedFlightPlan();

            // CRLF is folded to LF first so one split on '\n' handles both line-ending styles;
            // otherwise every line would keep a trailing '\r' and the exact header match below
            // would fail. A text ending in a newline leaves a final empty string, which stops the
            // scan.
            var lines = content.Replace("\r\n", "\n").Split('\n').ToList();

            // IndexOf needs a whole line equal to the header, case and spacing included; when no
            // such line exists the result is -1.
            var index = lines.IndexOf("[ATC_RequestedFlightPlan.0]");

            // Only a header found after the first line starts the scan; otherwise the method
            // returns an ImportedFlightPlan with null airports and an empty NavLogs list.
            if (index > 0)
            {
                // The scan starts on the header line itself, which matches neither prefix below
                // and is passed over.
                var cursor = index;
                var finished = false;

                var navlogs = new List<NavLog>();

                // The loop ends only at a blank or whitespace-only line; if the section runs to
                // the last line with no trailing newline, cursor passes the end of the list and
                // lines[cursor] throws ArgumentOutOfRangeException.
                while (!finished)
                {
                    var line = lines[cursor];

                    if (String.IsNullOrWhiteSpace(line))
                    {
                        finished = true;
                        break;
                    }

                    if (line.StartsWith("cruising_altitude"))
                    {
                        var spt = line.Split('=');
                        var cruisingAlt = double.Parse(spt[1], CultureInfo.InvariantCulture);
                    }

                    // The prefix test is case-sensitive, so only lines beginning with lower-case
                    // "waypoint" are read.
                    if (line.StartsWith("waypoint"))
                    {
                        // Fields are taken by position after splitting on commas: 3 is the name, 5
                        // and 6 latitude and longitude, 7 the altitude; a waypoint line with fewer
                        // than eight fields throws IndexOutOfRangeException, and a comma inside a
                        // field shifts every later index.
                        var waypointSpt = line.Split(',');
                        var name = waypointSpt[3].Trim();
                        // The two names TIMECRUIS and TIMEDSCNT are stored as TOC and TOD in both
                        // Name and Identifier; any other name is kept as trimmed.
                        if (name == "TIMECRUIS") name = "TOC";
                        else if (name == "TIMEDSCNT") name = "TOD";
                        // lat and lng are passed to ParseDMS untrimmed; ParseDMS reads its degrees
                        // from the second space-separated token, so a field that begins with one
                        // space splits into an empty first token followed by the hemisphere token.
                        var lat = waypointSpt[5];
                        var lng = waypointSpt[6];
                        // InvariantCulture makes a '.' decimal point parse the same under any
                        // system locale, e.g. "+001500.00" gives 1500.
                        var alt = double.Parse(waypointSpt[7], CultureInfo.InvariantCulture);

                        navlogs.Add(new NavLog()
                        {
                            Name = name,
                            Identifier = name,
                            AltitudeFt = alt,
                            Latitude = ParseDMS(lat),
                            Longitude = ParseDMS(lng)
                        });
                    }

                    cursor++;
                }

                // First and Last throw InvalidOperationException when the section held no waypoint
                // lines. The third NearestAirport argument is false here, while the PLN and OFP
                // parsers pass true.
                var firstWaypoint = navlogs.First();
                retVal.DepartureAirport = LocalAirportsCache.Instance.NearestAirport(firstWaypoint.Latitude, firstWaypoint.Longitude, false);
                var lastWaypoint = navlogs.Last();
                retVal.DestinationAirport = LocalAirportsCache.Instance.NearestAirport(lastWaypoint.Latitude, lastWaypoint.Longitude, false);
                // Depends on DestinationAirport set just above, so the two lines must keep this
                // order.
                retVal.AlternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(retVal.DestinationAirport, aircraft);

                // AddRange fills the empty list created by the ImportedFlightPlan constructor,
                // whereas the other two parsers replace that list with a new one.
                retVal.NavLogs.AddRange(navlogs);
            }

            return retVal;
        }

        #endregion

        #region Simbrief

        /// <summary>
        /// Reads an OFP XML document: the three airports are the cached airports nearest to the
        /// origin, destination and alternate coordinates in the document, FuelGallons is derived
        /// from the planned ramp fuel when units are given, and each navlog item becomes a NavLog
        /// carrying its own altitude.
        /// </summary>
        private static ImportedFlightPlan ParseSimBriefXML(string xml, Aircraft aircraft)
        {
            var retVal = new ImportedFlightPlan();

            // Same write, flush and rewind sequence as in ParsePLN, needed so the reader starts at
            // the first byte of the text.
            var mStrmRdr = new MemoryStream();
            var writter = new StreamWriter(mStrmRdr);
            writter.Write(xml);
            writter.Flush();
            mStrmRdr.Position = 0;

            var reader = XmlReader.Create(mStrmRdr, new XmlReaderSettings() { ConformanceLevel = ConformanceLevel.Document });
            var serializer = new XmlSerializer(typeof(OFP));
            // Only OFP properties without XmlIgnore are filled (text, params, origin, destination,
            // alternate, navlog, fuel); every other property keeps its default.
            var result = serializer.Deserialize(reader) as OFP;

            retVal.DepartureAirport = LocalAirportsCache.Instance.NearestAirport(result.origin.pos_lat, result.origin.pos_long, true);
            retVal.DestinationAirport = LocalAirportsCache.Instance.NearestAirport(result.destination.pos_lat, result.destination.pos_long, true);
            // The alternate comes from the document's own alternate position rather than
            // GetAlternateAirport, so in this method the aircraft is used only for the fuel
            // conversion. A missing origin, destination or alternate element leaves that property
            // null, and reading its position throws NullReferenceException.
            retVal.AlternateAirport = LocalAirportsCache.Instance.NearestAirport(result.alternate.pos_lat, result.alternate.pos_long, true);

            // FuelGallons is set only when both the fuel element and params.units are present;
            // otherwise it keeps its default of 0.
            if (result.fuel != null)
            {
                if (result.@params?.units != null)
                {
                    // Only the exact string "lbs" is taken as pounds; any other non-null units
                    // value is treated as kilograms and converted with KgToLbs. E.g. units "lbs"
                    // with plan_ramp 12000 passes 12000 straight to FuelLbsToGallons.
                    var fuelLbs = result.@params.units == "lbs" ? result.fuel.plan_ramp : SharedFormulae.KgToLbs(result.fuel.plan_ramp);
                    // The gallon figure depends on the aircraft type's fuelType, so aircraft and
                    // its AircraftType must be non-null whenever fuel and units are present.
                    retVal.FuelGallons = SharedFormulae.FuelLbsToGallons(aircraft.AircraftType.fuelType, fuelLbs);
                }
            }

            // Each navlog item maps one to one in document order, keeping both ident and name; no
            // item is skipped here, unlike ParsePLN. If the navlog element is absent, navlog stays
            // null and Select throws ArgumentNullException.
            retVal.NavLogs = result.navlog.Select(n => new NavLog()
            {
                Identifier = n.ident,
                Name = n.name,
                Latitude = n.pos_lat,
                Longitude = n.pos_long,
                AltitudeFt = n.altitude_feet
            })             .ToList();

            return retVal;
        }

        /// <summary>
        /// Latitude is the first comma-separated part of an LLA string, converted by ParseLLA; a
        /// string without a comma still works here but fails in ParseLLALng.
        /// </summary>
        private static double ParseLLALat(string lla)
        {
            return ParseLLA(lla.Split(',')[0]);
        }

        /// <summary>
        /// Longitude is the second comma-separated part, so the LLA string must contain at least
        /// one comma or indexing throws IndexOutOfRangeException.
        /// </summary>
        private static double ParseLLALng(string lla)
        {
            return ParseLLA(lla.Split(',')[1]);
        }

        /// <summary>
        /// Converts one degrees-minutes-seconds value to signed decimal degrees. It splits on
        /// single spaces and expects three tokens: hemisphere letter, degrees and one trailing
        /// symbol; minutes and one trailing symbol; seconds, whose fractional part is dropped. E.g.
        /// tokens "N47°", "25'", "34.39\"" give 47 + 25/60 + 34/3600 ≈ 47.4261, and the same digits
        /// after a W give ≈ -47.4261.
        /// </summary>
        private static double ParseLLA(string lla)
        {
            var d = lla.Split(' ');

            // Substring(1, Length - 2) drops the first character and the last one, so "W122°"
            // yields "122"; a leading space in the value would leave an empty first token and make
            // this throw.
            var latDeg = double.Parse(d[0].Substring(1, d[0].Length - 2));
            var latMin = double.Parse(d[1].Substring(0, d[1].Length - 1));
            var latMinDec = double.Parse(d[2].Split('.')[0]);

            var retVal = latDeg + (latMin / 60.0) + (latMinDec / 3600.0);
            // The sign comes only from the first character of the first token: W or S in either
            // case negates the result, any other letter leaves it positive.
            if (d[0].ToLower().StartsWith("w") || d[0].ToLower().StartsWith("s"))
                retVal *= -1;

            return retVal;
        }

        /// <summary>
        /// Converts one coordinate field from an FLT waypoint line to signed decimal degrees.
        /// Tokens split on single spaces are read from index 1: token 1 is hemisphere letter,
        /// degrees and one trailing symbol; token 2 is "a.b" plus one trailing symbol, where a is
        /// added divided by 60 and b divided by 3600. E.g. " N47° 25.34'" splits into "", "N47°",
        /// "25.34'" and gives 47 + 25/60 + 34/3600 ≈ 47.4261.
        /// </summary>
        private static double ParseDMS(string dms)
        {
            var d = dms.Split(' ');

            var lngDeg = double.Parse(d[1].Substring(1, d[1].Length - 2));

            // A token without a '.' leaves a single element and lngMinSpt[1] throws
            // IndexOutOfRangeException.
            var lngMinSpt = d[2].Split('.');
            var lngMin = double.Parse(lngMinSpt[0]);
            var lngMinDec = double.Parse(lngMinSpt[1].Substring(0, lngMinSpt[1].Length - 1));

            var retVal = lngDeg + (lngMin / 60.0) + (lngMinDec / 3600.0);
            // As in ParseLLA, a W or S hemisphere letter negates the result.
            if (d[1].ToLower().StartsWith("w") || d[1].ToLower().StartsWith("s"))
                retVal *= -1;

            return retVal;
        }

        #endregion
    }

    /// <summary>
    /// Result object returned by every parser. Airports stay null on paths that never assign them,
    /// FuelGallons stays 0 unless the OFP parser sets it, and NavLogs starts as an empty list so
    /// ParseFLT can append to it.
    /// </summary>
    public class ImportedFlightPlan
    {
        public Airport DepartureAirport { get; set; }
        public Airport DestinationAirport { get; set; }
        public Airport AlternateAirport { get; set; }
        public double FuelGallons { get; set; }

        public List<NavLog> NavLogs { get; set; }

        public ImportedFlightPlan()
        {
            NavLogs = new List<NavLog>();
        }
    }

    /// <summary>
    /// One route point. Latitude and Longitude are decimal degrees, negative for south and west as
    /// ParseLLA and ParseDMS produce them; ParsePLN always sets AltitudeFt to 0 and puts the same
    /// id in Identifier and Name.
    /// </summary>
    public class NavLog
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double AltitudeFt { get; set; }
    }


    /// <summary>
    /// XmlSerializer root type for OFP documents. XmlRoot with an empty Namespace and no element
    /// name means the root must be an unqualified element named OFP, the same name ParseFile checks
    /// for. Properties marked XmlIgnore and JsonIgnore are skipped by XmlSerializer and Json.NET
    /// alike, so only text, params, origin, destination, alternate, navlog and fuel are read or
    /// written.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class OFP
    {

        /// <summary>
        /// Each private field backs the public property of the same base name; both serializers
        /// work through the properties, not these fields.
        /// </summary>
        private OFPParams paramsField;

        private OFPGeneral generalField;

        private OFPOrigin originField;

        private OFPDestination destinationField;

        private OFPAlternate alternateField;

        /// <summary>
        /// takeoff_altn, enroute_altn, etops, sigmets and tracks are typed object and all marked
        /// XmlIgnore, so they are never filled from the XML.
        /// </summary>
        private object takeoff_altnField;

        private object enroute_altnField;

        private OFPFix[] navlogField;

        private object etopsField;

        private OFPAtc atcField;

        private OFPAircraft aircraftField;

        private OFPFuel fuelField;

        private OFPTimes timesField;

        private OFPWeights weightsField;

        private OFPImpacts impactsField;

        private OFPCrew crewField;

        private OFPWeather weatherField;

        private object sigmetsField;

        private object tracksField;

        private OFPDatabase_updates database_updatesField;

        private OFPFiles filesField;

        private OFPFms_downloads fms_downloadsField;

        private OFPImages imagesField;

        private OFPLinks linksField;

        private string vatsim_prefileField;

        private string ivao_prefileField;

        private string pilotedge_prefileField;

        private string poscon_prefileField;

        private string map_dataField;

        private OFPApi_params api_paramsField;

        private OFPText textField;

        public OFPText text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <summary>
        /// The @ lets the keyword params serve as the property name, and XmlSerializer maps it to
        /// an element named params; ParseSimBriefXML reads only its units.
        /// </summary>
        public OFPParams @params
        {
            get
            {
                return this.paramsField;
            }
            set
            {
                this.paramsField = value;
            }
        }

        /// <summary>
        /// XmlIgnore means general stays null after deserialization even when the document contains
        /// that element.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPGeneral general
        {
            get
            {
                return this.generalField;
            }
            set
            {
                this.generalField = value;
            }
        }

        public OFPOrigin origin
        {
            get
            {
                return this.originField;
            }
            set
            {
                this.originField = value;
            }
        }

        public OFPDestination destination
        {
            get
            {
                return this.destinationField;
            }
            set
            {
                this.destinationField = value;
            }
        }

        public OFPAlternate alternate
        {
            get
            {
                return this.alternateField;
            }
            set
            {
                this.alternateField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object takeoff_altn
        {
            get
            {
                return this.takeoff_altnField;
            }
            set
            {
                this.takeoff_altnField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object enroute_altn
        {
            get
            {
                return this.enroute_altnField;
            }
            set
            {
                this.enroute_altnField = value;
            }
        }

        /// <summary>
        /// The navlog element is read as a list of child elements whose name is set by
        /// XmlArrayItem, each becoming one OFPFix in document order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("fix", IsNullable = false)]
        public OFPFix[] navlog
        {
            get
            {
                return this.navlogField;
            }
            set
            {
                this.navlogField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object etops
        {
            get
            {
                return this.etopsField;
            }
            set
            {
                this.etopsField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPAtc atc
        {
            get
            {
                return this.atcField;
            }
            set
            {
                this.atcField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPAircraft aircraft
        {
            get
            {
                return this.aircraftField;
            }
            set
            {
                this.aircraftField = value;
            }
        }

        /// <summary>
        /// Null when the document has no fuel element, which makes ParseSimBriefXML skip the fuel
        /// conversion and leave FuelGallons at 0.
        /// </summary>
        public OFPFuel fuel
        {
            get
            {
                return this.fuelField;
            }
            set
            {
                this.fuelField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPTimes times
        {
            get
            {
                return this.timesField;
            }
            set
            {
                this.timesField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPWeights weights
        {
            get
            {
                return this.weightsField;
            }
            set
            {
                this.weightsField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPImpacts impacts
        {
            get
            {
                return this.impactsField;
            }
            set
            {
                this.impactsField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPCrew crew
        {
            get
            {
                return this.crewField;
            }
            set
            {
                this.crewField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPWeather weather
        {
            get
            {
                return this.weatherField;
            }
            set
            {
                this.weatherField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object sigmets
        {
            get
            {
                return this.sigmetsField;
            }
            set
            {
                this.sigmetsField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object tracks
        {
            get
            {
                return this.tracksField;
            }
            set
            {
                this.tracksField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPDatabase_updates database_updates
        {
            get
            {
                return this.database_updatesField;
            }
            set
            {
                this.database_updatesField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPFiles files
        {
            get
            {
                return this.filesField;
            }
            set
            {
                this.filesField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPFms_downloads fms_downloads
        {
            get
            {
                return this.fms_downloadsField;
            }
            set
            {
                this.fms_downloadsField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPImages images
        {
            get
            {
                return this.imagesField;
            }
            set
            {
                this.imagesField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPLinks links
        {
            get
            {
                return this.linksField;
            }
            set
            {
                this.linksField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string vatsim_prefile
        {
            get
            {
                return this.vatsim_prefileField;
            }
            set
            {
                this.vatsim_prefileField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string ivao_prefile
        {
            get
            {
                return this.ivao_prefileField;
            }
            set
            {
                this.ivao_prefileField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string pilotedge_prefile
        {
            get
            {
                return this.pilotedge_prefileField;
            }
            set
            {
                this.pilotedge_prefileField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string poscon_prefile
        {
            get
            {
                return this.poscon_prefileField;
            }
            set
            {
                this.poscon_prefileField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string map_data
        {
            get
            {
                return this.map_dataField;
            }
            set
            {
                this.map_dataField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public OFPApi_params api_params
        {
            get
            {
                return this.api_paramsField;
            }
            set
            {
                this.api_paramsField = value;
            }
        }
    }

    /// <summary>
    /// Shape of the params element. XmlSerializer throws when a value does not fit its field type,
    /// e.g. a negative number in request_id (uint) or a value above 65535 in airac (ushort), so the
    /// whole OFP import fails on such input.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class OFPParams
    {

        private uint request_idField;

        private uint user_idField;

        private uint time_generatedField;

        private object static_idField;

        private string ofp_layoutField;

        private ushort airacField;

        private string unitsField;

        public uint request_id
        {
            get
            {
                return this.request_idField;
            }
            set
            {
                this.request_idField = value;
            }
        }

        public uint user_id
        {
            get
            {
                return this.user_idField;
            }
            set
            {
                this.user_idField = value;
            }
        }

        public uint time_generated
        {
            get
            {
                return this.time_generatedField;
            }
            set
            {
                this.time_generatedField = value;
            }
        }

        public object static_id
        {
            get
            {
                return this.static_idField;
            }
            set
            {
                this.static_idField = value;
            }
        }

        public string ofp_layout
        {
            get
            {
                return this.ofp_layoutField;
            }
            set
            {
                this.ofp_layoutField = value;
            }
        }

        public ushort airac
        {
            get
            {
                return this.airacField;
            }
            set
            {
                this.airacField = value;
            }
        }

        /// <summary>
        /// Compared with the exact string "lbs"; null means no fuel is computed, and any other
        /// value is treated as kilograms.
        /// </summary>
        public string units
        {
            get
            {
                return this.unitsField;
            }
            set
            {
                this.unitsField = value;
            }
        }
    }

    /// <summary>
    /// Shape of the general element; because OFP.general carries XmlIgnore and JsonIgnore,
    /// deserializing an OFP never fills it.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class OFPGeneral
    {

        private byte releaseField;

        private string icao_airlineField;

        private byte flight_numberField;

        private byte is_etopsField;

        private string dx_rmkField;

        private object sys_rmkField;

        private byte is_detailed_profileField;

        private string cruise_profileField;

        private string climb_profileField;

        private string descent_profileField;

        private string alternate_profileField;

        private string reserve_profileField;

        private byte costindexField;

        private string cont_ruleField;

        private ushort initial_altitudeField;

        private string stepclimb_stringField;

        private byte avg_temp_devField;

        private ushort avg_tropopauseField;

        private sbyte avg_wind_compField;

        private byte avg_wind_dirField;

        private byte avg_wind_spdField;

        private ushort gc_distanceField;

        private ushort route_distanceField;

        private ushort air_distanceField;

        private ushort total_burnField;

        private ushort cruise_tasField;

        private decimal cruise_machField;

        private byte passengersField;

        private string routeField;

        private string route_ifpsField;

        private string route_navigraphField;

        public byte release
        {
            get
            {
                return this.releaseField;
            }
            set
            {
                this.releaseField = value;
            }
        }

        public string icao_airline
        {
            get
            {
                return this.icao_airlineField;
            }
            set
            {
                this.icao_airlineField = value;
            }
        }

        public byte flight_number
        {
            get
            {
                return this.flight_numberField;
            }
            set
            {
                this.flight_numberField = value;
            }
        }

        public byte is_etops
        {
            get
            {
                return this.is_etopsField;
            }
            set
            {
                this.is_etopsField = value;
            }
        }

        public string dx_rmk
        {
            get
            {
                return this.dx_rmkField;
            }
            set
            {
                this.dx_rmkField = value;
            }
        }

        public object sys_rmk
        {
            get
            {
                return this.sys_rmkField;
            }
            set
            {
                this.sys_rmkField = value;
            }
        }

        public byte is_detailed_profile
        {
            get
            {
                return this.is_detailed_profileField;
            }
            set
            {
                this.is_detailed_profileField = value;
            }
        }

        public string cruise_profile
        {
            get
            {
                return this.cruise_profileField;
            }
            set
            {
                this.cruise_profileField = value;
            }
        }

        public string climb_profile
        {
            get
            {
                return this.climb_profileField;
            }
            set
            {
                this.climb_profileField = value;
            }
        }

        public string descent_profile
        {
            get
            {
                return this.descent_profileField;
            }
            set
            {
                this.descent_profileField = value;
            }
        }

        public string alternate_profile
        {
            get
            {
                return this.alternate_profileField;
            }
            set
            {
                this.alternate_profileField = value;
            }
        }

        public string reserve_profile
        {
            get
            {
                return this.reserve_profileField;
            }
            set
            {
                this.reserve_profileField = value;
            }
        }

        public byte costindex
        {
            get
            {
                return this.costindexField;
            }
            set
            {
                this.costindexField = value;
            }
        }

        public string cont_rule
        {
            get
            {
                return this.cont_ruleField;
            }
            set
            {
                this.cont_ruleField = value;
            }
        }

        public ushort initial_altitude
        {
            get
            {
                return this.initial_altitudeField;
            }
            set
            {
                this.initial_altitudeField = value;
            }
        }

        public string stepclimb_string
        {
            get
            {
                return this.stepclimb_stringField;
            }
            set
            {
                this.stepclimb_stringField = value;
            }
        }

        public byte avg_temp_dev
        {
            get
            {
                return this.avg_temp_devField;
            }
            set
            {
                this.avg_temp_devField = value;
            }
        }

        public ushort avg_tropopause
        {
            get
            {
                return this.avg_tropopauseField;
            }
            set
            {
                this.avg_tropopauseField = value;
            }
        }

        public sbyte avg_wind_comp
        {
            get
            {
                return this.avg_wind_compField;
            }
            set
            {
                this.avg_wind_compField = value;
            }
        }

        public byte avg_wind_dir
        {
            get
            {
                return this.avg_wind_dirField;
            }
            set
            {
                this.avg_wind_dirField = value;
            }
        }

        public byte avg_wind_spd
        {
            get
            {
                return this.avg_wind_spdField;
            }
            set
            {
                this.avg_wind_spdField = value;
            }
        }

        public ushort gc_distance
        {
            get
            {
                return this.gc_distanceField;
            }
            set
            {
                this.gc_distanceField = value;
            }
        }

        public ushort route_distance
        {
            get
            {
                return this.route_distanceField;
            }
            set
            {
                this.route_distanceField = value;
            }
        }

        public ushort air_distance
        {
            get
            {
                return this.air_distanceField;
            }
            set
            {
                this.air_distanceField = value;
            }
        }

        public ushort total_burn
        {
            get
            {
                return this.total_burnField;
            }
            set
            {
                this.total_burnField = value;
            }
        }

        public ushort cruise_tas
        {
            get
            {
                return this.cruise_tasField;
            }
            set
            {
                this.cruise_tasField = value;
            }
        }

        public decimal cruise_mach
        {
            get
            {
                return this.cruise_machField;
            }
            set
            {
                this.cruise_machField = value;
            }
        }

        public byte passengers
        {
            get
            {
                return this.passengersField;
            }
            set
            {
                this.passengersField = value;
            }
        }

        public string route
        {
            get
            {
                return this.routeField;
            }
            set
            {
                this.routeField = value;
            }
        }

        public string route_ifps
        {
            get
            {
                return this.route_ifpsField;
            }
            set
            {
                this.route_ifpsField = value;
            }
        }

        public string route_navigraph
        {
            get
            {
                return this.route_navigraphField;
            }
            set
            {
                this.route_navigraphField = value;
            }
        }
    }

    /// <summary>
    /// Shape of the origin element. iata_code, faa_code and plan_rwy are XmlIgnore and stay at
    /// their defaults; pos_lat and pos_long are the coordinates ParseSimBriefXML passes to
    /// NearestAirport.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class OFPOrigin
    {

        private string icao_codeField;

        private string iata_codeField;

        private object faa_codeField;

        private int elevationField;

        /// <summary>
        /// XmlSerializer reads doubles in XML number format, so a '.' decimal point parses the same
        /// under any system locale.
        /// </summary>
        private double pos_latField;

        private double pos_longField;

        private string nameField;

        private int plan_rwyField;

        public string icao_code
        {
            get
            {
                return this.icao_codeField;
            }
            set
            {
                this.icao_codeField = value;
            }
        }


        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string iata_code
        {
            get
            {
                return this.iata_codeField;
            }
            set
            {
                this.iata_codeField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public object faa_code
        {
            get
            {
                return this.faa_codeField;
            }
            set
            {
                this.faa_codeField = value;
            }
        }

        public int elevation
        {
            get
            {
                return this.elevationField;
            }
            set
            {
                this.elevationField = value;
            }
        }


        public double pos_lat
        {
            get
            {
                return this.pos_latField;
            }
            set
            {
                this.pos_latField = value;
            }
        }

        public double pos_long
        {
            get
            {
                return this.pos_longField;
            }
            set
            {
                this.pos_longField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public int plan_rwy
        {
            get
            {
                return this.plan_rwyField;
            }
            set
            {
                this.plan_rwyField = value;
            }
        }
    }
}
