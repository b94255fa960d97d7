/*
 * A window and view model for assigning mission, cargo or charter work to a VA member. The view
 * model loads the member list on a background thread when built. The window pushes each search
 * text change into SearchStr, whose change notification rebuilds the visible Members list from the
 * loaded set. Selecting a member sends one VAAssignMission call with the stored ids. On success
 * every parent leg view model gets the new assignee and the window closes; on failure the server
 * message is shown. Window must be set before Select runs, which the window's constructor does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client.Views
{
    public partial class WAssignToVAMember : WindowBase
    {
        /// <summary>
        /// The view model keeps this window in Window so Select can close it after a successful
        /// assignment.
        /// </summary>
        public WAssignToVAMember(VMAssignToVAMember vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.Window = this;
        }

        /// <summary>
        /// Each keystroke goes into SearchStr, and the view model's OnPropertyChanged override then
        /// refilters Members.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (DataContext as VMAssignToVAMember).SearchStr = SearchTextBox.Text;
        }
    }


    public class VMAssignToVAMember : BaseViewModel
    {
        #region attributes
        /// <summary>
        /// Filled by the constructor's background load and read by UpdateMembers; it stays null
        /// until a load succeeds.
        /// </summary>
        public static List<Api.VAMember> _members;
        private bool _showLoader;
        private Api.VAMember _selectedVAMember;

        private string _searchStr;
        private IEnumerable<VMMissionLeg> _parentVMs;
        private Guid? _missionId;
        private List<Guid> _cargoIds;
        private List<Guid> _charterIds;
        private Guid? _assignedWorkId;

        #endregion

        #region public properties
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

        public Api.VAMember SelectedVAMember
        {
            get
            {
                return _selectedVAMember;
            }
            set
            {
                _selectedVAMember = value;
                OnPropertyChanged("SelectedVAMember");
            }
        }

        public string SearchStr
        {
            get
            {
                return _searchStr;
            }
            set
            {
                _searchStr = value;
                OnPropertyChanged("SearchStr");
            }
        }

        public ObservableRangeCollection<Api.VAMember> Members { get; set; }
        #endregion

        #region commands
        public BaseCommand SelectCommand { get; set; }
        #endregion

        public Window Window { get; set; }

        /// <summary>
        /// The mission, cargo, charter and assigned-work ids are kept only to be passed to
        /// VAAssignMission, and any of them may be null. Members starts empty and ShowLoader true
        /// until the background load ends.
        /// </summary>
        public VMAssignToVAMember(IEnumerable<VMMissionLeg> parentVMs, Guid? missionId, List<Guid> cargoIds, List<Guid> charterIds, Guid? assignedWorkId)
        {
            _parentVMs = parentVMs;
            _missionId = missionId;
            _cargoIds = cargoIds;
            _charterIds = charterIds;
            _assignedWorkId = assignedWorkId;
            Members = new ObservableRangeCollection<Api.VAMember>();
            SelectCommand = new BaseCommand(Select);
            ShowLoader = true;
            // Runs off the UI thread. A failure, including a null Content, shows the exception
            // message on the UI thread, and ShowLoader is cleared on both paths.
            ThreadCatch a = new ThreadCatch(() =>
            {
                try
                {
                    // Only members whose role permission is at or below Pilot are
                    // offered, sorted by airline code. The list is static, so every open instance
                    // shares the last loaded set.
                    _members = GlobalData.Instance.SoapClient.VAGetMembers(GlobalData.Instance.CurrentVA.Id).Content.Where(m => m.VARole.Permission <= Api.VAMemberPermission.Pilot).OrderBy(m => m.Company.AirlineCode).ToList();
                    // UpdateMembers marshals to the UI thread itself, so calling it from this
                    // worker thread is fine.
                    UpdateMembers();
                }
                catch (Exception ex)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, ex.Message);
                    });
                }
                ShowLoader = false;
            });
            a.Start();
        }
        #region user actions
        /// <summary>
        /// Does nothing when no row is selected. Otherwise the assignment call runs on a worker
        /// thread while ShowLoader is true.
        /// </summary>
        private void Select()
        {
            if (SelectedVAMember != null)
            {
                ShowLoader = true;
                ThreadCatch a = new ThreadCatch(() =>
                    {
                        // The placeholder row that UpdateMembers puts first has Id =
                        // default(Guid). Choosing it leaves memberId null, and the parent legs are
                        // then cleared below.
                        Guid? memberId = null;
                        if (SelectedVAMember.Id != default(Guid))
                            memberId = SelectedVAMember.Id;
                        // The stored id lists are copied into fresh lists, or passed as null when
                        // none were given.
                        List<Guid> cargoIds = null;
                        if (_cargoIds != null)
                        {
                            cargoIds = new List<Guid>();
                            cargoIds.AddRange(_cargoIds);
                        }

                        List<Guid> charterIds = null;
                        if (_charterIds != null)
                        {
                            charterIds = new List<Guid>();
                            charterIds.AddRange(_charterIds);
                        }

                        // The company id sent is that of the current user's own VA membership, not
                        // of the selected member.
                        Api.WSBrariTecResult result = GlobalData.Instance.SoapClient.VAAssignMission(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentVA.Id, GlobalData.Instance.CurrentVAMember.CompanyId, memberId, _missionId, cargoIds, charterIds, _assignedWorkId);
                        if (result.IsOk)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                // Every parent leg view model gets the same result: null for the
                                // placeholder, otherwise the selected member.
                                foreach (var parentVM in _parentVMs)
                                {
                                    if (!memberId.HasValue)
                                    {
                                        parentVM.AssignedToVAMember = null;
                                    }
                                    else
                                    {
                                        parentVM.AssignedToVAMember = SelectedVAMember;
                                    }
                                }
                                Window.Close();
                            });
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            });
                        }
                        ShowLoader = false;
                    });
                a.Start();
            }
        }
        #endregion
        #region others
        /// <summary>
        /// Any SearchStr change, including one from the TextBox handler, also rebuilds Members.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "SearchStr")
            {
                UpdateMembers();
            }
        }

        /// <summary>
        /// Rebuilds Members on the UI thread. The Unassign placeholder always comes first, even
        /// before the shared list has loaded. Then come either all loaded members or those whose
        /// company name or airline code contains the search text, ignoring case. E.g. "AIR" becomes
        /// "air" and keeps a member whose company is named "Blue Air".
        /// </summary>
        private void UpdateMembers()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Members.Clear();
                Members.Add(new Api.VAMember() { Id = default(Guid), Company = new Api.Company() { AirlineCode = "Unassign", Name = null } });
                if (_members == null)
                    return;
                if (string.IsNullOrWhiteSpace(SearchStr))
                {
                    Members.AddRange(_members);
                }
                else
                {
                    var search = SearchStr.ToLower();
                    var members = _members.Where(m => m.Company.Name.ToLower().Contains(search) || m.Company.AirlineCode.ToLower().Contains(search)).ToList();
                    Members.AddRange(members);
                }
            });
        }
        #endregion
    }
}
