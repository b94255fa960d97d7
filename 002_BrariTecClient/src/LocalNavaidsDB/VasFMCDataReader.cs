/*
 * Imports navigation data from four pipe-delimited text files in one directory into a NavData,
 * optionally clearing it first. Read parses airports with their runways, then navaids, then
 * waypoints, then airways with their legs, each from its own file. Coordinates arrive as integers
 * scaled by one million and frequencies as integers scaled by one thousand, and every created
 * point gets a magnetic variation from the base class model. The airport and airway files are
 * record streams where a header line opens a group and the lines after it attach to that group, so
 * line order matters. A missing file, a short line or a non-numeric field throws and stops the
 * import partway.
 */
using System;

using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    public class VasFMCDataReader : INavDataImporter
    {
        /// <summary>
        /// With clear false, new entries are appended to whatever the collections hold, so a
        /// repeated import duplicates them. Because the files are read in sequence, a failure in a
        /// later file leaves the earlier sections already added.
        /// </summary>
        public void Read(string directoryPath, NavData navData, bool clear)
        {
            if (clear)
            {
                navData.Airports.Clear();
                navData.Airways.Clear();
                navData.Navaids.Clear();
                navData.WayPoints.Clear();
            }

            ReadAirports(navData, directoryPath);
            ReadNavaids(navData, directoryPath);
            ReadWayPoints(navData, directoryPath);
            ReadAirways(navData, directoryPath);

        }

        /// <summary>
        /// Scales the integer text down by one million. Example: "48856614" gives 48.856614 and
        /// "-2352222" gives -2.352222.
        /// </summary>
        private double ConvertLatitude(string latitude)
        {
            return double.Parse(latitude) / 1000000;
        }

        private double ConvertLongitude(string longitude)
        {
            return double.Parse(longitude) / 1000000;
        }

        private void ReadWayPoints(NavData navData, string directoryPath)
        {
            // The path is joined with a backslash, so directoryPath must not end in one itself to
            // get a single separator.
            FileInfo vasWptFile = new FileInfo(directoryPath + @"\WayPoints.txt");
            using (StreamReader reader = vasWptFile.OpenText())
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!String.IsNullOrEmpty(line))
                    {
                        // Fields are ID, latitude, longitude and country code; a line with fewer
                        // than four fields throws IndexOutOfRangeException.
                        string[] fields = line.Split(new Char[] { '|' });

                        WayPoint wpt = new WayPoint();
                        wpt.ID = fields[0];
                        wpt.Name = "";
                        wpt.Latitude = ConvertLatitude(fields[1]);
                        wpt.Longitude = ConvertLongitude(fields[2]);
                        // Called after both coordinates are set, because the variation is computed
                        // from them.
                        wpt.ComputeDefaultMagVar();
                        wpt.CountryCode = fields[3];
                        navData.WayPoints.Add(wpt);
                    }
                }
            }
        }

        private void ReadNavaids(NavData navData, string directoryPath)
        {
            FileInfo vasNavaidFile = new FileInfo(directoryPath + @"\Navaids.txt");
            using (StreamReader reader = vasNavaidFile.OpenText())
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!String.IsNullOrEmpty(line))
                    {
                        string[] fields = line.Split(new Char[] { '|' });

                        Navaid navaid = new Navaid();
                        navaid.ID = fields[0];
                        navaid.Name = fields[1];
                        // Frequency text is divided by 1000, e.g. "113900" gives 113.9.
                        navaid.Frequency = float.Parse(fields[2]) / 1000;

                        // Type code 0 means NDB and 1 means VOR. Any other number becomes Unknown,
                        // and non-numeric text throws FormatException.
                        switch (int.Parse(fields[3]))
                        {
                            case 0:
                                navaid.ObjectType = NavObject.NavObjectType.NDB;
                                break;
                            case 1:
                                navaid.ObjectType = NavObject.NavObjectType.VOR;
                                break;
                            default:
                                navaid.ObjectType = NavObject.NavObjectType.Unknown;
                                break;
                        }
                        navaid.HasDme = fields[4] == "1" ? true : false;
                        // Field 5 is not read; position comes from fields 6 and 7, elevation from
                        // 8 and country code from 9.
                        navaid.Latitude = ConvertLatitude(fields[6]);
                        navaid.Longitude = ConvertLongitude(fields[7]);
                        navaid.ComputeDefaultMagVar();
                        navaid.Range = 0;
                        navaid.Elevation = int.Parse(fields[8]);
                        navaid.CountryCode = fields[9];
                        navData.Navaids.Add(navaid);
                    }
                }
            }
        }

        private void ReadAirports(NavData navData, string directoryPath)
        {
            Airport currentAirport = null;
            FileInfo vasAirportFile = new FileInfo(directoryPath + @"\FleetAirportVMs.txt");
            // Only the airport collection is batched this way. It is paired with
            // ResumeNotifications after the loop, and the other three collections get plain
            // per-item adds.
            navData.Airports.StopNotifications();
            using (StreamReader reader = vasAirportFile.OpenText())
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!String.IsNullOrEmpty(line))
                    {
                        string[] fields = line.Split(new Char[] { '|' });

                        // "A" lines create airports and "R" lines add runways. Lines of any other
                        // type are skipped silently.
                        string lineType = fields[0];
                        switch (lineType)
                        {
                            case "A":
                                Airport airport = new Airport();
                                airport.ID = fields[1];
                                airport.Name = fields[2];
                                airport.Latitude = ConvertLatitude(fields[3]);
                                airport.Longitude = ConvertLongitude(fields[4]);
                                airport.ComputeDefaultMagVar();
                                airport.Elevation = int.Parse(fields[5]);
                                navData.Airports.Add(airport);

                                // Remembered so that the "R" lines after this one attach to this
                                // airport.
                                currentAirport = airport;
                                break;
                            case "R":
                                // An "R" line before any "A" line gets a null airport and then
                                // throws NullReferenceException at Runways.Add.
                                Runway runway = new Runway(currentAirport);
                                runway.ID = fields[1];
                                runway.Name = "";
                                runway.MagneticHeading = int.Parse(fields[2]);
                                runway.Length = int.Parse(fields[3]);
                                runway.HasIls = fields[4] == "1" ? true : false;
                                runway.IlsFrequency = float.Parse(fields[5]) / 1000;
                                runway.IlsMagneticHeading = int.Parse(fields[6]);
                                runway.Latitude = ConvertLatitude(fields[7]);
                                runway.Longitude = ConvertLongitude(fields[8]);
                                runway.ComputeDefaultMagVar();
                                runway.ThresholdElevation = int.Parse(fields[9]);
                                // Runways are kept only inside their airport's Runways collection,
                                // not in any top-level NavData list.
                                currentAirport.Runways.Add(runway);
                                break;                            
                        }

                    }
                }
            }

           

            navData.Airports.ResumeNotifications(true);
        }

        private void ReadAirways(NavData navData, string directoryPath)
        {
            // Tracks the airway opened by the latest "A" line; the "S" lines after it add legs to
            // that airway.
            Airway currentAirway = null;
            FileInfo vasAtsFile = new FileInfo(directoryPath + @"\Ats.txt");
            using (StreamReader reader = vasAtsFile.OpenText())
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!String.IsNullOrEmpty(line))
                    {
                        string[] fields = line.Split(new Char[] { '|' });

                        string lineType = fields[0];
                        switch (lineType)
                        {
                            case "A":
                                Airway airway = new Airway();
                                airway.Name = fields[1];
                                navData.Airways.Add(airway);
                                currentAirway = airway;
                                break;
                            case "S":
                                // An "S" line holds begin ID, latitude and longitude in fields 1
                                // to 3 and end ID, latitude and longitude in fields 4 to 6. Fields
                                // 7 and 8 are not read, and the MSA comes from field 9.
                                Leg leg = new Leg();

                                // The endpoints are fresh WayPoint objects built from the line,
                                // not entries looked up in NavData.WayPoints.
                                WayPoint begin = new WayPoint();
                                begin.ID = fields[1];
                                begin.Name = "";
                                begin.Latitude = ConvertLatitude(fields[2]);
                                begin.Longitude = ConvertLongitude(fields[3]);
                                begin.ComputeDefaultMagVar();

                                WayPoint end = new WayPoint();
                                end.ID = fields[4];
                                end.Name = "";
                                end.Latitude = ConvertLatitude(fields[5]);
                                end.Longitude = ConvertLongitude(fields[6]);
                                end.ComputeDefaultMagVar();

                                leg.NavObjectBegin = begin;
                                leg.NavObjectEnd = end;
                                leg.MSA = int.Parse(fields[9]);

                                // An "S" line before any "A" line throws NullReferenceException
                                // here.
                                currentAirway.Legs.Add(leg);

                                break;
                        }

                    }
                }
            }
        }
    }
}
