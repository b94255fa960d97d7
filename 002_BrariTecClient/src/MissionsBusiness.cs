using BrariTec.Api;
using BrariTec.SharedBusiness;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BrariTec.Client
{
    /// <summary>
    /// Cargo and charter type catalogs and the jobs of the logistic centre: server jobs at an
    /// airport, filtered by the request, and the glider and offshore jobs.
    /// </summary>
    public static class MissionsBusiness
    {
        /// <summary>
        /// Distance bands in NM offered by the job search; the last one covers any distance.
        /// </summary>
        public static int[] RANGES = new int[] { 50, 100, 200, 400, 800, 1500, 3000, 25000 };

        public static List<CargoType> AllCargoTypes { get; private set; }
        public static List<CharterType> AllCharterTypes { get; private set; }
        private static int _typesVersion = -1;
        private static List<MissionType> _missionTypes;

        /// <summary>
        /// Identifies a job by its content (type, airports, payloads and pay), so the same job
        /// built twice gets the same hash.
        /// </summary>
        public static Func<Mission, string> ComputeMissionHash = mission =>
        {
            var sb = new StringBuilder();
            sb.Append(mission.MissionTypeId).Append('|').Append(mission.BaseAirportId).Append('|').Append(mission.MainAirportId).Append('|').Append(mission.Pay);
            foreach (var c in mission.Cargos ?? new List<Cargo>())
            {
                sb.Append("|C").Append(c.CargoTypeId).Append(',').Append(c.DepartureAirportId).Append(',').Append(c.DestinationAirportId).Append(',').Append(c.Weight);
            }
            foreach (var c in mission.Charters ?? new List<Charter>())
            {
                sb.Append("|P").Append(c.CharterTypeId).Append(',').Append(c.DepartureAirportId).Append(',').Append(c.DestinationAirportId).Append(',').Append(c.PassengersNumber);
            }
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())));
            }
        };

        public class GliderMissionParameters
        {
            public Aircraft Aircraft { get; set; }
            public Airport Airport { get; set; }
            public int DepartureMaxAltitudeInFt { get; set; }
            public int MinFlightTimeInMinutes { get; set; }
            public int PAXCount { get; set; }
        }

        /// <summary>
        /// Downloads both catalogs when the server's version differs from the loaded one.
        /// </summary>
        public static void LoadCargoAndCharterTypes()
        {
            var soap = GlobalData.Instance.SoapClient;
            int version = soap.GetCargoCharterTypesVersion().Content;
            if (version == _typesVersion && AllCargoTypes != null && AllCharterTypes != null)
            {
                return;
            }

            AllCargoTypes = JsonConvert.DeserializeObject<List<CargoType>>(ZipHelper.Unzip(soap.GetCargoTypesZip().Content));
            AllCharterTypes = JsonConvert.DeserializeObject<List<CharterType>>(ZipHelper.Unzip(soap.GetCharterTypesZip().Content));
            _typesVersion = version;
        }

        /// <summary>
        /// Run when a job page opens or refreshes: the catalogs and the mission types are loaded
        /// if missing.
        /// </summary>
        public static void Init()
        {
            if (AllCargoTypes == null || AllCharterTypes == null)
            {
                LoadCargoAndCharterTypes();
            }
            _missionTypes = null;
            InitInstant();
        }

        /// <summary>
        /// Run before each search: only what a search needs and is not loaded yet.
        /// </summary>
        public static void InitInstant()
        {
            if (_missionTypes == null)
            {
                var result = GlobalData.Instance.SoapClient.GetMissionTypes(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                if (result.IsOk)
                {
                    _missionTypes = result.Content;
                }
            }
        }

        /// <summary>
        /// The jobs at the request's airport (with the secondary ones when searching around it),
        /// kept when their distance is in the requested band, they leave from or go to the
        /// airport as asked, and they match the filters.
        /// </summary>
        public static List<Mission> GetMissions(MissionRequestParameters request, MissionFilterParameters filters, bool searchAround)
        {
            var soap = GlobalData.Instance.SoapClient;
            var access = GlobalData.Instance.AccessParams;
            Guid companyId = GlobalData.Instance.CurrentCompany.Id;

            var result = soap.GetServerMissionsAtAirport(access, companyId, request.AirportId);
            if (!result.IsOk)
            {
                throw new Exception(result.Message);
            }
            var missions = result.Content ?? new List<Mission>();
            if (searchAround)
            {
                missions.AddRange(soap.GetSecondaryMissionsAtAirport(access, companyId, request.AirportId) ?? new List<Mission>());
            }

            return missions.Where(m => m.TotalDistance >= request.DistanceMinNM && m.TotalDistance <= request.DistanceMaxNM
                                       && MatchesDirection(m, request)
                                       && (filters == null || MatchesFilters(m, filters))).ToList();
        }

        private static bool MatchesDirection(Mission m, MissionRequestParameters request)
        {
            var departures = m.Cargos.Select(c => c.DepartureAirportId).Concat(m.Charters.Select(c => c.DepartureAirportId));
            var destinations = m.Cargos.Select(c => c.DestinationAirportId).Concat(m.Charters.Select(c => c.DestinationAirportId));
            switch (request.Direction)
            {
                case MissionDirection.From:
                    return departures.Contains(request.AirportId);
                case MissionDirection.To:
                    return destinations.Contains(request.AirportId);
                default:
                    return true;
            }
        }

        /// <summary>
        /// The airport filters apply to the departure and destination airports of the job's legs:
        /// an "exclude" flag drops the job when one of them has the trait, an "only" flag when one
        /// of them lacks it.
        /// </summary>
        public static bool MatchesFilters(Mission m, MissionFilterParameters f)
        {
            int pax = m.Charters.Sum(c => c.PassengersNumber);
            double weight = m.Cargos.Sum(c => c.Weight);
            var airportIds = m.Cargos.SelectMany(c => new[] { c.DepartureAirportId, c.DestinationAirportId })
                .Concat(m.Charters.SelectMany(c => new[] { c.DepartureAirportId, c.DestinationAirportId }));
            var airports = m.Cargos.SelectMany(c => new[] { c.DepartureAirport, c.DestinationAirport })
                .Concat(m.Charters.SelectMany(c => new[] { c.DepartureAirport, c.DestinationAirport }))
                .Where(a => a != null).ToList();

            if (f.SpecificAirportId != null && !airportIds.Contains(f.SpecificAirportId))
                return false;
            if (m.MainAirport != null && m.MainAirport.Size < f.AirportMinSize)
                return false;
            if (pax > 0 && (pax < f.PAXMin || (f.PAXMax > 0 && pax > f.PAXMax)))
                return false;
            if (weight > 0 && (weight < f.CargoMinWeightLbs || (f.CargoMaxWeightLbs > 0 && weight > f.CargoMaxWeightLbs)))
                return false;
            if (f.ExcludeHumanOnlyJobs && (m.Cargos.Any(c => c.HumanOnly) || m.Charters.Any(c => c.HumanOnly)))
                return false;
            if (f.ExcludeTimeConstrainedJobs && m.ExpirationDate != null)
                return false;
            if (f.ExcludeMilitary && airports.Any(a => a.IsMilitary))
                return false;
            if (f.ExcludeNoLights && airports.Any(a => !a.HasLights))
                return false;
            if (f.OnlyIncludeHeliports && !airports.All(a => a.HasNoRunways && a.HasHelipad))
                return false;
            if (f.ExcludeHeliports && airports.Any(a => a.HasNoRunways && a.HasHelipad))
                return false;
            if (f.OnlyUseFavoriteAirports && !airports.All(a => LocalConf.Current.FavAirports?.Any(fav => fav.AirportId == a.Id) == true))
                return false;
            // As the search's own check on its airport: both P3D connectors share one flag.
            if (f.OnlyUseVanillaAirports && airports.Any(a => (f.SelectedSim == SimConnectorEnum.FS2020 && a.IsNotInVanillaFS2020)
                    || (f.SelectedSim == SimConnectorEnum.FSX && a.IsNotInVanillaFSX) || (f.SelectedSim == SimConnectorEnum.XPlane && a.IsNotInVanillaXPLANE)
                    || ((f.SelectedSim == SimConnectorEnum.P3Dx32 || f.SelectedSim == SimConnectorEnum.P3Dx64) && a.IsNotInVanillaP3D)))
                return false;
            if (f.AircraftType != null && !airports.All(a => LocalAirportsCache.CanUse(a, f.AircraftType)))
                return false;
            return true;
        }

        /// <summary>
        /// A free flight from the glider's airport, back to it, with the requested passengers.
        /// </summary>
        public static Mission GenerateGliderFreeFlightMission(GliderMissionParameters p)
        {
            var mission = new Mission()
            {
                Id = Guid.NewGuid(),
                CreationDate = DateTime.UtcNow,
                Category = MissionCategory.Grind,
                MissionType = _missionTypes?.FirstOrDefault(t => t.ShortName == "GLIDER_FREE_FLIGHT"),
                BaseAirport = p.Airport,
                BaseAirportId = p.Airport.Id,
                MainAirport = p.Airport,
                MainAirportId = p.Airport.Id,
                FreelanceAircraftId = p.Aircraft.Id,
                GliderMissionInfo = new GliderMissionInfo()
                {
                    Id = Guid.NewGuid(),
                    MaxDepartureAltitude = p.DepartureMaxAltitudeInFt,
                    MinFlightTimeMinutes = p.MinFlightTimeInMinutes
                },
                Cargos = new List<Cargo>(),
                Charters = new List<Charter>()
            };
            mission.MissionTypeId = mission.MissionType?.Id ?? Guid.Empty;
            mission.GliderMissionInfoId = mission.GliderMissionInfo.Id;

            if (p.PAXCount > 0)
            {
                CharterType charterType = AllCharterTypes?.FirstOrDefault();
                mission.Charters.Add(new Charter()
                {
                    Id = Guid.NewGuid(),
                    CharterType = charterType,
                    CharterTypeId = charterType?.Id ?? Guid.Empty,
                    PassengersNumber = p.PAXCount,
                    DepartureAirportId = p.Airport.Id,
                    DestinationAirportId = p.Airport.Id,
                    CurrentAirportId = p.Airport.Id,
                    MissionId = mission.Id
                });
            }
            mission.Hash = ComputeMissionHash(mission);
            return mission;
        }

        /// <summary>
        /// The sightseeing jobs at the glider's airport that fit its passengers.
        /// </summary>
        public static List<Mission> GenerateGliderSightSeeingMissions(GliderMissionParameters p)
        {
            var result = GlobalData.Instance.SoapClient.GetServerMissionsAtAirport(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, p.Airport.Id);
            if (!result.IsOk)
            {
                throw new Exception(result.Message);
            }
            return (result.Content ?? new List<Mission>())
                .Where(m => m.MissionType != null && m.MissionType.ShortName == "SIGHT_SEEING"
                            && m.Charters.Sum(c => c.PassengersNumber) <= p.PAXCount)
                .ToList();
        }

        /// <summary>
        /// The offshore jobs at the airports of the offshore platforms. Reading the platforms fails
        /// like any missing file when their data is absent.
        /// </summary>
        public static List<Mission> GenerateTelrebexOffshoreMissions()
        {
            TelrebexOffshoreIndustriesBusiness.Init();

            var soap = GlobalData.Instance.SoapClient;
            var missions = new List<Mission>();
            foreach (var airportId in TelrebexOffshoreIndustriesBusiness.Platforms
                         .Select(pl => LocalAirportsCache.Instance.GetAirport(pl.ICAO))
                         .Where(a => a != null).Select(a => a.Id).Distinct())
            {
                var result = soap.GetServerMissionsAtAirport(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, airportId);
                if (result.IsOk && result.Content != null)
                {
                    missions.AddRange(result.Content.Where(m => m.MissionType != null && m.MissionType.ShortName.StartsWith("TELREBEX")));
                }
            }
            return missions;
        }

        /// <summary>
        /// The best logistic centre boost over the job's airports, or null.
        /// </summary>
        public static AirportBoost GetBestLogisticCenterBoost(Mission mission)
        {
            var ids = new List<Guid>() { mission.BaseAirportId, mission.MainAirportId };
            ids.AddRange(mission.Cargos.Select(c => c.DestinationAirportId).Concat(mission.Charters.Select(c => c.DestinationAirportId))
                .Where(id => id.HasValue).Select(id => id.Value));
            return LocalAirportsCache.Instance.GetBestBoost(ids.Distinct().ToList(), AirportBoostShortId.LogisticCenter);
        }
    }
}
