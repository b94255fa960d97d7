/*
 * Lists every airport boost type returned for one airport, each paired with the company's active
 * boost of that type, and lets the user activate or cancel boosts. Load fetches the ownership kit
 * type, the boost types and the active boosts over SOAP, then refills the list on the UI thread.
 * Each VMAirportBoost keeps WeeklyCost in step with Level. Its commands confirm with a dialog,
 * call the server on a ThreadCatch worker, and use ShowLoader to ignore further clicks until that
 * call finishes. Activation first counts the kits owned at the airport and may send the user to
 * the Trading Hall instead.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using System.Windows;
using Telerik.Windows.Data;
using Application = System.Windows.Application;


namespace BrariTec.Client
{
    public class VMAirportBoosts : BaseViewModel
    {
        // Constructor

        public VMAirportBoosts(VMAirport parentVM, Airport airport)
        {
            _parentVM = parentVM;
            _airport = airport;
            Boosts = new ObservableRangeCollection<VMAirportBoost>();
        }

        // Methods

        public void Load()
        {
            // The three calls run in order on the calling thread, and Boosts is not touched until
            // all of them have returned.
            MerchandiseType ownershipKitType = SoapClient.GetMerchandiseType(AccessParams, CurrentCompany.Id, MerchandiseTypeShortId.AirportOwnershipKit).Content;
            List<AirportBoostType> boostTypes = SoapClient.GetAirportBoostTypes(AccessParams, CurrentCompany.Id).Content;
            List<AirportBoost> activeBoosts = SoapClient.GetActiveBoosts(AccessParams, CurrentCompany.Id, _airport.Id, CurrentCompany.WorldId).Content;

            // Builds one entry per boost type. Active boosts are matched by BoostTypeId, and
            // FirstOrDefault gives null when the company has none of that type, which
            // VMAirportBoost treats as not active.
            List<VMAirportBoost> boosts = boostTypes.Select(t =>
                new VMAirportBoost(
                    _parentVM,
                    _airport,
                    t,
                    activeBoosts.FirstOrDefault(b => b.BoostTypeId == t.Id),
                    ownershipKitType)
            ).ToList();

            // Boosts is changed only inside this single UI-thread dispatch, which clears it and
            // then refills it.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Boosts.Clear();
                Boosts.AddRange(boosts);
            });
        }

        //Properties

        private Airport _airport;
        private VMAirport _parentVM;

        /// <summary>
        /// Load refills this collection in place rather than reassigning it, and the setter raises
        /// no notification, so bindings keep the same instance across reloads.
        /// </summary>
        public ObservableRangeCollection<VMAirportBoost> Boosts { get; set; }

        // SubClasses

        public class VMAirportBoost : BaseViewModel
        {
            // Constructor

            public VMAirportBoost(
               VMAirport parentVM,
               Airport airport,
               AirportBoostType boostType,
               AirportBoost activeBoost,
               MerchandiseType ownershipKitType)
            {
                _parentVM = parentVM;
                _airport = airport;
                OwnershipKitType = ownershipKitType;
                // BoostType must be assigned before Level. Setting Level runs ComputeWeeklyCost
                // through the OnPropertyChanged override, and that method reads BoostType.
                BoostType = boostType;
                ActiveBoost = activeBoost;
                // With an active boost, the level and auto-renew flag come from it. Otherwise
                // Level starts at 1 and AutoRenew stays false.
                if (ActiveBoost != null)
                {
                    Level = ActiveBoost.Level;
                    AutoRenew = activeBoost.AutoRenew;
                }
                else
                {
                    Level = 1;
                }

                ActivateBoostCommand = new BaseCommand(CMDActivateBoost);
                CancelBoostCommand = new BaseCommand(CMDCancelBoost);
            }

            // Method

            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);
                // Any change of Level, including the one made in the constructor, recomputes
                // WeeklyCost.
                if (propertyName == nameof(Level))
                {
                    ComputeWeeklyCost();
                }
            }
            private void ComputeWeeklyCost()
            {
                WeeklyCost = Constants.AIRPORT_BOOST_WEEKLY_COST(BoostType.WeeklyBaseCostOwnershipKits, Level);
            }
            private void CMDCancelBoost()
            {
                // ShowLoader also acts as a busy flag: while a server call is running, further
                // invocations of either command return at once.
                if (ShowLoader) { return; }

                int cost = Constants.AIRPORT_BOOST_WEEKLY_COST(BoostType.WeeklyBaseCostOwnershipKits, Level);

                if (MessageBox.Show(Application.Current.MainWindow, $"Cancel {BoostType.Name} auto renewal after end of the period?", BoostType.Name, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }

                ShowLoader = true;

                // The server call runs on a ThreadCatch worker. The finally block clears
                // ShowLoader whether the call succeeds, reports failure or throws.
                var checkOwnershipsThreadCatch = new ThreadCatch(() =>
                {
                    try
                    {
                        WSBrariTecResult<bool> soapResult = SoapClient.CancelAirportBoost(AccessParams, CurrentCompany.Id, _airport.Id, BoostType.ShortId);
                        if (soapResult.IsOk)
                        {
                            // Only AutoRenew is cleared on success; ActiveBoost and Level are left
                            // as they are.
                            AutoRenew = false;
                        }
                        else
                        {
                            // The error dialog is dispatched to the UI thread because it is owned
                            // by the main window.
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                            });
                        }

                    }
                    finally
                    {
                        ShowLoader = false;
                    }
                });
                checkOwnershipsThreadCatch.Start();
            }

            private void CMDActivateBoost()
            {
                if (ShowLoader) { return; }

                int ownedMerchandise = 0;
                // neededQty is the weekly kit cost for the selected level, the same formula that
                // produces WeeklyCost.
                int neededQty = Constants.AIRPORT_BOOST_WEEKLY_COST(BoostType.WeeklyBaseCostOwnershipKits, Level);
                // Owned kits at this airport are fetched synchronously before any dialog is shown.
                // A null list counts as zero owned.
                List<Merchandise> merchandises = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id, _airport.Id, MerchandiseTypeShortId.AirportOwnershipKit).Content;

                // The kit type used for the shortfall check comes from the parent view model,
                // while the activation message names OwnershipKitType from Load.
                MerchandiseType ownershipKitType = _parentVM.OwnershipKitMerchandiseType;

                if (merchandises != null)
                {
                    ownedMerchandise = merchandises.Sum(m => m.Quantity);
                }
                string message = $"Activate {BoostType.Name} level {Level}?\r\nIt will cost {neededQty} x {OwnershipKitType.Name} per week.";

                bool merchandiseNeedPurchase = false;

                // When owned kits fall short of the need, the shortfall is qty. For example,
                // needing 5 with 2 owned gives qty 3, quoted at 3 × BasePricePerUnit when supplies
                // are unlimited. In that case the boost request still goes ahead after OK;
                // otherwise OK only opens the Trading Hall.
                if (ownedMerchandise < neededQty)
                {
                    if (ownershipKitType.HasUnlimitedSupplies)
                    {
                        int qty = neededQty - ownedMerchandise;
                        message += $"\r\n\r\nYou have {ownedMerchandise} x {ownershipKitType.Name} at {_airport.ICAO}, buy {qty} x {ownershipKitType.Name} for {ownershipKitType.BasePricePerUnit * qty} Cr.?\r\n\r\nFor easier testing purposes, the system will provide each company up to {10} x {ownershipKitType.Name} until players setup factories to produce them.";
                    }
                    else
                    {
                        int qty = neededQty - ownedMerchandise;
                        message += $"\n\nYou have {ownedMerchandise} x {ownershipKitType.Name} at {_airport.ICAO}, buy {qty} x {ownershipKitType.Name} from Trading Hall?";
                        merchandiseNeedPurchase = true;
                    }
                }

                if (MessageBox.Show(Application.Current.MainWindow, message, BoostType.Name, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }

                // When kits must be bought from the Trading Hall, no boost is requested. The
                // Trading Hall is opened for this airport and the ownership kit type instead.
                if (merchandiseNeedPurchase)
                {
                    Navigation.NavigateToTradingHall(_airport.Id, null, MerchandiseTypeShortId.AirportOwnershipKit);
                    return;
                }

                ShowLoader = true;

                var checkOwnershipsThreadCatch = new ThreadCatch(() =>
                {
                    try
                    {
                        WSBrariTecResult<AirportBoost> soapResult = SoapClient.BoostAirport(AccessParams, CurrentCompany.Id, _airport.Id, BoostType.ShortId, Level);
                        // Success needs both IsOk and a returned boost. LocalAirportsCache is also
                        // given the new boost for this airport.
                        if (soapResult.IsOk && soapResult.Content != null)
                        {
                            ActiveBoost = soapResult.Content;
                            AutoRenew = ActiveBoost.AutoRenew;
                            LocalAirportsCache.Instance.UpdateBoost(_airport.Id, soapResult.Content);
                        }
                        else
                        {
                            // As in cancel, the failure message is shown from the UI thread.
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                            });
                        }
                    }
                    finally
                    {
                        ShowLoader = false;
                    }
                });
                checkOwnershipsThreadCatch.Start();
            }

            // Properties
            private VMAirport _parentVM;
            private AirportBoost _activeBoost;
            private int _level;
            private bool _showLoader;
            private bool _autoRenew;
            private int _weeklyCost;
            private Airport _airport;
            public AirportBoost ActiveBoost
            {
                get { return _activeBoost; }
                set
                {
                    _activeBoost = value;
                    OnPropertyChanged(nameof(ActiveBoost));
                }
            }
            public int Level
            {
                get { return _level; }
                set
                {
                    _level = value;
                    OnPropertyChanged(nameof(Level));
                }
            }
            public bool ShowLoader
            {
                get { return _showLoader; }
                set
                {
                    _showLoader = value;
                    OnPropertyChanged(nameof(ShowLoader));
                }
            }
            public bool AutoRenew
            {
                get { return _autoRenew; }
                set
                {
                    _autoRenew = value;
                    OnPropertyChanged(nameof(AutoRenew));
                }
            }
            /// <summary>
            /// WeeklyCost is written only by ComputeWeeklyCost, so it always reflects the current
            /// Level.
            /// </summary>
            public int WeeklyCost
            {
                get { return _weeklyCost; }
                set
                {
                    _weeklyCost = value;
                    OnPropertyChanged(nameof(WeeklyCost));
                }
            }
            public AirportBoostType BoostType { get; set; }
            public MerchandiseType OwnershipKitType { get; set; }
            public BaseCommand ActivateBoostCommand { get; set; }
            public BaseCommand CancelBoostCommand { get; set; }
        }
    }
}
