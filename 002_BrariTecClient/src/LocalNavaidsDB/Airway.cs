/*
 * Represents a named airway as an ordered, observable list of legs and reads or writes it to a
 * binary stream. Load and Save use the same layout: the name string, an Int32 leg count, then each
 * leg's own data in order.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public class Airway : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propName) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propName)); }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        private ObservableCollection<Leg> _legs = new ObservableCollection<Leg>();
        public ObservableCollection<Leg> Legs
        {
            get { return _legs; }
        }

        public Airway()
        {
        }

        public void Load(BinaryReader rd)
        {
            // Setting the field directly raises no PropertyChanged for Name. Loaded legs are
            // appended to any that are already present.
            _name = rd.ReadString();
            int count = rd.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var leg = new Leg();
                leg.Load(rd);
                _legs.Add(leg);
            }
        }

        public void Save(BinaryWriter wr)
        {
            wr.Write(_name);
            // The count comes before the legs so that Load knows how many to read back.
            wr.Write(_legs.Count);
            foreach (var leg in _legs)
            {
                leg.Save(wr);
            }
        }
    }
}
