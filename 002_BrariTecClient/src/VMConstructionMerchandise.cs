/*
 * Models one merchandise requirement of a factory against the stock owned at its airport, and
 * offers a jump to the Trading Hall to cover any shortfall. The constructor sums the owned
 * quantities once, so the counts and IsValid are a snapshot taken at construction. The command
 * later uses that snapshot to word a confirmation and then navigates with the factory's airport
 * id.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMConstructionMerchandise
    {
        private Factory _factory;

        public MerchandiseType MerchandiseType { get; set; }
        public int CurrentQuantity { get; set; }
        public int RequiredQuantity { get; set; }
        public bool IsValid { get; set; }
        public BaseCommand NavigateToTradingHallCommand { get; set; }

        public VMConstructionMerchandise(Factory factory, MerchandiseIO io, List<Merchandise> ownedMerchandisesAtAirport)
        {
            _factory = factory;
            NavigateToTradingHallCommand = new BaseCommand(() => NavigateToTradingHall());
            MerchandiseType = io.MerchandiseType;
            RequiredQuantity = io.Quantity;
            // Several owned stacks of the same type add up: stacks of 3 and 4 against a
            // requirement of 5 give CurrentQuantity 7 and IsValid true. No matching stacks give 0.
            var merchandises = ownedMerchandisesAtAirport.Where(m => m.MerchandiseTypeId == io.MerchandiseTypeId).ToList();
            CurrentQuantity = merchandises.Sum(m => m.Quantity);
            IsValid = CurrentQuantity >= RequiredQuantity;
        }

        private void NavigateToTradingHall()
        {
            // The shortfall comes from the constructor snapshot, for example required 10 and
            // current 4 give 6.
            var missingQuantity = RequiredQuantity - CurrentQuantity;
            string message = null;
            
            // Cargo types are worded as a purchase, and every other transportation mode as
            // contracts to take.
            if (MerchandiseType.TransportationMode == MerchandiseTypeTransportationMode.Cargo)
                message = $"Buy missing {missingQuantity} x {MerchandiseType.Name} from the Trading Hall?";
            else
                message = $"Take missing {missingQuantity} x {MerchandiseType.Name} contracts from the Trading Hall?";

            // With OKCancel, closing the box also returns Cancel, so only an explicit OK goes on
            // to navigate.
            if (System.Windows.MessageBox.Show(Application.Current.MainWindow, message, "", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            Navigation.NavigateToTradingHall(_factory.AirportId, MerchandiseType.Id, null);
        }
    }
}
