/*
 * Keeps the client's in-memory airport data: the downloaded system airports, the current company's
 * basecamps and the ownership, boost and FBO records tied to them. LoadSystemAirports fills the
 * system list from an encrypted local file or the server, and LoadBasecamps splits basecamps into
 * owned and other. LoadAirports then merges both into AllAirports and rebuilds the id dictionary
 * and the one-degree grid. Range, bounds, nearest and alternate searches read those merged
 * collections. The Update methods patch single records in place, and UpdateAirport re-runs
 * LoadAirports so the derived lookups stay in step.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.ServiceModel;
using Telerik.Windows.Controls.Map;

using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    public class LocalAirportsCache
    {
        /// <summary>
        /// Ownerships keyed by airport id, filled from _ownerships by LoadOwnerships and null until
        /// it runs, so ownership lookups return null before then.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Guid, BrariTec.Api.AirportOwnership> _ownershipsDic;
        /// <summary>
        /// Same ownership objects as _ownershipsDic in a flat list; UpdateOwnership edits both so
        /// they stay paired.
        /// </summary>
        private System.Collections.Generic.List<BrariTec.Api.AirportOwnership> _ownerships;
        /// <summary>
        /// Id lookup over AllAirports, rebuilt by LoadAirports each time AllAirports is rebuilt.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Guid, BrariTec.Api.Airport> _airportsQuick;

        private System.Collections.Generic.List<BrariTec.Api.Airport> _systemAirports;
        public System.Collections.Generic.List<BrariTec.Api.Airport> SystemAirports
        {
            get
            {
                return _systemAirports;
            }
        }
        public System.Collections.Generic.List<BrariTec.Api.Airport> Basecamps { get; set; }
        public System.Collections.Generic.List<BrariTec.Api.Airport> OwnedBasecamps { get; set; }
        public System.Collections.Generic.List<BrariTec.Api.Airport> OtherBasecamps { get; set; }
        public System.Collections.Generic.List<BrariTec.Api.Airport> AllAirports { get; set; }

        /// <summary>
        /// Spatial index of AllAirports: the key is "lat,lon" of the floored coordinates, so each
        /// cell spans one degree in each direction.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BrariTec.Api.Airport>> _grid;

        /// <summary>
        /// Rebuilds the grid from the current AllAirports, so airports added to AllAirports later
        /// are missing from range searches until this runs again. Math.Floor rounds negatives down:
        /// latitude 47.45, longitude -122.31 gives key "47,-123", not "47,-122".
        /// </summary>
        public void BuildGrid()
        {
            _grid = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BrariTec.Api.Airport>>();
            foreach (var airport in AllAirports)
            {
                var key = $"{(int)System.Math.Floor(airport.Latitude)},{(int)System.Math.Floor(airport.Longitude)}";
                System.Collections.Generic.List<BrariTec.Api.Airport> list;
                if (!_grid.TryGetValue(key, out list))
                {
                    list = new System.Collections.Generic.List<BrariTec.Api.Airport>();
                    _grid[key] = list;
                }
                list.Add(airport);
            }
        }

        /// <summary>
        /// Finds open airports of at least the given size, usable by the aircraft type (null allows
        /// all), whose distance lies between the two NM bounds inclusive, sorted by ICAO. The grid
        /// limits the candidates to cells that can hold a match, and the distance check then trims
        /// them exactly.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Airport> GetAirportsInRange(double latitude, double longitude, int minRangeNM, int maxRangeNM, int size = 0, BrariTec.Api.AircraftType aircraftType = null)
        {
            // The grid is built lazily on first use if LoadAirports has not built it yet.
            if (_grid == null)
                BuildGrid();
            System.Collections.Generic.List<BrariTec.Api.Airport> list = new System.Collections.Generic.List<BrariTec.Api.Airport>();
            // One degree of latitude is about 60 NM, so 120 NM gives 2 degrees plus 0.5 of buffer.
            // Longitude degrees shrink toward the poles, so the longitude span is widened using
            // the latitude of the box edge nearest the pole.
            double degRange = (maxRangeNM / 60.0) + 0.5; // NM to degrees, plus buffer
            // Example: latitude 47.45, maxRange 120 gives degRange 2.5 and edgeLat 49.95;
            // cos(49.95°) is about 0.643, so lonRange is about 3.89 degrees.
            double edgeLat = System.Math.Min(System.Math.Abs(latitude) + degRange, 90.0);
            // Near a pole the cosine approaches zero and the quotient explodes, so it is capped at
            // 360 to cover every longitude.
            double lonRange = System.Math.Min(degRange / System.Math.Cos(edgeLat * System.Math.PI / 180.0), 360.0);
            // Continuing the example at longitude -122.31: latitude cells 44 to 49 and longitude
            // cells -127 to -119, i.e. 6 × 9 = 54 cells to check.
            int minLat = (int)System.Math.Floor(latitude - degRange);
            int maxLat = (int)System.Math.Floor(latitude + degRange);
            int minLon = (int)System.Math.Floor(longitude - lonRange);
            int maxLon = (int)System.Math.Floor(longitude + lonRange);
            minLat = System.Math.Max(minLat, -90);
            maxLat = System.Math.Min(maxLat, 90);
            // The cell range is clamped to -180..180 rather than wrapped, so the loops only visit
            // keys in that span.
            minLon = System.Math.Max(minLon, -180);
            maxLon = System.Math.Min(maxLon, 180);

            for (int y = minLat; y <= maxLat; y++)
            {
                for (int x = minLon; x <= maxLon; x++)
                {
                    var cellKey = $"{y},{x}";
                    System.Collections.Generic.List<BrariTec.Api.Airport> cell;
                    // Cells with no airports never get a key, so a failed lookup just means an
                    // empty cell.
                    if (_grid.TryGetValue(cellKey, out cell))
                    {
                        foreach (var airport in cell)
                        {
                            if (!airport.IsClosed && airport.Size >= size && CanUse(airport, aircraftType))
                            {
                                double dist = BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(airport.Latitude, airport.Longitude, latitude, longitude);
                                // The distance is compared directly against the NM bounds, both
                                // inclusive, so airports inside minRangeNM are dropped.
                                if (minRangeNM <= dist && dist <= maxRangeNM)
                                {
                                    list.Add(airport);
                                }
                            }
                        }
                    }
                }
            }
            return System.Linq.Enumerable.ToList<BrariTec.Api.Airport>(System.Linq.Enumerable.OrderBy<BrariTec.Api.Airport, string>((System.Collections.Generic.IEnumerable<BrariTec.Api.Airport>)list, (BrariTec.Api.Airport a) => a.ICAO));
        }

        public void LoadOwnerships()
        {
            // Fetches this company's ownerships from the server and replaces both the list and the
            // dictionary.
            _ownerships = GlobalData.Instance.SoapClient.GetAirportOwnerships(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
            _ownershipsDic = new System.Collections.Generic.Dictionary<Guid, AirportOwnership>();
            foreach (BrariTec.Api.AirportOwnership airportOwnership in _ownerships)
            {
                try
                {
                    // When two ownerships share an airport id, Dictionary.Add throws on the second
                    // and the catch skips it, so the first one in server order is kept in the
                    // dictionary while both stay in the list.
                    _ownershipsDic.Add(airportOwnership.AirportId, airportOwnership);
                }
                catch (Exception)
                {
                }
            }
        }

        public LocalAirportsCache()
        {
            AllAirports = new System.Collections.Generic.List<BrariTec.Api.Airport>();
            _airportsQuick = new System.Collections.Generic.Dictionary<Guid, Airport>();
        }
        /// <summary>
        /// Merges system airports and any basecamps into AllAirports, then rebuilds the id
        /// dictionary and the grid. _systemAirports must already be set by LoadSystemAirports,
        /// since AddRange rejects a null collection.
        /// </summary>
        public void LoadAirports()
        {
            AllAirports.Clear();
            AllAirports.AddRange(_systemAirports);
            if (Basecamps != null)
            {
                AllAirports.AddRange(Basecamps);
            }
            _airportsQuick.Clear();
            foreach (BrariTec.Api.Airport airport in AllAirports)
            {
                // Ids must be unique across system airports and basecamps, because Dictionary.Add
                // throws on a repeated key.
                _airportsQuick.Add(airport.Id, airport);
            }

            BuildGrid(); // Build grid after AllAirports is set
        }

        /// <summary>
        /// Downloads the company's basecamps and splits them into two lists. OwnedBasecamps holds
        /// open basecamps with an ownership by the current company, plus those owned by the current
        /// VA when one is set. OtherBasecamps holds everything not in OwnedBasecamps, including
        /// closed basecamps.
        /// </summary>
        public void LoadBasecamps()
        {
            System.Guid companyId = GlobalData.Instance.CurrentCompany.Id;
            this.Basecamps = GlobalData.Instance.SoapClient.GetBaseCamps(GlobalData.Instance.AccessParams, companyId).Content;
            this.OwnedBasecamps = new System.Collections.Generic.List<BrariTec.Api.Airport>();
            this.OwnedBasecamps.AddRange(from c in this.Basecamps
                                         where !c.IsClosed && (from o in c.AirportOwnerships
                                                               where o.CompanyId == GlobalData.Instance.CurrentCompany.Id
                                                               select o).Any<BrariTec.Api.AirportOwnership>()
                                         select c);
            if (GlobalData.Instance.CurrentVA != null)
            {
                this.OwnedBasecamps.AddRange(from c in this.Basecamps
                                             where !c.IsClosed && (from o in c.AirportOwnerships
                                                                   where o.CompanyId == GlobalData.Instance.CurrentVA.Id
                                                                   select o).Any<BrariTec.Api.AirportOwnership>()
                                             select c);
            }
            this.OtherBasecamps = new System.Collections.Generic.List<BrariTec.Api.Airport>();
            // Contains matches by Equals on the airport objects, so this relies on both lists
            // holding the same instances taken from Basecamps.
            this.OtherBasecamps.AddRange(from c in this.Basecamps
                                         where !this.OwnedBasecamps.Contains(c)
                                         select c);
        }

        public bool IsFirstTimeLoadAirports()
        {
            // True when no encrypted airport cache file exists yet on disk.
            return !File.Exists(FilesBusiness.AirportsCacheFile());
        }

        /// <summary>
        /// Removes files from the master directory whose names contain either prefix; a file that
        /// fails to delete is skipped silently so startup continues.
        /// </summary>
        private void DeleteOldCacheIfNeeded()
        {
            List<string> filesToRemove = System.IO.Directory.EnumerateFiles(FilesBusiness.MasterDirectory).Where(f => Path.GetFileName(f).Contains("alocal_") || Path.GetFileName(f).Contains("pois_")).ToList();
            foreach (string filename in filesToRemove)
            {
                try
                {
                    File.Delete(filename);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A missing cache file forces an update without asking the server; otherwise the stored
        /// version is compared with the server's, and any difference triggers a download.
        /// </summary>
        public bool NeedsUpdate()
        {
            bool result = false;
            if (File.Exists(FilesBusiness.AirportsCacheFile()))
            {
                int serverVersion = GlobalData.Instance.SoapClient.GetAirportsVersion();
                result = !(LocalConf.Current.AirportsVersion2 == serverVersion);
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fills _systemAirports and returns a count message for the UI. It downloads when
        /// NeedsUpdate says so, otherwise it reads the encrypted cache only if the list is not
        /// loaded yet, so repeat calls with a current cache do no file work.
        /// </summary>
        public string LoadSystemAirports(bool isRetry = false)
        {
            DeleteOldCacheIfNeeded();

            string airportsCacheFilename = FilesBusiness.AirportsCacheFile();

            if (this.NeedsUpdate())
            {
                // The version is fetched again here, and NeedsUpdate also asks when the cache file
                // exists, so that path queries the server twice.
                int serverVersion = GlobalData.Instance.SoapClient.GetAirportsVersion();
                string airportsJson = ZipHelper.Unzip(GlobalData.Instance.SoapClient.GetAirports());
                this._systemAirports = JsonConvert.DeserializeObject<List<Airport>>(airportsJson);
                string encryptedJson = Cryptography.Encrypt(airportsJson, "<CACHE_ENCRYPTION_KEY>");
                // The cache file is written before the version is saved, so if saving stops in
                // between, the stored version still differs and the next start downloads again.
                System.IO.File.WriteAllText(airportsCacheFilename, encryptedJson);
                LocalConf.Current.AirportsVersion2 = serverVersion;
                LocalConf.Current.Save(true);
            }
            else if (this._systemAirports == null)
            {
                // A missing cache file is not possible here under normal flow, because NeedsUpdate
                // returns true when the file is absent.
                string encryptedJson = System.IO.File.ReadAllText(airportsCacheFilename);
                try
                {
                    string airportsJson = Cryptography.Decrypt(encryptedJson, "<CACHE_ENCRYPTION_KEY>");
                    this._systemAirports = JsonConvert.DeserializeObject<List<BrariTec.Api.Airport>>(airportsJson, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Include,
                    });
                }
                catch (Exception)
                {
                    // On the first failure the cache is discarded and the method calls itself once
                    // with isRetry true. The file is gone, so NeedsUpdate returns true and the
                    // retry downloads fresh data. A second failure is rethrown to the caller.
                    if (isRetry)
                    {
                        throw;
                    }
                    else
                    {
                        // Setting the stored version to -1 makes it differ from the server
                        // version, marking the cache stale even if the delete below fails.
                        LocalConf.Current.AirportsVersion2 = -1;
                        LocalConf.Current.Save(false);
                        System.IO.File.Delete(airportsCacheFilename);
                        this.LoadSystemAirports(true);
                    }
                }
            }
            // Only open airports are counted, though closed ones stay in the list.
            var count = this._systemAirports.Where(a => !a.IsClosed).Count();
            return string.Format("{0} airports in database.", count);
        }

        /// <summary>
        /// Gives each airport that holds one of the company's FBOs a single-entry FBO list. Any
        /// FBOs already attached to that airport are cleared first, so the last FBO returned for an
        /// airport wins.
        /// </summary>
        public void AttachMyFBOS()
        {
            System.Collections.Generic.List<BrariTec.Api.FBO> fbos = GlobalData.Instance.SoapClient.GetMyFBOs(GlobalData.Instance.CurrentCompany.Id);
            foreach (BrariTec.Api.FBO fbo in fbos)
            {
                BrariTec.Api.Airport airport = this.GetAirport(new System.Guid?(fbo.AirportId));

                if (airport.FBOs == null)
                {
                    airport.FBOs = new System.Collections.Generic.List<BrariTec.Api.FBO>();
                }
                airport.FBOs.Clear();
                airport.FBOs.Add(fbo);
            }
        }

        /// <summary>
        /// Returns the boost of the given kind with the highest Level across the airports, or null
        /// if none has one. The strict greater-than keeps the earlier airport on a tie; for
        /// example, levels 2, 3, 3 pick the first level-3 boost.
        /// </summary>
        public BrariTec.Api.AirportBoost GetBestBoost(System.Collections.Generic.List<System.Guid> airportIds, BrariTec.Api.AirportBoostShortId shortId)
        {
            BrariTec.Api.AirportBoost bestBoost = null;
            foreach (System.Guid airportId in airportIds)
            {
                BrariTec.Api.AirportBoost boost = this.GetBoost(airportId, shortId);
                if (boost != null && (bestBoost == null || boost.Level > bestBoost.Level))
                {
                    bestBoost = boost;
                }
            }
            return bestBoost;
        }

        public BrariTec.Api.AirportBoost GetBestBoost(System.Collections.Generic.List<System.Guid?> airportIds, BrariTec.Api.AirportBoostShortId shortId)
        {
            // Null ids are dropped before delegating, so a list of only nulls yields null.
            System.Collections.Generic.List<System.Guid> airportIdsCleaned = (from a in airportIds
                                                                              where a != null
                                                                              select a.Value).ToList<System.Guid>();
            return this.GetBestBoost(airportIdsCleaned, shortId);
        }

        /// <summary>
        /// Looks up the airport's ownership and returns its first boost whose type short id
        /// matches; null when there is no ownership, no boost list or no match.
        /// </summary>
        public BrariTec.Api.AirportBoost GetBoost(System.Guid airportId, BrariTec.Api.AirportBoostShortId shortId)
        {
            BrariTec.Api.AirportOwnership ownership = this.GetOwnershipByAirportId(airportId);
            if (ownership == null || ownership.Boosts == null)
            {
                return null;
            }
            else
            {
                return ownership.Boosts.FirstOrDefault((BrariTec.Api.AirportBoost b) => b.BoostType.ShortId == shortId);
            }
        }

        /// <summary>
        /// Returns the ownership's boosts sorted by their type's Order, or null rather than an
        /// empty list when there is no ownership or boost list.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.AirportBoost> GetBoosts(System.Guid airportId)
        {
            BrariTec.Api.AirportOwnership ownership = this.GetOwnershipByAirportId(airportId);
            if (ownership == null || ownership.Boosts == null)
            {
                return null;
            }
            return (from b in ownership.Boosts
                    orderby b.BoostType.Order
                    select b).ToList<BrariTec.Api.AirportBoost>();
        }

        public BrariTec.Api.AirportOwnership GetOwnershipById(System.Guid ownershipId)
        {
            // Linear scan of the ownership list; throws if LoadOwnerships has not run, since
            // _ownerships is still null.
            return this._ownerships.FirstOrDefault((BrariTec.Api.AirportOwnership o) => o.Id == ownershipId);
        }

        public BrariTec.Api.AirportOwnership GetOwnershipByAirportId(System.Guid airportId)
        {
            BrariTec.Api.AirportOwnership result;
            // The null check lets this return null safely before LoadOwnerships has filled the
            // dictionary.
            if (this._ownershipsDic != null && this._ownershipsDic.ContainsKey(airportId))
            {
                result = this._ownershipsDic[airportId];
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Linear scan of AllAirports by id; null for a null id or no match.
        /// </summary>
        public BrariTec.Api.Airport GetAirport(Guid? airportID)
        {
            if (airportID != null)
            {
                BrariTec.Api.Airport airport = AllAirports.FirstOrDefault(a => a.Id == airportID.Value);
                return airport;
            }
            return null;
        }
        public BrariTec.Api.Airport GetAirportQuick(System.Guid airportId)
        {

            // The fallback scans the same AllAirports the dictionary was built from, so it only
            // finds something when AllAirports has changed since the last LoadAirports.
            if (_airportsQuick.ContainsKey(airportId))
            {
                return _airportsQuick[airportId];
            }
            else
            {
                return GetAirport(airportId);
            }
        }


        /// <summary>
        /// Get airport by ICAO
        /// </summary>
        public BrariTec.Api.Airport GetAirport(string icao)
        {
            // Case-insensitive match made by lower-casing both sides; the first match in
            // AllAirports order is returned.
            BrariTec.Api.Airport airport = this.AllAirports.FirstOrDefault((BrariTec.Api.Airport a) => a.ICAO.ToLower() == icao.ToLower());
            return airport;
        }



        /// <summary>
        /// Depends on AttachMyFBOS having set the FBO lists; airports with a null list are skipped.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Airport> AirportsWithMyFBOs()
        {
            return (from a in this.AllAirports
                    where a.FBOs != null && (from f in a.FBOs
                                             where f.CompanyId == GlobalData.Instance.CurrentCompany.Id
                                             select f).Any<BrariTec.Api.FBO>()
                    select a).ToList<BrariTec.Api.Airport>();
        }

        /// <summary>
        /// Returns open airports inside the rectangle. Corners are normalised with Min and Max, so
        /// North/South and East/West order does not matter. Non-heliports must meet minSize.
        /// Heliports are added only when requested and minSize is 1 or less, and then ignore size;
        /// with minSize 2 no heliports are returned even if includeHeliports is true.
        /// </summary>
        private System.Collections.Generic.List<BrariTec.Api.Airport> FilterAirportsInBounds(System.Collections.Generic.List<BrariTec.Api.Airport> airports, LocationRect bounds, int minSize, bool includeHeliports)
        {
            double minLat = Math.Min(bounds.South, bounds.North);
            double maxLat = Math.Max(bounds.South, bounds.North);
            double minLng = Math.Min(bounds.East, bounds.West);
            double maxLng = Math.Max(bounds.East, bounds.West);
            List<Airport> list = (from a in airports where !Helper.AirportIsHeliport(a) && !a.IsClosed where minLat <= a.Latitude && a.Latitude <= maxLat && minLng <= a.Longitude && a.Longitude <= maxLng where a.Size >= minSize select a).ToList();
            if (includeHeliports && minSize <= 1)
            {
                List<Airport> heliports = (from a in airports where Helper.AirportIsHeliport(a) && !a.IsClosed where minLat <= a.Latitude && a.Latitude <= maxLat && minLng <= a.Longitude && a.Longitude <= maxLng select a).ToList();
                list.AddRange(heliports);
            }
            return list;
        }

        public System.Collections.Generic.List<BrariTec.Api.Airport> GetOwnedBasecampsInBounds(LocationRect bounds)
        {
            // Basecamps are filtered with no size limit, and heliports are always left out.
            return this.FilterAirportsInBounds(this.OwnedBasecamps, bounds, 0, false);
        }

        public System.Collections.Generic.List<BrariTec.Api.Airport> GetOtherBasecampsInBounds(LocationRect bounds)
        {
            return this.FilterAirportsInBounds(this.OtherBasecamps, bounds, 0, false);
        }

        public System.Collections.Generic.List<BrariTec.Api.Airport> GetSystemAirportsInBounds(LocationRect bounds, int minSize, bool includeHeliports)
        {
            return this.FilterAirportsInBounds(this._systemAirports, bounds, minSize, includeHeliports);
        }

        /// <summary>
        /// Brute-force variant of GetAirportsInRange: it checks every open airport of sufficient
        /// size without the grid or an aircraft-type check, and returns the same ICAO ordering.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Airport> GetAirportsInRangeOld(double latitude, double longitude, int minRangeNM, int maxRangeNM, int size)
        {
            // Brute force.
            // Operates on already loaded AllAirports collection
            List<BrariTec.Api.Airport> airports = new System.Collections.Generic.List<BrariTec.Api.Airport>();
            List<Airport> localAirports = AllAirports.Where(a => a.Size >= size && !a.IsClosed).ToList();
            foreach (Airport airport in localAirports)
            {
                double tempDist = BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(airport.Latitude, airport.Longitude, latitude, longitude);
                if (minRangeNM <= tempDist && tempDist <= maxRangeNM)
                {
                        airports.Add(airport);
                }
            }
            return airports.OrderBy(a => a.ICAO).ToList();
        }

        /// <summary>
        /// Shared instance; the constructor only creates empty collections, so the Load methods
        /// must run before lookups return data.
        /// </summary>
        public static readonly LocalAirportsCache Instance = new LocalAirportsCache();

        /// <summary>
        /// A null aircraft type allows every airport. Otherwise the aircraft's runway and class
        /// needs are checked against the airport's runways; the class name may be null when the
        /// type has no class.
        /// </summary>
        public static bool CanUse(BrariTec.Api.Airport airport, BrariTec.Api.AircraftType aircraftType)
        {
            if ((object)aircraftType == (object)null) return true;
            string className = aircraftType.AircraftClass?.ShortName;
            return SharedAirportAccessBusiness.CanUseAirport(
                aircraftType.MinRunwayLength,
                aircraftType.AcceptsUnpavedRunways,
                SharedAirportAccessBusiness.IsHelicopterClass(className),
                SharedAirportAccessBusiness.IsSeaplaneClass(className),
                airport.LongestRunwayLength,
                airport.LongestHardRunwayLength,
                airport.HasWaterRunway);
        }

        /// <summary>
        /// Picks the nearest airport farther than 50 NM from the base that passes the size,
        /// hard-runway and simulator-availability filters and has a different ICAO. Example:
        /// qualifying airports at 30, 65 and 80 NM give the 65 NM one, because 30 is not over the
        /// minimum. Returns null when nothing qualifies.
        /// </summary>
        private BrariTec.Api.Airport GetAlternateAirport(BrariTec.Api.Airport baseAirport, int minSize, BrariTec.Api.AircraftType aircraftType)
        {
            int minDistance = 50;
            // Sizes below 3 are raised to 3, so alternates are never smaller than size 3 whatever
            // the caller asks.
            if (minSize < 3)
            {
                minSize = 3;
            }
            // Without an aircraft type the runway length check is 0, which every airport passes.
            int minRunwayLength = (aircraftType == null) ? 0 : aircraftType.MinRunwayLength;
            List<BrariTec.Api.Airport> airports = (from a in this.AllAirports
                                                where a.Size >= minSize && a.LongestHardRunwayLength >= minRunwayLength && a.IsValid && a.IsSameICAO == null && !a.IsMilitary && a.IsInSimbrief && !a.IsClosed && a.ICAO != baseAirport.ICAO && !a.HasNoRunways && !a.HasWaterRunway && !a.IsNotInVanillaFS2020 && !a.IsNotInVanillaFSX && !a.IsNotInVanillaP3D && !a.IsNotInVanillaXPLANE
                                                select a).ToList<BrariTec.Api.Airport>();
            double bestDistance = double.MaxValue;
            BrariTec.Api.Airport result = null;
            foreach (BrariTec.Api.Airport airport in airports)
            {
                double distance = SharedFormulae.ComputeDistance(baseAirport.Latitude, baseAirport.Longitude, airport.Latitude, airport.Longitude);
                if (distance > minDistance && (result == null || distance < bestDistance))
                {
                    result = airport;
                    bestDistance = distance;
                }
            }
            return result;
        }

        public BrariTec.Api.Airport GetAlternateAirport(BrariTec.Api.Airport baseAirport, BrariTec.Api.Aircraft aircraft)
        {
            // A favourite alternate stored in local settings for this base comes first. With an
            // aircraft type it is used only if it is found and usable; without one it is returned
            // as looked up.
            if (baseAirport != null && LocalConf.Current.FavoriteAlternateAirports != null && LocalConf.Current.FavoriteAlternateAirports.ContainsKey(baseAirport.Id))
            {
                Guid key = LocalConf.Current.FavoriteAlternateAirports[baseAirport.Id];
                BrariTec.Api.Airport airport = this.GetAirport(new System.Guid?(key));
                if (aircraft != null && aircraft.AircraftType != null)
                {
                    if (airport != null && CanUse(airport, aircraft.AircraftType))
                    {
                        return airport;
                    }
                }
                else
                {
                    return airport;
                }
            }
            if (aircraft != null && aircraft.AircraftType != null)
            {
                // With an aircraft type the search starts at size 3; without one it uses the base
                // airport's own size, raised to at least 3 by the private overload.
                return this.GetAlternateAirport(baseAirport, 3, aircraft.AircraftType);
            }
            return this.GetAlternateAirport(baseAirport, baseAirport.Size, null);
        }

        /// <summary>
        /// Returns the closest airport after the optional filters, or null if none remain. Each
        /// filter is materialised with ToList before the next one runs. On equal distance the
        /// earlier airport in AllAirports order is kept.
        /// </summary>
        public BrariTec.Api.Airport NearestAirport(double latitude, double longitude, bool excludeClosed = false, double minSize = 0.0, Guid? excludedAirportId = null, bool excludeHeliports = false)
        {
            double bestDistance = double.MaxValue;
            BrariTec.Api.Airport result = null;
            IEnumerable<BrariTec.Api.Airport> enumerable = this.AllAirports;
            if (minSize > 0.0)
            {
                enumerable = enumerable.Where((BrariTec.Api.Airport a) => a.Size >= minSize).ToList<BrariTec.Api.Airport>();
            }
            if (excludeClosed)
            {
                enumerable = enumerable.Where((BrariTec.Api.Airport a) => !a.IsClosed).ToList<BrariTec.Api.Airport>();
            }
            if (excludedAirportId != null)
            {
                enumerable = enumerable.Where((BrariTec.Api.Airport a) => a.Id != excludedAirportId.Value).ToList<BrariTec.Api.Airport>();
            }
            if (excludeHeliports)
            {
                // Keeps airports that have runways or lack a helipad, so only runway-less airports
                // with a helipad are dropped.
                enumerable = enumerable.Where((BrariTec.Api.Airport a) => !a.HasNoRunways || !a.HasHelipad).ToList<BrariTec.Api.Airport>();
            }
            foreach (BrariTec.Api.Airport airport in enumerable)
            {
                double distance = SharedFormulae.ComputeDistance(latitude, longitude, airport.Latitude, airport.Longitude);
                if (result == null || distance < bestDistance)
                {
                    result = airport;
                    bestDistance = distance;
                }
            }
            return result;
        }
        /// <summary>
        /// Replaces any ownership for the airport in both the list and the dictionary, keeping the
        /// two aligned. LoadOwnerships must have run, since both collections start as null.
        /// </summary>
        public void UpdateOwnership(System.Guid airportId, BrariTec.Api.AirportOwnership ownership)
        {
            if (this._ownershipsDic.ContainsKey(airportId))
            {
                BrariTec.Api.AirportOwnership item = this._ownershipsDic[airportId];
                this._ownershipsDic.Remove(airportId);
                this._ownerships.Remove(item);
            }
            this._ownerships.Add(ownership);
            this._ownershipsDic.Add(airportId, ownership);
        }

        /// <summary>
        /// Swaps in the boost that has the same BoostTypeId, or adds it if there is none; does
        /// nothing when the airport has no ownership.
        /// </summary>
        public void UpdateBoost(System.Guid airportId, BrariTec.Api.AirportBoost boost)
        {
            BrariTec.Api.AirportOwnership ownershipByAirportId = this.GetOwnershipByAirportId(airportId);
            if (ownershipByAirportId == null) return;
            BrariTec.Api.AirportBoost item = ownershipByAirportId.Boosts.FirstOrDefault((BrariTec.Api.AirportBoost b) => b.BoostTypeId == boost.BoostTypeId);
            if (item != null)
            {
                ownershipByAirportId.Boosts.Remove(item);
            }
            ownershipByAirportId.Boosts.Add(boost);
        }

        /// <summary>
        /// Replaces the airport only in the lists that already hold its id, so it never adds a new
        /// airport. The replacement goes to the end of each list. LoadAirports then rebuilds
        /// AllAirports, the id dictionary and the grid from those lists.
        /// </summary>
        public void UpdateAirport(BrariTec.Api.Airport airport)
        {
            if (this.Basecamps.RemoveAll((BrariTec.Api.Airport a) => a.Id == airport.Id) > 0)
            {
                this.Basecamps.Add(airport);
            }
            if (this.OwnedBasecamps.RemoveAll((BrariTec.Api.Airport a) => a.Id == airport.Id) > 0)
            {
                this.OwnedBasecamps.Add(airport);
            }
            if (this.OtherBasecamps.RemoveAll((BrariTec.Api.Airport a) => a.Id == airport.Id) > 0)
            {
                this.OtherBasecamps.Add(airport);
            }
            if (this._systemAirports.RemoveAll((BrariTec.Api.Airport a) => a.Id == airport.Id) > 0)
            {
                this._systemAirports.Add(airport);
            }
            this.LoadAirports();
        }
    }
}
