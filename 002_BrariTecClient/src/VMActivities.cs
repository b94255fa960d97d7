using BrariTec.Api;
using System.Collections.Generic;
using System.Windows;

namespace BrariTec.Client
{
    public class VMActivities : BaseViewModel
    {
        #region Singleton
        static VMActivities _instance;
        /// <summary>
        /// Created on first access. The constructor is private, so all callers share this one
        /// instance.
        /// </summary>
        public static VMActivities Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMActivities();
                }
                return _instance;
            }
        }
        #endregion

        public VMUCActivitiesTabTours VMUCActivitiesTabTours { get; set; }
        public VMUCActivitiesTabPending VMUCActivitiesTabPending { get; set; }
        public VMUCActivitiesTabRaces VMUCActivitiesTabRaces { get; set; }

        public BaseCommand DownloadMSFSAssetsCommand { get; set; }

        #region Constructor
        private VMActivities()
        {
            this.VMUCActivitiesTabTours = new VMUCActivitiesTabTours();
            this.VMUCActivitiesTabPending = new VMUCActivitiesTabPending();
            this.VMUCActivitiesTabRaces = new VMUCActivitiesTabRaces();

            this.DownloadMSFSAssetsCommand = new BaseCommand(() => { Navigation.NavigateToExternalUrl("https://braritec.company/downloads", false); });
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Tours come from Content and races from Content2. Both tabs share the same mission list.
        /// </summary>
        private void Load()
        {
            WSBrariTecResult<List<Tour>, List<Race>> r = GlobalData.Instance.SoapClient.GetActivities(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);

            var missions = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);

            // The tours tab gets only tours; the pending tab gets tours and races; the races tab only races.
            this.VMUCActivitiesTabTours.Update(r.Content, missions);
            this.VMUCActivitiesTabPending.Update(r.Content, r.Content2, missions);
            this.VMUCActivitiesTabRaces.Update(r.Content2);
        }
        #endregion

        #region Override
        /// <summary>
        /// Init and Refresh both reload from the service.
        /// </summary>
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
        #endregion
    }
}
