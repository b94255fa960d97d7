/*
 * Lists the VAs of the current world with a text search, plus a row view model per VA that can
 * propose membership. Load fetches every VA and the company's pending membership proposals and
 * keeps the full list in _allVAs. ApplyFilter then copies the matching part into the bound VAs
 * collection on the UI thread. Changing SearchText refilters the cached list without calling the
 * server.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAs : BaseViewModel
    {
        private bool _showActionCol;
        public bool ShowActionCol
        {
            get { return _showActionCol; }
            set
            {
                _showActionCol = value;
                OnPropertyChanged("ShowActionCol");
            }
        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                OnPropertyChanged("SearchText");
                // Posted to the UI thread because ApplyFilter clears and refills the bound
                // collection.
                ViewModelBase.InvokeOnUIThread(ApplyFilter);
            }
        }

        public ObservableRangeCollection<VMVA> VAs { get; set; }
        private List<VMVA> _allVAs = new List<VMVA>(); //full unfiltered list

        public VMVAs()
        {
            VAs = new ObservableRangeCollection<VMVA>();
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

        private void Load()
        {
            // The action column is shown only while the company belongs to no VA.
            ShowActionCol = GlobalData.Instance.CurrentVA == null;
            var oVAs = GlobalData.Instance.SoapClient.VAGetVAs(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentWorld.Id).Content;
            var pendingInvit = GlobalData.Instance.SoapClient.VAGetPendingMembershipProposal(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;

            _allVAs = oVAs.Select(v => new VMVA(v, pendingInvit)).ToList();
            ViewModelBase.InvokeOnUIThread(ApplyFilter);
        }

        private void ApplyFilter()
        {
            // Empty or whitespace text shows every VA. Otherwise a VA matches when its name or
            // airline code contains the text in any letter case, so air matches BlueAir; a null
            // name or code never matches.
            List<VMVA> filtered = string.IsNullOrWhiteSpace(SearchText)
                ? _allVAs
                : _allVAs.Where(v => v.Model.Name?.IndexOf(SearchText, System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                              v.Model.AirlineCode?.IndexOf(SearchText, System.StringComparison.OrdinalIgnoreCase) >= 0)
                         .ToList();

            VAs.Clear();
            VAs.AddRange(filtered);
        }
    }

    public class VMVA : BaseViewModel
    {
        private bool _canApply;
        public bool CanApply
        {
            get { return _canApply; }
            set
            {
                _canApply = value;
                OnPropertyChanged("CanApply");
            }
        }

        public string ImageUrl { get; set; }
        public VA Model { get; set; }

        public BaseCommand ProposeMembershipCommand { get; set; }
        public BaseCommand WebsiteCommand { get; set; }

        public VMVA(VA va, List<VAMember> pendingInvits)
        {
            Model = va;
            ProposeMembershipCommand = new BaseCommand(ProposeMembership);
            WebsiteCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToExternalUrl(Model.Website,true);
            });
            // Applying is allowed only when no pending proposal already targets this VA and the
            // company is not in a VA.
            CanApply = pendingInvits.All(m => m.VAId != va.Id) && GlobalData.Instance.CurrentVA == null;

            // Falls back to a packaged placeholder image when the VA has none.
            if (va.ImageUrl != null)
            {
                ImageUrl = va.ImageUrl;
            }
            else
            {
                ImageUrl = "/Views/Images/empty.png";
            }
        }

        private void ProposeMembership()
        {
            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.VAProposeMembership(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Model.Id);
                if (!result.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                }
                else
                {
                    // Hides the apply action after a successful proposal; this is set from the
                    // background task and is not reloaded from the server.
                    CanApply = false;
                }
            }, "Gathering data, please wait...");
        }
    }
}
