using System;

namespace BrariTec.SharedBusiness
{
    public static class SharedCompanyBusiness
    {
        /// <summary>The company's management mode can change once every 7 days.</summary>
        public static readonly TimeSpan MANAGEMENT_MODE_UPDATE_DELAY = TimeSpan.FromDays(7);

        /// <summary>
        /// Transporting an employee costs like a standard passenger's weight of cargo carried
        /// over the distance (NM).
        /// </summary>
        public static decimal GetEmployeesTransportCost(double distance)
        {
            return Convert.ToDecimal(SharedBalanceBusiness.GetWorkloadUnitCost() * Constants.STANDARD_PASSENGER_WEIGHT * distance * 2.0);
        }

        /// <summary>
        /// Null when the mode may change at once: never changed yet, or no delay applies.
        /// </summary>
        public static DateTime? GetNextManagementUpdateDate(DateTime? lastManagementModeUpdateDate, bool applyDelay)
        {
            if (lastManagementModeUpdateDate == null || !applyDelay)
            {
                return null;
            }
            return lastManagementModeUpdateDate.Value + MANAGEMENT_MODE_UPDATE_DELAY;
        }

        public static bool CanUpdateManagementMode(DateTime? lastManagementModeUpdateDate, bool applyDelay)
        {
            DateTime? next = GetNextManagementUpdateDate(lastManagementModeUpdateDate, applyDelay);
            return next == null || DateTime.UtcNow >= next.Value;
        }
    }
}
