/*
 * A bindable cluster of aircraft shown at one map location, with an optional ICAO label and a
 * command that flips whether its list is expanded. Only TelerikLocation and ExpandList raise
 * change notifications.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMAircraftsGroup : BaseViewModel
    {
        private Location _telerikLocation;
        private bool _expandList;

        public Location TelerikLocation
        {
            get { return _telerikLocation; }
            set
            {
                _telerikLocation = value;
                OnPropertyChanged("TelerikLocation");
            }
        }
        public bool ExpandList
        {
            get { return _expandList; }
            set
            {
                _expandList = value;
                OnPropertyChanged("ExpandList");
            }
        }
        public string ICAO { get; set; }
        public int AircraftsCount { get; set; }
        public BaseCommand ToggleExpandListCommand { get; set; }
        public List<VMGlobalAircraft> Aircrafts { get; set; }

        public VMAircraftsGroup(List<VMGlobalAircraft> aircrafts, Location loc, string icao)
        {
            this.ICAO = icao;
            this.Aircrafts = aircrafts;
            this.TelerikLocation = loc;
            // The count is copied once here, so later edits to the Aircrafts list do not change
            // it.
            this.AircraftsCount = aircrafts.Count;
            this.ToggleExpandListCommand = new BaseCommand(this.ToggleExpandList);
        }



        /// <summary>
        /// Runs through ToggleExpandListCommand; going through the property raises the ExpandList
        /// notification the view binds to.
        /// </summary>
        private void ToggleExpandList()
        {
            this.ExpandList = !this.ExpandList;
        }
    }
}
