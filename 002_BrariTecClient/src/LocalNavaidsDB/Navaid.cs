/*
 * A radio navigation aid record that extends the base entry with frequency, range and a DME flag.
 * Its binary form is the base fields followed by those three values in that order.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public class Navaid : NavObject, INotifyPropertyChanged
    {
        private float _frequency;
        private int _range;
        private bool _hasDme;

        public Navaid()
        {

        }

        /// <summary>
        /// Must mirror Save: a single, an int32 and a boolean, read after the base fields.
        /// </summary>
        public override void Load(BinaryReader rd)
        {
            base.Load(rd);

            _frequency = rd.ReadSingle();
            _range = rd.ReadInt32();
            _hasDme = rd.ReadBoolean();

        }

        public override void Save(BinaryWriter wr)
        {
            base.Save(wr);

            wr.Write(_frequency);
            wr.Write(_range);
            wr.Write(_hasDme);
        }

        public float Frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                _frequency = value;
                OnPropertyChanged("Frequency");
            }
        }

        public int Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
                OnPropertyChanged("Range");
            }
        }

        public bool HasDme
        {
            get
            {
                return _hasDme;
            }
            set
            {
                _hasDme = value;
                OnPropertyChanged("HasDme");
            }
        }
    }
}
