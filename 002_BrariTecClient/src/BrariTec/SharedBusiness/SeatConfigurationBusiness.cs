namespace BrariTec.SharedBusiness
{
    public class SeatConfigurationResult
    {
        public bool IsValid { get; set; }
        public string Display { get; set; }
    }

    public static class SeatConfigurationBusiness
    {
        /// <summary>
        /// A passenger may sit in his class or a higher one: first class passengers need first
        /// class seats, business passengers business or first, economy passengers any seat. The
        /// display is "passengers / seats" by class, economy/business/first.
        /// </summary>
        public static SeatConfigurationResult CheckSeatsConfiguration(bool disableCheck, int paxEconomy, int paxBusiness, int paxFirst, int seatsEconomy, int seatsBusiness, int seatsFirst)
        {
            bool isValid = disableCheck
                || (paxFirst <= seatsFirst
                && paxFirst + paxBusiness <= seatsFirst + seatsBusiness
                && paxFirst + paxBusiness + paxEconomy <= seatsFirst + seatsBusiness + seatsEconomy);

            return new SeatConfigurationResult()
            {
                IsValid = isValid,
                Display = $"{paxEconomy}/{paxBusiness}/{paxFirst} PAX, {seatsEconomy}/{seatsBusiness}/{seatsFirst} seats"
            };
        }
    }
}
