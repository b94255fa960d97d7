/*
 * Loads the current company's contracts from the SOAP client and wraps each one in a VMContract.
 * It collects the distinct airports (the owned basecamps plus each contract's airport) and buckets
 * the contracts into per-airport groups for map markers. It then replaces the bound collections
 * inside a UI-thread callback. Selecting an airport or a group sets SelectedContract, and that
 * selection recentres the map. Init and Refresh both rerun the full Load.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls.DataBars;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMMyContracts : BaseViewModel
    {
        AirportMapVM _selectedAirport;
        VMContract _selectedContract;
        VMContractsGroup _selectedContractsGroup;

        public AirportMapVM SelectedAirport
        {
            get => _selectedAirport;
            set
            {
                _selectedAirport = value;
                OnPropertyChanged(nameof(SelectedAirport));
            }
        }

        public VMContract SelectedContract
        {
            get => _selectedContract;
            set
            {
                _selectedContract = value;
                OnPropertyChanged(nameof(SelectedContract));
            }
        }

        public VMContractsGroup SelectedContractsGroup
        {
            get => _selectedContractsGroup;
            set
            {
                _selectedContractsGroup = value;
                OnPropertyChanged(nameof(SelectedContractsGroup));
            }
        }

        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<VMContract> Contracts { get; set; }
        public ObservableRangeCollection<VMContractsGroup> ContractsMapGroups { get; set; }

        public VMMapData VMMapData { get; set; }


        public VMMyContracts()
        {
            Airports = new ObservableRangeCollection<AirportMapVM>();
            Contracts = new ObservableRangeCollection<VMContract>();
            ContractsMapGroups = new ObservableRangeCollection<VMContractsGroup>();
            VMMapData = new VMMapData(false, false, false, true);
        }

        void Load()
        {
            // Sorting by expiration date, latest first, carries through to Contracts and to every
            // group's Contracts list, so the first entry anywhere is the latest-expiring contract.
            var myContracts = SoapClient.GetMyContracts(AccessParams, CurrentCompany.Id).Content.OrderByDescending(c => c.ExpirationDate).ToList();
            var airports = new List<Api.Airport>();
            // Owned basecamps are seeded first so they show on the map even when no contract
            // points at them. Contract airports are added below only if their Id is not already
            // present.
            airports.AddRange(LocalAirportsCache.Instance.OwnedBasecamps);
            var mapGroups = new List<VMContractsGroup>();
            var contractsVMs = new List<VMContract>();
            foreach (var contract in myContracts)
            {
                var contractVm = new VMContract(contract);
                contractsVMs.Add(contractVm);
                var airport = contract.Airport;
                if (airport != null && airports.All(a => a.Id != airport.Id))
                {
                    airports.Add(airport);
                }
                // Groups are matched by airport Id. For example, three contracts at airport 7 and
                // one at airport 9 yield two groups holding 3 and 1 contracts.
                var group = mapGroups.FirstOrDefault(g => g.ShoudIncludeContractInGroup(contract));
                if (group == null)
                {
                    // A group is only created here, immediately before a contract is added to it,
                    // so every group holds at least one contract.
                    group = new VMContractsGroup(contractVm.Airport);
                    mapGroups.Add(group);
                }
                group.Contracts.Add(contractVm);
            }

            var airportsVMs = airports.OrderBy(a => a.ICAO).Select(a => new AirportMapVM(a)).ToList();

            // The service call and all view-model building happen before this point, so the
            // callback only swaps collection contents and sets the map centre.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Contracts.Clear();
                Contracts.AddRange(contractsVMs);
                ContractsMapGroups.Clear();
                ContractsMapGroups.AddRange(mapGroups);
                Airports.Clear();
                Airports.AddRange(airportsVMs);

                // When no home airport is set, MapCenter keeps its previous value.
                if (GlobalData.Instance.People.HomeAirportId.HasValue)
                {
                    var homeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                    VMMapData.MapCenter = new Location(homeAirport.Latitude, homeAirport.Longitude);
                }
            });
            VMMapData.Init();
        }

        /// <summary>
        /// Runs the base notification first, then chains selections. Setting SelectedAirport or
        /// SelectedContractsGroup assigns SelectedContract, which re-enters this method and
        /// recentres the map on that contract's airport.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedContract))
            {
                var contract = SelectedContract;
                if (contract != null)
                {
                    VMMapData.MapCenter = new Location(contract.Contract.Airport.Latitude, contract.Contract.Airport.Longitude);
                }
            }
            if (propertyName == nameof(SelectedAirport))
            {
                var airport = SelectedAirport;
                if (airport != null)
                {
                    // Picks the first contract in Contracts order at that airport. An airport with
                    // no contract, such as a basecamp only, leaves the current selection
                    // unchanged.
                    var contractMapVm = Contracts.FirstOrDefault(m => m.Contract.Airport.Id == airport.Airport.Id);
                    if (contractMapVm != null)
                    {
                        SelectedContract = contractMapVm;
                    }
                }
            }
            if (propertyName == nameof(SelectedContractsGroup))
            {
                var contractsGroup = SelectedContractsGroup;
                if (contractsGroup != null)
                {
                    // First() cannot fail for groups built by Load, since each group is created
                    // together with its first contract.
                    SelectedContract = contractsGroup.Contracts.First();
                }
            }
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
    /// Wraps one contract and precomputes its display values once, in the constructor; they are not
    /// recalculated if the contract changes.
    /// </summary>
    public class VMContract : BaseViewModel
    {
        public AirportMapVM Airport { get; set; }
        public Contract Contract { get; set; }
        public VMMerchandiseType VMMerchandiseType { get; set; }
        public decimal TotalValue { get; set; }
        public List<double> CompletionArray { get; set; }
        public BrushCollection CompletionBrushes { get; set; }
        public string CompletionTooltip { get; set; }
        public string StatusDisplay { get; set; }
        public BaseCommand GoToCompanyCommand { get; set; }

        public VMContract(Contract contract)
        {
            Contract = contract;
            Airport = new AirportMapVM(contract.Airport);
            VMMerchandiseType = new VMMerchandiseType(Contract.MerchandiseType);
            // For example, a PricePerUnit of 2.5 and a RequiredQuantity of 400 give a TotalValue
            // of 1000.
            TotalValue = Contract.PricePerUnit * Contract.RequiredQuantity;
            // Two bar segments: delivered and still outstanding. For 150 delivered of 400 required
            // this is [150, 250], and the segments are coloured green and gray in that order by
            // CompletionBrushes.
            CompletionArray = new List<double> { Contract.DeliveredQuantity, Contract.RequiredQuantity - Contract.DeliveredQuantity };
            CompletionBrushes = new BrushCollection { Brushes.Green, Brushes.Gray };
            // Each weight is the quantity times the merchandise's WeightPerUnit, formatted by
            // WeightConverter. The two lines are separated by CRLF.
            CompletionTooltip = $"Delivered: {Contract.DeliveredQuantity} ({WeightConverter.Convert(Contract.DeliveredQuantity * Contract.MerchandiseType.WeightPerUnit)})\r\nTotal demanded: {Contract.RequiredQuantity} ({WeightConverter.Convert(Contract.RequiredQuantity * Contract.MerchandiseType.WeightPerUnit)})";
            GoToCompanyCommand = new BaseCommand(GoToCompany);
            // A status other than these three leaves StatusDisplay null.
            switch (contract.Status)
            {
                case Api.ContractStatus.InProgress:
                    StatusDisplay = "In progress";
                    break;
                case Api.ContractStatus.Completed:
                    StatusDisplay = "Completed";
                    break;
                case Api.ContractStatus.Expired:
                    StatusDisplay = "Expired";
                    break;
            }
        }

        void GoToCompany()
        {
            Navigation.NavigateToCompanyDetail(Contract.CompanyId);
        }
    }

    /// <summary>
    /// Represents one map marker located at an airport's coordinates, holding every contract at
    /// that airport.
    /// </summary>
    public class VMContractsGroup : BaseViewModel
    {
        public Location Location { get; set; }
        public AirportMapVM Airport { get; set; }
        public List<VMContract> Contracts { get; set; }
        public VMContractsGroup(AirportMapVM airport)
        {
            Contracts = new List<VMContract>();
            Airport = airport;
            Location = new Location(Airport.Airport.Latitude, Airport.Airport.Longitude);
        }

        /// <summary>
        /// Matches only on airport Id; the contract's other fields play no part in grouping.
        /// </summary>
        public bool ShoudIncludeContractInGroup(Contract contract)
        {
            return contract.AirportId == Airport.Airport.Id;
        }
    }
}
