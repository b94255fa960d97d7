/*
 * Fetches the aircraft classes prepared for a tree view from the API in Init and exposes them as
 * Data, raising a change notice so bound views refill.
 */
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VMAircraftClassesMap : BaseViewModel
    {
        private List<AircraftClassForTree> _data;
        public AircraftTree Tree { get; set; }
        public List<AircraftClassForTree> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                OnPropertyChanged("Data");
            }
        }
        public override void Init()
        {
            var tree = GlobalData.Instance.SoapClient.GetAircraftClassesForTree();
            Data = tree.AircraftClassesForTree;
        }
    }
}
