/*
 * Builds the display strings for an aircraft's rental state: rent airport, who rents it and since
 * when, the return-date limit and, when rent infos are given, hours flown against the daily
 * minimum.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMAircraftRentDetails : BaseViewModel
    {
        public string RentMaxDateDisplay { get; set; }

        public BrariTec.Api.Aircraft Aircraft { get; set; }

        public BrariTec.Api.Airport Airport { get; set; }

        public string RentedBy { get; set; }

        public string RentMinHoursStatus { get; set; }

        public VMAircraftRentDetails(BrariTec.Api.Aircraft aircraft, RentInfos rentInfos)
        {
            Aircraft = aircraft;
            Airport = LocalAirportsCache.Instance.GetAirport(aircraft.RentAirportId);
            if (rentInfos != null)
            {
                // N1 gives one decimal, e.g. 2.5 hours flown against a 4 hour minimum reads "2.5 /
                // 4.0 hours flown"; with null rentInfos this stays null.
                RentMinHoursStatus = string.Format("{0:N1} / {1:N1} hours flown (from {2} {3} to {4} {5})",
                    rentInfos.CurrentHours, rentInfos.MinimumHoursPerDay, rentInfos.PeriodStart.ToShortDateString(), rentInfos.PeriodStart.ToShortTimeString(),
                    rentInfos.PeriodEnd.ToShortDateString(), rentInfos.PeriodEnd.ToShortTimeString());
            }

            if (aircraft.RentCompanyId != null)
            {
                // Expects RentCompany and RentStartDate to be set whenever RentCompanyId is.
                RentedBy = string.Format("Rented by {0} since {1}", aircraft.RentCompany.AirlineCode,
                    aircraft.RentStartDate.Value);
            }
            else
            {
                RentedBy = "Not rented";
            }

            if (aircraft.RentMaxDate == null)
            {
                RentMaxDateDisplay = string.Format("No return date limit");
            }
            else
            {
                RentMaxDateDisplay = string.Format("Can be rent until {0}", aircraft.RentMaxDate);
            }
        }
    }
}
