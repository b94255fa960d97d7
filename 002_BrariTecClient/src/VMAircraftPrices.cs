/*
 * View model for an aircraft's buy, rent and lease offer. It is built once from the aircraft, the
 * current company and two synchronous SOAP queries: the rent caution price and the lease quotation
 * for the aircraft type. Its properties raise no change notifications, so what the view shows is
 * fixed at construction. The three commands all open the buy/rent window, differing only in the
 * buy flag and whether the lease quotation is passed.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMAircraftPrices : BaseViewModel
    {
        public decimal SellPrice { get; set; }
        public decimal RentPrice { get; set; }
        public decimal RentCautionPrice { get; set; }

        public bool AllowSell { get; set; }

        public bool AllowRent { get; set; }

        public bool AllowLease { get; set; }

        public bool ShowBuyButton { get; set; }

        public bool ShowRentButton { get; set; }

        public bool ShowLeaseButton { get; set; }

        public BaseCommand BuyCommand { get; set; }

        public BaseCommand RentCommand { get; set; }

        public BaseCommand LeaseCommand { get; set; }

        public decimal CurrentCash { get; set; }
        
        public BrariTec.Api.Aircraft Aircraft { get; set; }

        public AircraftLeaseQuotation LeaseQuotation { get; set; }

        public bool IsInFreelanceMode { get; set; }
        
        public VMAircraftPrices(Api.Aircraft aircraft)
        {
            Aircraft = aircraft;
            IsInFreelanceMode = CurrentCompany.ManagementMode == ManagementMode.Freelance;
            AllowSell = aircraft.AllowSell;
            AllowRent = aircraft.AllowRent;
            // Leasing is offered only for aircraft with no owning company.
            AllowLease = aircraft.AllowLease && !aircraft.CompanyId.HasValue;
            // Freelance mode hides all three action buttons, even when the aircraft allows the
            // action.
            ShowBuyButton = AllowSell && !IsInFreelanceMode;
            ShowRentButton = AllowRent && !IsInFreelanceMode;
            ShowLeaseButton = AllowLease && !IsInFreelanceMode;
            
            SellPrice = aircraft.SellPrice;
            RentPrice = aircraft.RentHourPrice;
            CurrentCash = GlobalData.Instance.CurrentCompanyData.Cash;

            BuyCommand = new BaseCommand(Buy);
            RentCommand = new BaseCommand(Rent);
            LeaseCommand = new BaseCommand(Lease);

            RentCautionPrice = GlobalData.Instance.SoapClient.GetAircraftRentCautionPrice(aircraft.Id);
            LeaseQuotation = GlobalData.Instance.SoapClient.GetAircraftLeaseQuotation(AccessParams, CurrentCompany.Id, 
                aircraft.AircraftTypeId).Content;
        }

        private void Buy()
        {
            Navigation.NavigateToBuyRentAircraftWindow(Aircraft, true);
        }

        private void Rent()
        {
            Navigation.NavigateToBuyRentAircraftWindow(Aircraft, false);
        }

        private void Lease()
        {
            // Lease takes the rent path (false) plus the quotation fetched in the constructor.
            Navigation.NavigateToBuyRentAircraftWindow(Aircraft, false, LeaseQuotation);
        }
    }
}
