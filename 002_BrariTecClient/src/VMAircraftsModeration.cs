/*
 * Fetches the aircraft addons to moderate from the SOAP service and shows them as a list of
 * VMAircraftToModerate rows. Init and Refresh both reload it. Automatic refresh is turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMAircraftsModeration : BaseViewModel
    {
        public ObservableRangeCollection<VMAircraftToModerate> AircraftAddons { get; set; }

        public BaseCommand ImportNewAircraftCommand { get; set; }
        public VMAircraftsModeration()
        {
            AircraftAddons = new ObservableRangeCollection<VMAircraftToModerate>();
            ImportNewAircraftCommand = new BaseCommand(Navigation.NavigateToTestAircraft);
        }

        /// <summary>
        /// The service call runs on the calling thread. On failure the message is shown on the UI
        /// thread and the current list is left as it was.
        /// </summary>
        void Load()
        {
            List<AircraftAddon> addons;
            try { addons = GlobalData.Instance.SoapClient.GetAircraftAddonsToModerate(); }
            catch (Exception e)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    System.Windows.MessageBox.Show(e.Message);
                });
                return;
            }
           
          

            // The list is rebuilt on the UI thread. Unmoderated addons come first, then moderated
            // ones, and each group is sorted by latest test flight, newest first. Example: A
            // (unmoderated, tested day 1), B (moderated, day 3) and C (unmoderated, day 2) display
            // as C, A, B.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                AircraftAddons.Clear();

                var first = addons.Where(c => !c.LastModerationDate.HasValue).OrderByDescending(c => c.LastTestFlightDate).Select(r => new VMAircraftToModerate(r)).ToList();
                AircraftAddons.AddRange(first);

                var second = addons.Where(c => c.LastModerationDate.HasValue).OrderByDescending(c => c.LastTestFlightDate).Select(r => new VMAircraftToModerate(r)).ToList();
                AircraftAddons.AddRange(second);
            });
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

        public override bool ShouldAutoRefresh()
        {
            return false;
        }
    }
}
