/*
 * View model for a dialog that chooses which virtual airline members are allowed access to one
 * employee. Its constructor loads, on a worker thread, the ids already allowed and the member
 * list. It keeps the full ticked or unticked list in _members and shows a search-filtered copy in
 * Members. A change to SearchStr refilters through UpdateMembers; CheckAll applies to what is
 * visible. Save posts the ids of every ticked entry, then closes Window on success or shows the
 * error.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAManagePeoplePermissions : BaseViewModel
    {
        private bool _showLoader;
        private string _searchStr;
        private bool _checkAll;
        /// <summary>
        /// The employee whose permissions are edited; used for both the load and the save call.
        /// </summary>
        private Guid _peopleId;

        public bool ShowLoader { get => _showLoader; set { _showLoader = value; OnPropertyChanged(nameof(ShowLoader)); } }
        public string SearchStr { get => _searchStr; set { _searchStr = value; OnPropertyChanged(nameof(SearchStr)); } }
        public bool CheckAll { get => _checkAll; set { _checkAll = value; OnPropertyChanged(nameof(CheckAll)); } }
        /// <summary>
        /// Filtered view of _members sharing the same objects, so ticks survive refiltering.
        /// </summary>
        public ObservableRangeCollection<VMSelectVAMember> Members { get; set; }

        /// <summary>
        /// Held by each instance of this view model. It stays null until its load succeeds.
        /// </summary>
        public List<VMSelectVAMember> _members = null;

        public BaseCommand SaveCommand { get; set; }

        /// <summary>
        /// Must be set before Save finishes, since a successful save closes it.
        /// </summary>
        public System.Windows.Window Window { get; set; }

        public VMVAManagePeoplePermissions(Guid peopleId)
        {
            _peopleId = peopleId;
            Members = new ObservableRangeCollection<VMSelectVAMember>();
            SaveCommand = new BaseCommand(Save);

            ShowLoader = true;
            var thread = new ThreadCatch(() =>
            {
                // Picks the current company's id if it is a virtual airline, otherwise the current
                // one's id.
                Guid companyId = CurrentCompany.IsVA ? CurrentCompany.Id : GlobalData.Instance.CurrentVA.Id;
                var memberIds = GlobalData.Instance.SoapClient.VAGetPeoplePermissions(GlobalData.Instance.AccessParams, companyId, GlobalData.Instance.CurrentVAMember.CompanyId, _peopleId);
                if (memberIds.IsOk)
                {
                    // Only members whose role permission is at or below Manager are listed, sorted
                    // by airline code. Each one starts ticked if the server already lists its id
                    // for this employee.
                    _members = GlobalData.Instance.SoapClient.VAGetMembers(GlobalData.Instance.CurrentVA.Id).Content
                        .Where(m => m.VARole.Permission <= VAMemberPermission.Manager)
                        .OrderBy(m => m.Company.AirlineCode)
                        .Select(m => new VMSelectVAMember(m, memberIds.Content.Contains(m.Id)))
                        .ToList();

                    // Applies whatever search text was typed while loading.
                    UpdateMembers();
                }
                else
                    InvokeOnUIThread(() =>
                    {
                        // Leaves _members null on failure, so the list remains empty and Save has
                        // nothing loaded.
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, memberIds.Message);
                    });
                // Reset on both paths, from the worker thread.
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
                    // Builds the list from the full _members list, so a search filter never drops
                    // ticked members from the save.
                    companyIds.AddRange(_members.Where(m => m.IsSelected).Select(m => m.Member.Id).ToList());

                    GlobalData.Instance.SoapClient.VAUpdatePeopleMembers(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentVAMember.CompanyId, _peopleId, companyIds);
                    InvokeOnUIThread(() =>
                    {
                        // Reached only when the update call returns without throwing.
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
        /// A search change refilters; a CheckAll change sets the tick on each entry currently in
        /// Members only.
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
        /// Rebuilds Members on the UI thread. Blank search text shows all entries; otherwise an
        /// entry stays if its company name or airline code contains the text, ignoring case.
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
        /// One list row: the member plus whether it is ticked.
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
