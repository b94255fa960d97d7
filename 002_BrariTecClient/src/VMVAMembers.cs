/*
 * Backs a screen listing the current virtual airline's members and shareholders, along with what
 * the signed-in company may do there. The constructor captures the current VA from GlobalData,
 * builds its image and wires the commands. Init and Refresh call Load, which fetches members,
 * their people records, shareholders, roles and freelance credits, builds child view models, and
 * swaps them into the bound collections on the UI thread. Invite, propose equity and save accepts
 * each make one SOAP call inside Async.Run, show the server message on failure and reload on
 * success. QuitVA is static and takes its VA id and exit callback as arguments.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using BrariTec.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAMembers : BaseViewModel
    {
        private string _invitatedAirlineCode;
        private System.Windows.Media.ImageSource _vaimage;
        private decimal _proposedOwnerEquity;
        private bool _canInviteNewMember;
        private bool _canQuitVA;
        private bool _canManageRoles;
        private VA _va;
        private bool _acceptMigration;
        private int _my24HFreelancePasses;
        /// <summary>
        /// Set once in the constructor, so every call targets the VA that was current at
        /// construction, even after QuitVA clears GlobalData.Instance.CurrentVA.
        /// </summary>
        private Guid _vaId;

        public string InvitatedAirlineCode
        {
            get { return _invitatedAirlineCode; }
            set 
            { 
                _invitatedAirlineCode = value;
                OnPropertyChanged("InvitatedAirlineCode");
            }
        }
        public System.Windows.Media.ImageSource VAImage
        {
            get { return _vaimage; }
            set
            {
                _vaimage = value;
                OnPropertyChanged("VAImage");
            }
        }

        public decimal ProposedOwnerEquity
        {
            get { return _proposedOwnerEquity; }
            set
            {
                _proposedOwnerEquity = value;
                OnPropertyChanged("ProposedOwnerEquity");
            }
        }

        public bool CanInviteNewMember
        {
            get { return _canInviteNewMember; }
            set 
            { 
                _canInviteNewMember = value;
                OnPropertyChanged("CanInviteNewMember");
            }
        }

        public bool CanQuitVA
        {
            get { return _canQuitVA; }
            set
            {
                _canQuitVA = value;
                OnPropertyChanged("CanQuitVA");
            }
        }

        public bool CanManageRoles
        {
            get { return _canManageRoles; }
            set
            {
                _canManageRoles = value;
                OnPropertyChanged("CanManageRoles");
            }
        }

        public VA VA
        {
            get { return _va; }
            set
            {
                _va = value;
                OnPropertyChanged("VA");
            }
        }

        public bool AcceptMigration
        {
            get { return _acceptMigration; }
            set
            {
                _acceptMigration = value;
                OnPropertyChanged("AcceptMigration");
            }
        }

        /// <summary>
        /// Set once in the constructor from the current world; unlike the other flags it raises no
        /// change notification, so it keeps its construction-time value.
        /// </summary>
        public bool CanAcceptMigration { get; set; }

        public int My24HFreelancePasses
        {
            get { return _my24HFreelancePasses; }
            set
            {
                _my24HFreelancePasses = value;
                OnPropertyChanged("My24HFreelancePasses");
            }
        }

        public ObservableRangeCollection<VMVAMember> Members { get; set; }
        public ObservableRangeCollection<VMVAShareHolder> ShareHolders { get; set; }
        public BaseCommand InviteMemberCommand { get; set; }
        public BaseCommand QuitVACommand { get; set; }
        public BaseCommand ProposeOwnerEquityCommand { get; set; }
        public BaseCommand ManageRolesCommand { get; set; }
        public BaseCommand SaveAcceptsCommand { get; set; }
        public BaseCommand BuyFreelancePassCommand { get; set; }

        public VMVAMembers()
        {
            VA = GlobalData.Instance.CurrentVA;
            // Reads VA.Id right after assignment, so GlobalData.Instance.CurrentVA must be
            // non-null when this view model is created, or this line throws.
            _vaId = VA.Id;

            // Without an image URL, VAImage stays null.
            if (_va.ImageUrl != null)
            {
                System.Windows.Media.Imaging.BitmapImage modelImg = new System.Windows.Media.Imaging.BitmapImage();
                modelImg.BeginInit();
                // IgnoreImageCache with CacheOption None makes WPF load the image from the URI
                // again instead of reusing a cached bitmap for the same address, so a replaced
                // image at an unchanged URL is shown.
                modelImg.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                modelImg.CacheOption = BitmapCacheOption.None;
                modelImg.UriSource = new Uri(_va.ImageUrl);
                modelImg.EndInit();
                VAImage = modelImg;
            }

            Members = new ObservableRangeCollection<VMVAMember>();
            ShareHolders = new ObservableRangeCollection<VMVAShareHolder>();
            InviteMemberCommand = new BaseCommand(InviteMember);
            ProposeOwnerEquityCommand = new BaseCommand(ProposeOwnerEquity);
            QuitVACommand = new BaseCommand(CMDQuitVA);
            ManageRolesCommand = new BaseCommand(ManageRoles);
            SaveAcceptsCommand = new BaseCommand(SaveAccepts);
            BuyFreelancePassCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://vendor.example/pricing", true));
            // Migration acceptance is offered only when the current world is one of these two
            // world ids.
            CanAcceptMigration = GlobalData.Instance.CurrentWorld.Id == Env.WORLD_STRATUS_ID || 
                GlobalData.Instance.CurrentWorld.Id == Env.WORLD_THUNDER_ID;
            // Starting value shown in the equity box until the user edits it.
            ProposedOwnerEquity = 50000;
        }

        private void CMDQuitVA()
        {                       
            QuitVA(_vaId, Client.Navigation.NavigateToHome);
        }

        private void SaveAccepts()
        {
            Async.Run(() =>
            {
                // On success the chosen value is copied into the cached CurrentVAMember so code
                // reading GlobalData sees it without a refetch; Load then runs on the Async.Run
                // worker rather than the UI thread.
                var result = SoapClient.VAMemberSaveAccepts(this.AccessParams, CurrentCompany.Id, this.AcceptMigration);
                if (result.IsOk) {
                    GlobalData.Instance.CurrentVAMember.AcceptMigration = this.AcceptMigration;
                    Load();
                }else
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
            }, "Gathering data, please wait...");            
        }

        public override void Init()
        {
            base.Init();

            // Init and Refresh call Load directly, so its network calls run on whichever thread
            // invokes them.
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

        private void ManageRoles()
        {
            Navigation.NavigateToVAManageRoles();
        }

        private void InviteMember()
        {
            Async.Run(() =>
            {
                // CompanyId.Value throws if the signed-in People record has no company id; the
                // invitee is named only by the typed airline code.
                var result = GlobalData.Instance.SoapClient.VAInviteMember(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value,
                    _vaId, InvitatedAirlineCode);
                if (!result.IsOk)
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                else
                    Load();
            }, "Sending invitation...");
        }

        private void ProposeOwnerEquity()
        {
            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.VAProposeOwnerEquity(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value,
                    _vaId, ProposedOwnerEquity);
                if (!result.IsOk)
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                else
                    Load();
            }, "Gathering data, please wait...");
        }

        public static void QuitVA(Guid vaId, Action callbackOnExited)
        {
            // Cancel returns before any server call; any other result proceeds.
            if (MessageBox.Show("Are you sure you want to quit the Virtual Airline ?",
               "VA Quit", MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.VAQuitVA(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value,
                    vaId);
                if (!result.IsOk)
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                else
                {
                    // The cached VA and member are cleared before UpdateVA runs, so the navigation
                    // sees the company as outside any VA.
                    GlobalData.Instance.CurrentVA = null;
                    GlobalData.Instance.CurrentVAMember = null;

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        VMNavigation.Instance.UpdateVA();
                        // Null-conditional, so callers may pass no callback.
                        callbackOnExited?.Invoke();
                    });
                }
            }, "Gathering data, please wait...");
        }

        private void Load()
        {
            // Sorted ascending by the numeric permission value, which fixes the order of the
            // Members list.
            var roles = GlobalData.Instance.SoapClient.VAGetMembers(_vaId)
                .Content.OrderBy(m => m.VARole.Permission).ToList();
            var peoples = GlobalData.Instance.SoapClient.VAGetMembersPeoples(AccessParams, _vaId).Content.ToList();
            var shareholders = GlobalData.Instance.SoapClient.VAGetShareHolders(_vaId).Content.ToList();
            var varoles = GlobalData.Instance.SoapClient.GetVARoles(GlobalData.Instance.AccessParams, _vaId).Content.ToList();
            // Total passed to every shareholder view model, e.g. holders with 30000 and 20000 give
            // 50000.
            var totalShares = shareholders.Sum(m => m.OwnerEquity);
            // First member with Founder permission, or null if none; the same instance is handed
            // to every shareholder view model.
            var founder = roles.FirstOrDefault(m => m.VARole.Permission == VAMemberPermission.Founder);

            // Each member is paired with the people record sharing its CompanyId, or null when
            // none matches.
            var membersVM = roles.Select(m => new VMVAMember(m, GetMemberPeople(m, peoples), varoles, this)).ToList();            
            var shareholdersVM = shareholders.Select(m => new VMVAShareHolder(m, totalShares, this, founder)).ToList();

            // Permissions are compared by enum order: the current member needs a value at or below
            // Manager to invite and at or below Founder to manage roles.
            CanInviteNewMember = GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Manager;
            // A company that is itself a VA cannot quit.
            CanQuitVA = !GlobalData.Instance.CurrentCompany.IsVA;
            CanManageRoles = GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Founder;

            // Stays 0 when the subscription call fails, so the displayed pass count drops to zero.
            int passes = 0;
            var subStatus = WSConf.AuthWSClient().GetSubscriptionStatus(new WSParams() { AccessParams = AuthenticationBusiness.GetAccessToken() });
            if (subStatus.IsSuccess)
            {
                passes = subStatus.Content.FreelanceCredits;    
            }        

            // Bound properties and collections are changed together on the UI thread; Clear then
            // AddRange replaces the contents rather than merging them.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                My24HFreelancePasses = passes;
                Members.Clear();
                Members.AddRange(membersVM);
                ShareHolders.Clear();
                ShareHolders.AddRange(shareholdersVM);
            });
        }

        /// <summary>
        /// Updates only the pass count without a full reload; on failure the displayed value is
        /// left unchanged, unlike Load, which shows 0.
        /// </summary>
        public void Refresh24HFreelancePasses()
        {
            Async.Run(() =>
            {
                var subStatus = WSConf.AuthWSClient().GetSubscriptionStatus(new WSParams() { AccessParams = AuthenticationBusiness.GetAccessToken() });
                if (subStatus.IsSuccess)
                {
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        My24HFreelancePasses = subStatus.Content.FreelanceCredits;
                    });
                }
            }, "Gathering data, please wait...");
        }

        private People GetMemberPeople(VAMember member, List<People> peoples)
        {
            // With duplicate CompanyIds the first record wins.
            return peoples.FirstOrDefault(p => p.CompanyId == member.CompanyId);
        }
    }
}
