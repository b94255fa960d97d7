/*
 * Loads offshore ships, platforms and substations from encrypted, semicolon-separated data files
 * into static lists and serves random picks from them. Init must run before any getter, because it
 * creates the Random and the lists they index. During loading it also builds small structures from
 * platforms that have an ICAO code and from every substation. It then resolves platform ICAO codes
 * to airports through LocalAirportsCache. IsAirportTelrebex classifies an airport by its add-on
 * download URL and needs no loaded data.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BrariTec.Client
{
    public static class TelrebexOffshoreIndustriesBusiness
    {
        private static List<Airport> _airports;

        public static List<TelrebexShip> Ships { get; set; }
        public static List<TelrebexPlatform> Platforms { get; set; }
        public static List<TelrebexSubstation> Substations { get; set; }
        public static List<TelrebexSmallStructure> SmallStructures { get; set; }
        public static Random Random { get; set; }

        public static void Init()
        {
            DateTime nowUtc = DateTime.UtcNow;
            // The seed changes once per UTC day: Year * 1000 + DayOfYear, so day 45 of year Y
            // seeds Y*1000+45. Every Init call on the same day therefore gives the same sequence
            // of picks. The seed is reset before the early return, so calling Init again restarts
            // that sequence.
            Random = new Random(nowUtc.Year * 1000 + nowUtc.DayOfYear);

            // Lists that are already loaded are kept; SmallStructures is not part of this check.
            if (Ships != null && Platforms != null && Substations != null && _airports != null)
            {
                return;
            }

            // load Data
            SmallStructures = new List<TelrebexSmallStructure>();
            Ships = new List<TelrebexShip>();
            // Line feeds are removed and lines are split on carriage returns, so each record must
            // end in a carriage return; blank lines are dropped.
            foreach (string line in Cryptography.Decrypt(File.ReadAllText("Resources/telrebex offshore/ships.data"), "DATA_FILE_KEY_PLACEHOLDER").Replace("\n", "").Split('\r').Where(l => !string.IsNullOrWhiteSpace(l)))
            {
                // Commas become periods before the split on semicolons, so decimal commas parse
                // under the invariant culture; this also rewrites any commas inside names or call
                // signs. The columns are name, latitude, longitude, call sign and type, and a
                // short row throws IndexOutOfRangeException.
                string[] splitedLine = line.Replace(",", ".").Split(';');
                Ships.Add(new TelrebexShip()
                {
                    Name = splitedLine[0],
                    Latitude = Convert.ToDouble(splitedLine[1], CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble(splitedLine[2], CultureInfo.InvariantCulture),
                    CallSign = splitedLine[3],
                    Type = splitedLine[4]
                });
            }

            Platforms = new List<TelrebexPlatform>();
            foreach (string line in Cryptography.Decrypt(File.ReadAllText("Resources/telrebex offshore/platforms.data"), "DATA_FILE_KEY_PLACEHOLDER").Replace("\n", "").Split('\r').Where(l => !string.IsNullOrWhiteSpace(l)))
            {
                string[] splitedLine = line.Replace(",", ".").Split(';');
                // Rows with a blank latitude column are skipped entirely.
                if (string.IsNullOrWhiteSpace(splitedLine[2]))
                {
                    continue;
                }

                string ndbFreq = splitedLine[4];
                // -1 marks a platform that has no NDB frequency.
                double convertedNdbFreq = -1;
                if (!string.IsNullOrWhiteSpace(ndbFreq))
                {
                    convertedNdbFreq = Convert.ToDouble(ndbFreq, CultureInfo.InvariantCulture);
                }
                var platform = new TelrebexPlatform()
                {
                    Name = splitedLine[0],
                    ICAO = splitedLine[1],
                    Latitude = Convert.ToDouble(splitedLine[2], CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble(splitedLine[3], CultureInfo.InvariantCulture),
                    NDBFreq = convertedNdbFreq,
                    Id = splitedLine[5]
                };
                Platforms.Add(platform);
                // Only platforms that have an ICAO code also become small structures.
                if (!string.IsNullOrWhiteSpace(platform.ICAO))
                {
                    SmallStructures.Add(new TelrebexSmallStructure()
                    {
                        Name = platform.Name,
                        Latitude = platform.Latitude,
                        Longitude = platform.Longitude
                    });
                }
            }

            Substations = new List<TelrebexSubstation>();
            foreach (string line in Cryptography.Decrypt(File.ReadAllText("Resources/telrebex offshore/substations.data"), "DATA_FILE_KEY_PLACEHOLDER").Replace("\n", "").Split('\r').Where(l => !string.IsNullOrWhiteSpace(l)))
            {
                string[] splitedLine = line.Replace(",", ".").Split(';');
                var platform = new TelrebexSubstation()
                {
                    Name = splitedLine[0],
                    Latitude = Convert.ToDouble(splitedLine[1], CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble(splitedLine[2], CultureInfo.InvariantCulture)
                };
                Substations.Add(platform);
                // substations aren't supported by ISX trafic system so it has been compiled a small structure data
                SmallStructures.Add(new TelrebexSmallStructure()
                {
                    Name = platform.Name,
                    Latitude = platform.Latitude,
                    Longitude = platform.Longitude
                });
            }

            _airports = new List<Airport>();
            // Platforms whose ICAO code is not found in the local airport cache are left out, so
            // _airports can be shorter than the platform list, or empty.
            foreach (var platform in Platforms.Where(p => !string.IsNullOrWhiteSpace(p.ICAO)))
            {
                Airport airport = LocalAirportsCache.Instance.GetAirport(platform.ICAO);
                if (airport != null)
                {
                    _airports.Add(airport);
                }
            }
        }

        /// <summary>
        /// Recurses until it picks an airport other than the excluded one; if the excluded airport
        /// is the only entry it returns null, and an empty list throws.
        /// </summary>
        public static Airport GetRandomAirport(Airport excludedAirport = null)
        {
            // Random and _airports are null until Init has run.
            int rdmIndex = Random.Next(_airports.Count);
            Airport airport = _airports[rdmIndex];
            if (excludedAirport != null && airport.Id == excludedAirport.Id)
            {
                if (_airports.All(a => a.Id == excludedAirport.Id))
                {
                    return null;
                }
                return GetRandomAirport(excludedAirport);
            }

            return airport;
        }

        public static TelrebexSmallStructure GetRandomSmallStructure()
        {
            // An empty list makes Next(0) return 0, and the index access then throws
            // ArgumentOutOfRangeException.
            int rdmIndex = Random.Next(SmallStructures.Count);
            return SmallStructures[rdmIndex];
        }

        public static TelrebexShip GetRandomShip()
        {
            // The same empty-list rule applies: with no ships the index access throws.
            int rdmIndex = Random.Next(Ships.Count);
            return Ships[rdmIndex];
        }

        private static void CryptFiles()
        {
        }

        public static bool IsAirportTelrebex(Airport airport)
        {
            // Requires an add-on airport whose download URL contains "telrebex" in exactly that
            // lowercase form, since Contains is case-sensitive; a null airport throws.
            return airport.IsAddon && airport.AddOnDownloadUrl != null && airport.AddOnDownloadUrl.Contains("telrebex");
        }
    }

    /// <summary>
    /// Holds only a name and a position; it is filled from platforms that have an ICAO code and
    /// from every substation.
    /// </summary>
    public class TelrebexSmallStructure
    {
        public string Name { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class TelrebexSubstation
    {
        public string Name { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
