using System;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Freelance leg/rescue pay and per-leg XP formulas.
    /// </summary>
    public static class SharedFreelancePayBusiness
    {
        /// <summary>Per-leg time overhead, in flight hours.</summary>
        public const double LEG_OVERHEAD_HOURS = 0.65;

        public const double BASE_FEE = 1000d;

        /// <summary>Pay bonus factor for transporting a fragile package.</summary>
        public const double FRAGILE_PAY_FACTOR = 0.25d;

        /// <summary>Fixed credits added when the aircraft is a fighter.</summary>
        public const double FIGHTER_PAY_BONUS = 500d;

        //#################
        // FREELANCE MEDEVAC

        /// <summary>Pay multiplier for MediEvac contracts over the standard pay.</summary>
        public const double MEDEVAC_PAY_FACTOR = 1.5d;

        /// <summary>Penalty as a fraction of the MediEvac pay.</summary>
        public const double MEDEVAC_PENALTY_RATIO = 0.2d;

        //#################
        // FREELANCE RESCUE

        /// <summary>Base credits of a rescue assignment.</summary>
        public const double RESCUE_BASE_PAY = 1000d;

        /// <summary>Credits per NM of total mission distance in a rescue incident.</summary>
        public const double RESCUE_DIST_RATE = 18d;

        /// <summary>Credits per NM of mission distance in a search mission.</summary>
        public const double RESCUE_DIST_RATE_SEARCH = 8d;

        /// <summary>Credits per extra passenger beyond the first.</summary>
        public const double RESCUE_PAX_BONUS = 250d;

        /// <summary>Flat bonus for a search mission.</summary>
        public const double RESCUE_SEARCH_FLAT = 1500d;

        public const double RESCUE_SEARCH_NM = 500d;

        /// <summary>Difficulty factor per nm of incident zone below the maximum radius.</summary>
        public const double RESCUE_LZ_FACTOR = 0.067;

        /// <summary>Incident zone radius bounds, nm.</summary>
        public const double RESCUE_INCIDENT_RADIUS_MIN = 0.5;
        public const double RESCUE_INCIDENT_RADIUS_MAX = 2.0;

        /// <summary>Search zone radius upper bound, nm.</summary>
        public const double RESCUE_SEARCH_RADIUS_MAX = 10.0;

        /// <summary>Max people to rescue.</summary>
        public const int RESCUE_PAX_MAX = 6;

        /// <summary>
        /// Estimates the pay of a freelance leg.
        /// </summary>
        /// <param name="designSpeedVC">Design cruise speed, knots. 0 knots gives no flight time.</param>
        /// <param name="companyReputation">0..1.</param>
        /// <param name="isFreelanceManagementMode">1.3x multiplier when the company runs Freelance Management Mode.</param>
        /// <param name="freelanceBoostLevel">Boost level, or null when no boost.</param>
        /// <param name="hasFragileCargo">True when any fragile package is aboard; adds FRAGILE_PAY_FACTOR.</param>
        public static FreelancePay ComputePay(
            double totalDistance, int legsCount, double designSpeedVC, bool isFighter,
            double companyReputation, bool isFreelanceManagementMode,
            int? freelanceBoostLevel, bool hasFragileCargo)
        {
            // The 1.2 margin covers sim vehicle pilot mistakes.
            double flightHours = designSpeedVC > 0d ? totalDistance / designSpeedVC * 1.2d : 0d;
            // Planned time is never under 1 hour, and at least one leg of overhead is counted even
            // when legsCount is 0 or negative. Example: 300 NM at 200 kt gives 1.8 h, plus 2 legs
            // x 0.65 = 3.1 h.
            double plannedFlightHours = Math.Max(1d, flightHours + LEG_OVERHEAD_HOURS * Math.Max(1, legsCount));

            // Reputation is capped at 1 but not floored, so the hourly average ranges from 700
            // (reputation 0) to 1200 (reputation 1) and drops below 700 if reputation is negative.
            double average = 700d + 500d * Math.Min(1d, companyReputation);
            if (isFreelanceManagementMode)
            {
                average *= 1.3d;
            }

            double value = plannedFlightHours * average;

            // The boost and fragile factors are added together, not multiplied, before being
            // applied once to the value.
            double bonus = 1d;
            if (freelanceBoostLevel.HasValue)
            {
                bonus += SharedAirportBoostsBusiness.GetFreelanceRoutesCreditsBoostValue(freelanceBoostLevel.Value);
            }
            if (hasFragileCargo)
            {
                bonus += FRAGILE_PAY_FACTOR;
            }
            if (isFighter)
            {
                // The fighter bonus is added before the multiplier, so it is also raised by the
                // boost and fragile factors.
                value += FIGHTER_PAY_BONUS;
            }
            value *= bonus;

            // The 1000 base is added after the multipliers, so it is never boosted.
            double total = 1000d + value;
            // Rounding step grows with the amount: 10 below 1000, 100 up to 100000, 1000 above.
            // The total is already at least 1000 here, so the 10 step is never used.
            int step = total >= 100000d ? 1000 : total >= 1000d ? 100 : 10;
            // Floors rather than rounds. Example: 4567 with a step of 100 gives 4500.
            double roundedTotal = Math.Floor(total / step) * step;

            return new FreelancePay
            {
                Pay = roundedTotal,
                Penality = 0d,
                PlannedFlightHours = plannedFlightHours
            };
        }

        /// <summary>
        /// MediEvac contract pay from the standard pay of the same route (+50%), with a penalty,
        /// both rounded to the nearest 10 credits.
        /// </summary>
        /// <param name="standard">The standard pay of the route.</param>
        public static FreelancePay ApplyMedevac(FreelancePay standard)
        {
            // Example: a standard pay of 4500 gives 6750 pay and a 1350 penalty.
            double pay = RoundHalfUp(standard.Pay * MEDEVAC_PAY_FACTOR / 10d) * 10d;
            double penality = RoundHalfUp(pay * MEDEVAC_PENALTY_RATIO / 10d) * 10d;
            return new FreelancePay
            {
                Pay = pay,
                Penality = penality,
                PlannedFlightHours = standard.PlannedFlightHours
            };
        }

        /// <summary>
        /// Rescue pay: pay = (base + distance + pax + search), x incident zone multiplier.
        /// A search mission is one where searchRadius != incidentRadius.
        /// </summary>
        /// <param name="totalDistance">Full mission distance, departure to destination, NM.</param>
        /// <param name="designSpeedVC">Design cruise speed, knots.</param>
        /// <param name="paxCount">People to rescue.</param>
        /// <param name="searchRadius">Search zone radius, nm.</param>
        /// <param name="incidentRadius">Incident zone radius, nm.</param>
        public static FreelancePay ComputeRescuePay(double totalDistance, double designSpeedVC,
            int paxCount, double searchRadius, double incidentRadius)
        {
            // Exact double comparison: any difference, however small, makes this a search mission.
            // The Clamp helpers keep the search radius at or above the incident radius.
            bool isSearchMission = (searchRadius != incidentRadius);
            double distRate = isSearchMission ? RESCUE_DIST_RATE_SEARCH : RESCUE_DIST_RATE;

            double paxBonus = RESCUE_PAX_BONUS * Math.Max(0, paxCount - 1);
            double searchFlat = isSearchMission ? RESCUE_SEARCH_FLAT : 0d;
            // Only the part of the search radius beyond 2 NM adds pay, at 500 per NM. Example: a 6
            // NM radius adds 2000.
            double searchPx = 500d * Math.Max(0d, searchRadius - RESCUE_INCIDENT_RADIUS_MAX);
            // Smaller incident zones pay more. Example: a 0.5 NM radius gives 1 + 1.5 x 0.067 =
            // 1.1005.
            double lzMultiplier = 1.0 + Math.Max(0d, RESCUE_INCIDENT_RADIUS_MAX - incidentRadius) * RESCUE_LZ_FACTOR;

            // The multiplier applies to the whole sum, base pay included.
            double total = (RESCUE_BASE_PAY + distRate * totalDistance + paxBonus + searchFlat + searchPx) * lzMultiplier;

            // Duration estimate (same 1.2 margin as ComputePay).
            double flightHours = designSpeedVC > 0d ? totalDistance / designSpeedVC * 1.2d : 0d;
            double plannedFlightHours = Math.Max(1d, flightHours);

            // Floors in units of 10.
            double pay = Math.Floor(total / RESCUE_SEARCH_RADIUS_MAX) * RESCUE_SEARCH_RADIUS_MAX;
            return new FreelancePay
            {
                Pay = pay,
                Penality = 0d,
                PlannedFlightHours = plannedFlightHours
            };
        }

        /// <summary>
        /// Keeps the incident radius within 0.5..2 NM.
        /// </summary>
        public static double ClampRescueIncidentRadius(double incidentRadius)
        {
            return Math.Min(RESCUE_INCIDENT_RADIUS_MAX, Math.Max(RESCUE_INCIDENT_RADIUS_MIN, incidentRadius));
        }

        /// <summary>
        /// The search radius is never smaller than the given incident radius and never over 10 NM.
        /// If the incident radius is above 10, the result is 10.
        /// </summary>
        public static double ClampRescueSearchRadius(double searchRadius, double incidentRadius)
        {
            return Math.Min(RESCUE_SEARCH_RADIUS_MAX, Math.Max(incidentRadius, searchRadius));
        }

        /// <summary>
        /// Keeps the number of people within 1..6. Zero or negative values become 1.
        /// </summary>
        public static int ClampRescuePaxCount(int paxCount)
        {
            return Math.Min(RESCUE_PAX_MAX, Math.Max(1, paxCount));
        }

        public static double GetValuePerLbsPerDistance(FreelancePay pay)
        {
            // Divides by PlannedFlightHours, which ComputePay and ComputeRescuePay always set to
            // at least 1.
            return pay.Pay / pay.PlannedFlightHours / 380d;
        }

        // Per-leg XP arithmetic.

        /// <summary>0.05 XP per NM flown, capped at 1000 NM per leg.</summary>
        public static int GetXPForDistance(double totalDistance)
        {
            return (int)Math.Floor(Math.Min(1000d, totalDistance) * 0.05d);
        }

        public static int GetXPForAirport(int airportSize, bool isInSimbrief, bool hasLights, bool isAdvancedManagementModeUnlocked)
        {
            // Larger airports give less XP. Size 10 gives 0, and sizes above 10 give negative
            // values.
            int xpForAirport = 50 - airportSize * 5;
            if (!isInSimbrief)
            {
                // The order matters: the doubling happens before the +25, and the tripling applies
                // to everything. Example: size 2 without SimBrief, without lights and without the
                // mode gives ((40 x 2) + 25) x 3 = 315.
                xpForAirport *= 2;
            }
            if (!hasLights)
            {
                xpForAirport += 25;
            }
            if (!isAdvancedManagementModeUnlocked)
            {
                xpForAirport *= 3;
            }
            return xpForAirport;
        }

        /// <summary>Rescue per-leg XP: distance XP + departure airport XP x2.</summary>
        public static int GetRescueXP(double totalDistance, int departureAirportXP)
        {
            return GetXPForDistance(totalDistance) + departureAirportXP * 2;
        }

        /// <summary>Sightseeing per-leg XP: distance XP + departure airport XP x2 + 5 XP per POI.</summary>
        public static int GetSightseeingXP(double totalDistance, int departureAirportXP, int poiCount)
        {
            return GetXPForDistance(totalDistance) + departureAirportXP * 2 + poiCount * 5;
        }

        private static double RoundHalfUp(double value)
        {
            return Math.Floor(value + 0.5d);
        }
    }

    /// <summary>See SharedFreelancePayBusiness.ComputePay.</summary>
    public class FreelancePay
    {
        public double Pay { get; set; }
        public double Penality { get; set; }
        public double PlannedFlightHours { get; set; }
    }

}
