/*
 * Quotation classes of settable properties with no logic. Eight of the twelve hold a single string
 * named Message, Text or Display. The rest carry numeric parts that the class never combines into
 * a total, so each figure is only what its producer assigned.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api
{
    public class AutomaticRelieveQuotation
    {
        /// <summary>
        /// The costs are decimals, but TransportIndustryPointsCost and TransportDurationInHours are
        /// ints, so they hold whole units only.
        /// </summary>
        public decimal ContractsCost { get; set; }
        public Guid ReturnAirportId { get; set; }
        public decimal ReturnTransportCost { get; set; }
        public decimal TransportCost { get; set; }
        public int TransportDurationInHours { get; set; }
        public int TransportIndustryPointsCost { get; set; }
    }

    public class DeleteBaseCampQuotation
    {
        public string Message { get; set; }
    }

    public class FBORefuelQuotation
    {
        public string Message { get; set; }
    }

    public class FBOUpdateQuotation
    {
        public List<FBOUpdateQuotationItem> DetailledQuotations { get; set; }
        public decimal NewWeeklyOwnership { get; set; }
        /// <summary>
        /// This is stored beside DetailledQuotations, not summed from them. TotalTimeInMinutes is a
        /// double, so fractional minutes such as 90.5 fit.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public double TotalTimeInMinutes { get; set; }
    }

    public class RepayLoanQuotation
    {
        public string Text { get; set; }
    }

    public class RoadTransportQuotation
    {
    }

    public class StopRentAircraftQuotation
    {
        /// <summary>
        /// These are four pairs of an int amount and a string description, with no total member.
        /// The amounts are whole numbers, unlike the decimal prices elsewhere in this file.
        /// </summary>
        public int FuelMissingAmount { get; set; }
        public string FuelMissingDescription { get; set; }
        public int MissingHoursAmount { get; set; }
        public string MissingHoursDescription { get; set; }
        public int RentDateAmount { get; set; }
        public string RentDateDescription { get; set; }
        public int WrongAirportAmountToPay { get; set; }
        public string WrongAirportDescription { get; set; }
    }

    public class SwAircraftQuotation
    {
        public string Text { get; set; }
    }

    public class TransportAircraftQuotation
    {
        public string Text { get; set; }
    }

    public class UnlockAdvancedManagementModeQuotation
    {
        public string Text { get; set; }
    }

    public class VADeleteShareHolderQuotation
    {
        public string Message { get; set; }
    }

    public class VADividendsQuotation
    {
        public string Display { get; set; }
    }
}
