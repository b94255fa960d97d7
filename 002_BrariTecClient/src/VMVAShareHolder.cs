/*
 * Backs one shareholder row of a VA: it decides how the row's equity is displayed and which
 * actions the current member may take, and it runs those actions against the server. The
 * constructor fixes all display values and permissions from the data passed in, and nothing
 * recomputes them afterwards. Both actions run in the background and, on success, call Refresh on
 * the parent members view instead of updating this row.
 */
using BrariTec.Api;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAShareHolder : BaseViewModel
    {
        private decimal _amountOfSharesToGiveBack;
        private VMVAMembers _parent;

        public decimal AmountOfSharesToGiveBack
        {
            get { return _amountOfSharesToGiveBack; }
            set
            {
                _amountOfSharesToGiveBack = value;
                OnPropertyChanged("AmountOfSharesToGiveBack");
            }
        }

        public bool CanAcceptOwnerEquity { get; set; }
        public string OwnerEquityDisplay { get; set; }
        public string OwnerEquityDisplayColor { get; set; }
        public decimal OwnerEquityValue { get; set; }
        public double OwnerEquityPercent { get; set; }
        public string CompanyName { get; set; }
        public bool CanGiveSharesBack { get; set; }

        public BaseCommand AcceptOwnerEquityProposalCommand { get; set; }
        public BaseCommand DeclineOwnerEquityProposalCommand { get; set; }
        public BaseCommand GiveSharesBackCommand { get; set; }

        public VAShareHolder ShareHolder { get; set; }

        public VMVAShareHolder(VAShareHolder shareholder, decimal totalShares, VMVAMembers parent, VAMember founderMember)
        {
            _parent = parent;
            ShareHolder = shareholder;

            CompanyName = $"{shareholder.Company.Name} ({shareholder.Company.AirlineCode})";

            // Three display cases: a pending proposal shows its amount in red with no percentage;
            // held equity shows the amount and its share of totalShares; otherwise nothing is
            // shown and the value is zero.
            if (shareholder.OwnerEquityProposal.HasValue)
            {
                OwnerEquityValue = shareholder.OwnerEquityProposal.Value;
                OwnerEquityDisplay = $"{shareholder.OwnerEquityProposal:N2} (proposal)";
                OwnerEquityDisplayColor = "Red";
            }
            else if (shareholder.OwnerEquity > 0)
            {
                // Share of the total: 250 equity out of 1000 total shares gives 0.25, displayed as
                // 250.00 (25.0%).
                OwnerEquityPercent = Convert.ToDouble(shareholder.OwnerEquity / totalShares);
                OwnerEquityValue = shareholder.OwnerEquity;
                OwnerEquityDisplay = $"{shareholder.OwnerEquity:N2} ({OwnerEquityPercent:P1})";
                OwnerEquityDisplayColor = $"{ConstPalette.MainForegroundColor}";
            }
            else
            {
                OwnerEquityValue = 0;
                OwnerEquityDisplay = null;
                OwnerEquityDisplayColor = $"{ConstPalette.MainForegroundColor}";
            }

            // Only a founder may answer a proposal, and only while one is pending.
            CanAcceptOwnerEquity = shareholder.OwnerEquityProposal.HasValue
                        && GlobalData.Instance.CurrentVAMember.VARole.Permission == VAMemberPermission.Founder;

            // Giving shares back needs a known founder member, a holder that owns equity and is
            // not the founder's own company, and a current member who is the founder; without a
            // founder member it is always off.
            if (founderMember != null)
            {
                CanGiveSharesBack = shareholder.OwnerEquity > 0
                        && shareholder.CompanyId != founderMember.CompanyId
                        && GlobalData.Instance.CurrentVAMember.VARole.Permission == VAMemberPermission.Founder;
            }
            else
            {
                CanGiveSharesBack = false;
            }


            // Defaults the editable amount to the shown equity value, which is the proposal amount
            // when a proposal is pending.
            AmountOfSharesToGiveBack = OwnerEquityValue;

            AcceptOwnerEquityProposalCommand = new BaseCommand(() => { AcceptOwnerEquityProposal(true); });
            DeclineOwnerEquityProposalCommand = new BaseCommand(() => { AcceptOwnerEquityProposal(false); });

            GiveSharesBackCommand = new BaseCommand(GiveSharesBack);
        }

        /// <summary>
        /// Two server steps: a quotation is fetched in the background and its message is shown with
        /// OK and Cancel on the UI thread. Only on OK does a second background call give back
        /// AmountOfSharesToGiveBack, read again at that moment.
        /// </summary>
        private void GiveSharesBack()
        {
            Async.Run(() =>
            {
                WSBrariTecResult<VADeleteShareHolderQuotation> quotation = GlobalData.Instance.SoapClient.GetGiveSharesBackQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, ShareHolder.Id, AmountOfSharesToGiveBack);
                
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (quotation.IsOk)
                    {
                        if (MessageBox.Show(Application.Current.MainWindow, quotation.Content.Message, "Share Holder", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            Async.Run(() =>
                            {
                                WSBrariTecResult<bool> result = GlobalData.Instance.SoapClient.GiveSharesBack(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, ShareHolder.Id, AmountOfSharesToGiveBack);
                                
                                if (result.IsOk)
                                {
                                    // Refresh runs from the background task; only errors are
                                    // posted to the UI thread for display.
                                    _parent.Refresh();
                                }
                                else
                                {
                                    ViewModelBase.InvokeOnUIThread(() =>
                                    {
                                        MessageBox.Show(result.Message);
                                    });
                                }
                            }, "Gathering data, please wait...");
                        }
                    }
                    else
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(quotation.Message);
                        });
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// One call serves both answers, with accept choosing between accepting and declining the
        /// proposal; on success the parent view refreshes.
        /// </summary>
        private void AcceptOwnerEquityProposal(bool accept)
        {
            Async.Run(() =>
            {
                WSBrariTecResult result = GlobalData.Instance.SoapClient.VAAcceptOwnerEquity(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, ShareHolder.Id, accept);
                if (!result.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                }
                else
                {
                    _parent.Refresh();
                }
            }, "Gathering data, please wait...");
        }
    }
}
