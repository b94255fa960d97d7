/*
 * A runway record tied to the airport it belongs to. It adds magnetic and ILS headings, length,
 * ILS presence and frequency, and threshold elevation to the base navigation fields. Its binary
 * form is the base fields followed by those six values. The Airport back reference is not part of
 * that form, so whoever creates a runway sets it through the only constructor, which also tags the
 * object as a runway.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public class Runway : NavObject, INotifyPropertyChanged
    {

        private int _magneticHeading;
        private int _ilsMagneticHeading;
        private int _length;
        private bool _hasIls;
        private float _ilsFrequency;
        private int _thresholdElevation;
        private int _width;

        /// <summary>
        /// Reads int, int, int, bool, single, int after the base fields. _width is neither read nor
        /// written.
        /// </summary>
        public override void Load(BinaryReader rd)
        {
            base.Load(rd);

            _magneticHeading = rd.ReadInt32();
            _ilsMagneticHeading = rd.ReadInt32();
            _length = rd.ReadInt32();
            _hasIls = rd.ReadBoolean();
            _ilsFrequency = rd.ReadSingle();
            _thresholdElevation = rd.ReadInt32();
        }

        public override void Save(BinaryWriter wr)
        {
            base.Save(wr);
            wr.Write(_magneticHeading);
            wr.Write(_ilsMagneticHeading);
            wr.Write(_length);
            wr.Write(_hasIls);
            wr.Write(_ilsFrequency);
            wr.Write(_thresholdElevation);
        }

        /// <summary>
        /// Back reference to the owning airport; the view model follows it to select the parent
        /// when a runway is selected.
        /// </summary>
        public Airport Airport { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so every runway is created with an airport
        /// argument, which the importer passes as-is even when it is null.
        /// </summary>
        public Runway(Airport airport)
        {
            Airport = airport;
            ObjectType = NavObjectType.RWY;
        }

        public int MagneticHeading
        {
            get
            {
                return _magneticHeading;
            }
            set
            {
                _magneticHeading = value;
                OnPropertyChanged("MagneticHeading");
            }
        }

        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
                OnPropertyChanged("Length");
            }
        }

        public bool HasIls
        {
            get
            {
                return _hasIls;
            }
            set
            {
                _hasIls = value;
                OnPropertyChanged("HasIls");
            }
        }

        public float IlsFrequency
        {
            get
            {
                return _ilsFrequency;
            }
            set
            {
                _ilsFrequency = value;
                OnPropertyChanged("IlsFrequency");
            }
        }

        /// <summary>
        /// Zero means no ILS frequency and shows as an empty string. Otherwise the float's default
        /// ToString is used, e.g. 110.3 becomes "110.3".
        /// </summary>
        public string IlsFrequencyDisplay
        {
            get
            {
                if (_ilsFrequency == 0)
                {
                    return string.Empty;
                }
                return _ilsFrequency.ToString();
            }
        }

        public int IlsMagneticHeading
        {
            get
            {
                return _ilsMagneticHeading;
            }
            set
            {
                _ilsMagneticHeading = value;
                OnPropertyChanged("IlsMagneticHeading");
            }
        }

        public int ThresholdElevation
        {
            get
            {
                return _thresholdElevation;
            }
            set
            {
                _thresholdElevation = value;
                OnPropertyChanged("ThresholdElevation");
            }
        }
    }
}
