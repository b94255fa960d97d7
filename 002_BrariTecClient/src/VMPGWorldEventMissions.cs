/*
 * Drives a world event's missions page. It fetches mission types once, chooses one to select,
 * fills MissionTypes on the UI thread and then loads that type's missions into VMMissions2. Init
 * and Refresh both go through Load, which loads missions synchronously. A later change of
 * SelectedMissionType is caught by the OnPropertyChanged override and reloads through Async.Run;
 * _ignoreFirst keeps Load's own selection from starting that load as well.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMWorldEventMissions : BaseViewModel
    {
        private bool _showLoader;
        private MissionTypeIngredient _selectedMissionType;
        private string _bannerTitle;
        /// <summary>
        /// ShortName of the mission type to preselect on the first load; Load clears it once used.
        /// </summary>
        private string _initTag;

        public bool ShowLoader
        {
            get => _showLoader; set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }
        public MissionTypeIngredient SelectedMissionType
        {
            get => _selectedMissionType; set
            {
                _selectedMissionType = value;
                OnPropertyChanged(nameof(SelectedMissionType));
            }
        }

        public string BannerTitle { get => _bannerTitle; set { _bannerTitle = value; OnPropertyChanged(nameof(BannerTitle)); } }
        public VMMissions2 VMMissions2 { get; set; }
        public RadMap Map { get; set; }

        public ObservableRangeCollection<MissionTypeIngredient> MissionTypes { get; set; }

        public VMWorldEventMissions(string tag)
        {
            _initTag = tag;
            VMMissions2 = new VMMissions2();
            ShowLoader = false;
            MissionTypes = new ObservableRangeCollection<MissionTypeIngredient>();
            BannerTitle = VMWorldEventHalloweenProgress.Instance.WorldEvent.Name;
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

        private void Load()
        {
            // Set before the selection below so the OnPropertyChanged override skips its load;
            // missions are loaded synchronously at the end instead.
            _ignoreFirst = true;
            // Types are fetched only while the list is empty, so a Refresh reuses them and only
            // reloads missions.
            if (MissionTypes.Count == 0)
            {
                List<MissionTypeIngredient> missionTypes = GlobalData.Instance.SoapClient.GetHalloweenMissionTypes(GlobalData.Instance.AccessParams,
                  GlobalData.Instance.CurrentCompany.Id).Content
                  .Select(m => new MissionTypeIngredient(m)).ToList();

                // An existing selection is kept; if the service returns no types, FirstOrDefault
                // sets null and no missions are loaded.
                if (SelectedMissionType == null)
                {
                    if (_initTag != null)
                    {
                        // If no type has this ShortName the first type is selected instead.
                        SelectedMissionType = missionTypes.FirstOrDefault(t => t.MissionType.ShortName == _initTag)
                            ?? missionTypes.FirstOrDefault();
                        // Cleared so a later load never reapplies the tag.
                        _initTag = null;
                    }
                    else
                    {

                        SelectedMissionType = missionTypes.FirstOrDefault();
                    }
                }
                ViewModelBase.InvokeOnUIThread(new Action(() =>
                {
                    MissionTypes.Clear();
                    MissionTypes.AddRange(missionTypes);
                }));
            }
            // Cleared as well when no selection was set above, so the next user choice reloads.
            _ignoreFirst = false;
            if (SelectedMissionType != null)
            {
                LoadMissionsSync();
            }
        }

        /// <summary>
        /// True while Load sets the selection; any SelectedMissionType change resets it to false,
        /// so it suppresses at most one change.
        /// </summary>
        private bool _ignoreFirst = true;
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedMissionType))
            {
                if (!_ignoreFirst)
                {
                    // A null selection raises the event but loads nothing, since LoadMissionsSync
                    // reads its MissionType.
                    if (SelectedMissionType != null)
                    {
                        LoadMissions();
                    }
                }
                _ignoreFirst = false;
            }
        }

        private void LoadMissions()
        {
            // Wraps LoadMissionsSync in Async.Run together with a please-wait message.
            Async.Run(() => { LoadMissionsSync(); }, "Gathering data, please wait...");
        }

        private void LoadMissionsSync()
        {
            // Queries missions for the current company and world and the selected type's Id; every
            // caller checks first that SelectedMissionType is not null.
            List<Mission> missions =
                GlobalData.Instance.SoapClient.GetCurrentWorldEventMissions(GlobalData.Instance.AccessParams,
                  GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id,
                  SelectedMissionType.MissionType.Id);
            VMMissions2.InitWithMissions(missions);
            VMMissions2.Init();
            VMMissions2.ShowAllAirports = false;
        }
    }

    public class MissionTypeIngredient
    {
        public MissionType MissionType { get; set; }
        public string Icon { get; set; }

        public MissionTypeIngredient(MissionType t)
        {
            MissionType = t;
            // The icon path is looked up from the type's ShortName, the same key that _initTag is
            // matched against.
            Icon = VMWorldEventHalloweenProgress.GetIconPath(t.ShortName);
        }
    }
}
