/*
 * View model for a dialog that chooses which virtual airline members may use one aircraft. The
 * constructor starts a background load of the aircraft, the member ids already allowed and the
 * member list. From these it builds the full list in _members, with each entry ticked if allowed.
 * Members is the subset bound to the view: UpdateMembers rebuilds it whenever SearchStr changes,
 * and setting CheckAll ticks or unticks what is visible. Save sends every ticked member id and
 * closes Window, which the dialog window supplies when it is created.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMVAManageAircraftPermissions : BaseViewModel
    {
        /// <summary>
        /// True while the load or a save runs on its worker thread.
        /// </summary>
        private bool _showLoader;
        private string _searchStr;
        private bool _checkAll;
        private Aircraft _aircraft;

        public bool ShowLoader { get => _showLoader; set { _showLoader = value; OnPropertyChanged(nameof(ShowLoader)); } }
        public string SearchStr { get => _searchStr; set { _searchStr = value; OnPropertyChanged(nameof(SearchStr)); } }
        public bool CheckAll { get => _checkAll; set { _checkAll = value; OnPropertyChanged(nameof(CheckAll)); } }
        public Aircraft Aircraft { get => _aircraft; set { _aircraft = value; OnPropertyChanged(nameof(Aircraft)); } }
        /// <summary>
        /// Holds the same entry objects as _members, so ticks made here survive a new search
        /// filter.
        /// </summary>
        public ObservableRangeCollection<VMSelectVAMember> Members { get; set; }

        private Guid _aircraftId;
        /// <summary>
        /// Held by each dialog, like the employee version. It stays null until its load succeeds.
        /// </summary>
        public List<VMSelectVAMember> _members = null;

        public BaseCommand SaveCommand { get; set; }

        /// <summary>
        /// Set by WVAManageAircraftPermissions when the window is created; Save closes it after a
        /// successful update.
        /// </summary>
        public System.Windows.Window Window { get; set; }

        public VMVAManageAircraftPermissions(Guid aircraftId)
        {
            _aircraftId = aircraftId;
            Members = new ObservableRangeCollection<VMSelectVAMember>();
            SaveCommand = new BaseCommand(Save);

            ShowLoader = true;
            var thread = new ThreadCatch(() =>
            {
                // Uses the current company when it is itself a virtual airline, otherwise the
                // current one's id.
                Guid companyId = CurrentCompany.IsVA ? CurrentCompany.Id : GlobalData.Instance.CurrentVA.Id;
                var memberIds = GlobalData.Instance.SoapClient.VAGetAircraftPermissions(GlobalData.Instance.AccessParams, companyId, GlobalData.Instance.CurrentVAMember.CompanyId, _aircraftId);
                // The aircraft is fetched whether or not the permission lookup succeeds.
                Aircraft = SoapClient.GetAircraftByID(_aircraftId);
                if (memberIds.IsOk)
                {
                    // Only members with a role permission at or below Manager are listed, sorted by
                    // airline code. Members the server already allows start ticked.
                    _members = GlobalData.Instance.SoapClient.VAGetMembers(GlobalData.Instance.CurrentVA.Id).Content
                        .Where(m => m.VARole.Permission <= VAMemberPermission.Manager)
                        .OrderBy(m => m.Company.AirlineCode)
                        .Select(m => new VMSelectVAMember(m, memberIds.Content.Contains(m.Id)))
                        .ToList();

                    // Called after _members is filled so that any search text typed during the
                    // load is applied.
                    UpdateMembers();
                }
                else
                    InvokeOnUIThread(() =>
                    {
                        // On failure _members stays null, so the list stays empty.
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, memberIds.Message);
                    });
                // Cleared after both outcomes, from the worker thread.
                ShowLoader = false;
            });
            thread.Start();
        }

        private void Save()
        {
            ShowLoader = true;

            var thread = new ThreadCatch(() =>
            {
                try
                {
                    List<Guid> companyIds = new List<Guid>();
                    // Reads _members rather than Members, so ticked members hidden by the current
                    // search are still sent.
                    companyIds.AddRange(_members.Where(m => m.IsSelected).Select(m => m.Member.Id).ToList());

                    GlobalData.Instance.SoapClient.VAUpdateAircraftMembers(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentVAMember.CompanyId, _aircraftId, companyIds);
                    InvokeOnUIThread(() =>
                    {
                        // The dialog closes only if the update call did not throw; otherwise it
                        // shows the exception message and stays open.
                        Window.Close();
                    });
                }
                catch (Exception e)
                {
                    InvokeOnUIThread(() =>
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, e.Message);
                    });
                }

                ShowLoader = false;
            });
            thread.Start();
        }

        /// <summary>
        /// CheckAll only touches entries shown in Members, so members hidden by the search keep
        /// their ticks.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(SearchStr))
                UpdateMembers();
            else if (propertyName == nameof(CheckAll))
                foreach (var vemp in Members)
                    vemp.IsSelected = CheckAll;
        }

        /// <summary>
        /// Runs on the UI thread. Blank or whitespace search text shows every member. Otherwise it
        /// matches case-insensitively on company name or airline code, so "ab" would match the code
        /// "XAB".
        /// </summary>
        private void UpdateMembers()
        {
            InvokeOnUIThread(() =>
            {
                Members.Clear();

                if (_members == null)
                    return;

                if (string.IsNullOrWhiteSpace(SearchStr))
                {
                    Members.AddRange(_members);
                }
                else
                {
                    var members = _members.Where(m => m.Member.Company.Name.ToLower().Contains(SearchStr.ToLower()) || m.Member.Company.AirlineCode.ToLower().Contains(SearchStr.ToLower())).ToList();
                    Members.AddRange(members);
                }
            });
        }
        /// <summary>
        /// Pairs a member with its tick box state for the list.
        /// </summary>
        public class VMSelectVAMember : BaseViewModel
        {
            private bool _isSelected;

            public bool IsSelected { get => _isSelected; set { _isSelected = value; OnPropertyChanged(nameof(IsSelected)); } }
            public VAMember Member { get; set; }

            public VMSelectVAMember(VAMember m, bool isSelected)
            {
                Member = m;
                IsSelected = isSelected;
            }
        }
    }
}
