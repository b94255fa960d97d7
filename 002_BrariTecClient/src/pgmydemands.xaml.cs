/*
 * Lists the company's demands and creates or cancels them. Each demand is wrapped in a VMDemand
 * that precomputes its total value, its delivery breakdown for a bar chart, and a tooltip. The
 * creation form is made of Airport, MerchandiseType, Quantity and PricePerUnit. Changing any of
 * them re-evaluates CanCreateDemand through the OnPropertyChanged override, and picking a
 * merchandise type also suggests a price. Load fetches the data on the calling thread and then
 * swaps the collections on the UI thread. Creating a demand inserts the result at the top of the
 * list, while cancelling one reloads the whole list through the parent.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DataBars;

namespace BrariTec.Client;

public class VMMyDemands : BaseViewModel
{
    private Airport _airport;
    private decimal _pricePerUnit;
    private int _quantity;
    private MerchandiseType _merchandiseType;
    private bool _canCreateDemand;

    public Airport Airport { get => _airport; set { _airport = value; OnPropertyChanged("Airport"); } }
    public decimal PricePerUnit { get => _pricePerUnit; set { _pricePerUnit = value; OnPropertyChanged("PricePerUnit"); } }
    public int Quantity { get => _quantity; set { _quantity = value; OnPropertyChanged("Quantity"); } }
    public MerchandiseType MerchandiseType { get => _merchandiseType; set { _merchandiseType = value; OnPropertyChanged("MerchandiseType"); } }
    public bool CanCreateDemand { get => _canCreateDemand; set { _canCreateDemand = value; OnPropertyChanged("CanCreateDemand"); } }        

    /// <summary>
    /// Read-only row model for one demand; it keeps its parent so a cancellation can reload the
    /// list.
    /// </summary>
    public class VMDemand : BaseViewModel
    {
        VMMyDemands _parentVM;

        public AirportMapVM Airport { get; set; }
        public Demand Demand { get; set; }
        public VMMerchandiseType VMMerchandiseType { get; set; }
        public decimal TotalValue { get; set; }
        public bool CanCancel { get; set; }
        public BaseCommand CancelCommand { get; set; }
        public List<VMContract> Contracts { get; set; }
        public List<double> CompletionArray { get; set; }
        public BrushCollection CompletionBrushes { get; set; }
        public string CompletionTooltip { get; set; }

        public VMDemand(VMMyDemands parentVM, Demand demand)
        {
            _parentVM = parentVM;
            this.Demand = demand;
            this.VMMerchandiseType = new VMMerchandiseType(demand.MerchandiseType);
            this.Airport = new AirportMapVM(demand.Airport);
            // Only an active demand offers cancellation.
            this.CanCancel = demand.Status == DemandStatus.Active;
            this.CancelCommand = new BaseCommand(Cancel);
            this.Contracts = demand.Contracts.Select(c => new VMContract(c)).ToList();

            this.TotalValue = demand.RequiredQuantity * demand.PricePerUnit;

            // These are the three bar segments: delivered, under contract, and still open. For
            // example, required 100, delivered 30 and contracts 20 give 30, 20 and 50. The brushes
            // below are listed in the same order.
            this.CompletionArray = new List<double>() { demand.DeliveredQuantity, demand.ContractsQuantity, demand.RequiredQuantity - demand.DeliveredQuantity - demand.ContractsQuantity };
            this.CompletionBrushes = new BrushCollection { Brushes.Green, Brushes.GreenYellow, Brushes.Gray };
            // Each quantity is shown with its weight, which is the quantity times the per-unit
            // weight passed through WeightConverter.
            this.CompletionTooltip = string.Format("Delivered: {0} ({1})\r\nActive contracts: {2} ({3})\r\nTotal demanded: {4} ({5})",
                demand.DeliveredQuantity, WeightConverter.Convert(demand.DeliveredQuantity * demand.MerchandiseType.WeightPerUnit),
                demand.ContractsQuantity, WeightConverter.Convert(demand.ContractsQuantity * demand.MerchandiseType.WeightPerUnit),
                demand.RequiredQuantity, WeightConverter.Convert(demand.RequiredQuantity * demand.MerchandiseType.WeightPerUnit));

        }

        private void Cancel()
        {
            // Only the open part is refunded, because delivered goods and running contracts stay.
            // For example, required 100, delivered 30, contracts 20 and a price of 2.50 give a
            // refund of 50 x 2.50 = 125.00 Cr.
            var demandedLeft = Demand.RequiredQuantity - Demand.DeliveredQuantity - Demand.ContractsQuantity;
            string messageStr = string.Format("Cancel this demand? \r\nIn progress contracts will not be canceled.\r\nYou will be refunded {0} x {1:N2} = {2:N2} Cr.", demandedLeft, Demand.PricePerUnit, demandedLeft * Demand.PricePerUnit);
            if (MessageBox.Show(Application.Current.MainWindow, messageStr, "Cancel", MessageBoxButton.YesNo) == MessageBoxResult.No)
                return;

            // The service call runs through Async.Run with a wait message. On success the whole
            // list is reloaded instead of patching this row.
            Async.Run(() =>
            {
                var wsResult = SoapClient.CancelDemand(AccessParams, CurrentCompany.Id, Demand.Id);
                if (wsResult.IsOk)
                {
                    _parentVM.Refresh();
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() => { MessageBox.Show(Application.Current.MainWindow, wsResult.Message); });
                }
            }, "Gathering data, please wait...");
        }
    }

    public ObservableRangeCollection<VMDemand> Demands { get; set; }
    public ObservableRangeCollection<MerchandiseType> MerchandiseTypes { get; set; }

    public BaseCommand CreateDemandCommand { get; set; }

    public VMMyDemands()
    {
        Demands = new ObservableRangeCollection<VMDemand>();
        MerchandiseTypes = new ObservableRangeCollection<MerchandiseType>();
        CreateDemandCommand = new BaseCommand(CreateDemand);

        Quantity = 1;
    }

    /// <summary>
    /// This override runs for every property setter of this class, including a PricePerUnit set
    /// from inside it, so the price suggestion below triggers one more CanCreateDemand check.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);

        if(propertyName == "Quantity" || propertyName == "MerchandiseType" || propertyName == "Airport" || propertyName == "PricePerUnit")
        {
            ComputeCanCreateDemand();
        }

        if (propertyName == "MerchandiseType")
        {
            // The suggested price is the first positive value in this order: average demand price,
            // then average supply price, then base price. If none is positive the price becomes 0,
            // which keeps CanCreateDemand false until the user enters a price.
            if (this.MerchandiseType != null)
            {
                if (this.MerchandiseType.AverageDemandPrice > 0)
                    this.PricePerUnit = this.MerchandiseType.AverageDemandPrice;
                else if (this.MerchandiseType.AverageSupplyPrice > 0)
                    this.PricePerUnit = this.MerchandiseType.AverageSupplyPrice;
                else if (this.MerchandiseType.BasePricePerUnit > 0)
                    this.PricePerUnit = this.MerchandiseType.BasePricePerUnit;
                else
                    this.PricePerUnit = 0;
            }
            else
            {
                this.PricePerUnit = 0;
            }
        }
    }

    private void Load()
    {
        var wsResult = SoapClient.GetDemandsByCompany(AccessParams, CurrentCompany.Id);
        if (!wsResult.IsOk)
        {
            // On failure the existing lists are left as they are.
            ViewModelBase.InvokeOnUIThread(() => { MessageBox.Show(Application.Current.MainWindow, wsResult.Message); });
            return;
        }
        var demands = wsResult.Content;
        // The row models are built before switching to the UI thread, so that thread only swaps
        // the collection contents.
        List<VMDemand> demandsVMs = demands.Select(d => new VMDemand(this, d)).ToList();
        var merchandiseTypes = IndustryBusiness.AllMerchandiseTypes;

        ViewModelBase.InvokeOnUIThread(() =>
        {
            Demands.Clear();
            Demands.AddRange(demandsVMs);

            MerchandiseTypes.Clear();
            MerchandiseTypes.AddRange(merchandiseTypes);
            // Selecting the first type also resets PricePerUnit through the suggestion logic in
            // OnPropertyChanged.
            MerchandiseType = MerchandiseTypes.FirstOrDefault();
        });
    }

    private void ComputeCanCreateDemand()
    {
        // All four inputs must be set, and the quantity and price must be positive.
        CanCreateDemand = Quantity > 0 && MerchandiseType != null && Airport != null && PricePerUnit > 0;
    }

    private void CreateDemand()
    {
        // The charge shown is quantity times unit price. For example, 10 units at 3.50 Cr. come to
        // 35.00 Cr.
        string messageStr = string.Format("Create a demand for {0} x {1} at {2} for {3:N2} Cr. per unit?\r\nYou will be charged immediately for {4} x {5:N2} = {6:N2}Cr.\r\nYou can cancel the demand at any moment and be refunded.\r\nContracts signed by other players are not canceled when the demand is canceled.", Quantity, MerchandiseType.Name, Airport.ICAO, PricePerUnit, Quantity, PricePerUnit, (decimal)Quantity * PricePerUnit);
        if (MessageBox.Show(Application.Current.MainWindow, messageStr, "Demand", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            return;

        Async.Run(() =>
        {
            var wsResult = SoapClient.CreateDemand(AccessParams, CurrentCompany.Id, new Demand { AirportId = Airport.Id, CompanyId = CurrentCompany.Id, MerchandiseTypeId = MerchandiseType.Id, PricePerUnit = PricePerUnit, RequiredQuantity = Quantity });
            ViewModelBase.InvokeOnUIThread(() =>
            {
                if (wsResult.IsOk)
                {
                    // On success the new demand is added at the top without a full reload.
                    Demands.Insert(0, new VMDemand(this, wsResult.Content));
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, wsResult.Message);
                }
            });
        }, "Gathering data, please wait...");
    }

    public override void Init()
    {
        base.Init();
        Load();
    }

    public override void Refresh()
    {
        base.Refresh();
        Load();
    }

    public override bool CanRefresh()
    {
        return true;
    }

    public override bool CanDetach()
    {
        return true;
    }
}


/// <summary>
/// Interaction logic for PGMyDemands.xaml
/// </summary>
public partial class PGMyDemands : Page
{
    public PGMyDemands(VMMyDemands vm)
    {
        InitializeComponent();

        this.DataContext = vm;
    }
}
