/*
 * Abstract base for every navigation database entry. It holds identity, coordinates, elevation,
 * magnetic variation, country code and a type tag, serializes them in a fixed field order, and
 * raises PropertyChanged from each setter. Subclasses override Load and Save, call the base first
 * and then append their own fields, so every record on disk is the base fields followed by the
 * subclass tail. It also formats coordinates as degrees and decimal minutes and exposes them as a
 * Telerik map Location.
 */
using System;
using System.IO;
using System.ComponentModel;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public abstract class NavObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The numeric values are what Save writes to disk, so renumbering members changes how
        /// existing files are read.
        /// </summary>
        public enum NavObjectType
        {
            NDB = 0,
            VOR = 1,
            APT = 2,
            RWY = 3,
            FIX = 4,
            Unknown = 5
        }

        private string _id;
        private string _name;
        private double _longitude;
        private double _latitude;
        private int _elevation;
        private float _magVar;
        private NavObjectType _navObjectType;
        private Location _telerikLocation = new Location();

        /// <summary>
        /// Country code defaults to empty, but ID and Name start null. They must be set before
        /// Save, because BinaryWriter.Write throws ArgumentNullException on a null string.
        /// </summary>
        private string _countryCode = "";

        /// <summary>
        /// Reads fields straight into the backing fields, in the order Save writes them, so loading
        /// raises no PropertyChanged events.
        /// </summary>
        public virtual void Load(BinaryReader rd)
        {
            _id = rd.ReadString();
            _name = rd.ReadString();
            _longitude = rd.ReadDouble();
            _latitude = rd.ReadDouble();
            _elevation = rd.ReadInt32();
            _magVar = rd.ReadSingle();
            _countryCode = rd.ReadString();
            // The type tag is written as an int and read back as UInt32. Both use the same four
            // bytes, so the values 0 to 5 survive the round trip.
            _navObjectType = (NavObjectType)rd.ReadUInt32();
        }

        public virtual void Save(BinaryWriter wr)
        {
            wr.Write(_id);
            wr.Write(_name);
            wr.Write(_longitude);
            wr.Write(_latitude);
            wr.Write(_elevation);
            wr.Write(_magVar);
            wr.Write(_countryCode);
            wr.Write((int)_navObjectType);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        public NavObject()
        {

        }

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        public string CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                _countryCode = value;
                OnPropertyChanged("CountryCode");
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public NavObjectType ObjectType
        {
            get
            {
                return _navObjectType;
            }
            set
            {
                _navObjectType = value;
                OnPropertyChanged("ObjectType");
            }
        }

        public double Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
                OnPropertyChanged("Longitude");
            }
        }

        public double Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
                OnPropertyChanged("Latitude");
            }
        }

        /// <summary>
        /// The multiply and divide by 100 cancel out, leaving the fraction times 60. Example: -73.5
        /// gives abs 73.5, whole degrees 73, minutes 30, so "W73° 30". Exactly 0 counts as east.
        /// </summary>
        public string Longitude60
        {
            get
            {
                double longitude = Math.Abs(_longitude);
                int lon = (int)longitude;
                double minutes = Math.Round(((longitude - lon) * 100 * 60) / 100, 4);
                if (_longitude < 0)
                {
                    return "W" + lon.ToString() + "\u00b0" + " " + minutes.ToString();
                }
                else
                {
                    return "E" + lon.ToString() + "\u00b0" + " " + minutes.ToString();
                }
            }
        }

        /// <summary>
        /// Same conversion as Longitude60; negative values give S, and 0 or positive values give N.
        /// </summary>
        public string Latitude60
        {
            get
            {
                double latitude = Math.Abs(_latitude);
                int lat = (int)latitude;
                double minutes = Math.Round(((latitude - lat) * 100 * 60) / 100, 4);

                if (_latitude < 0)
                {
                    return "S" + lat.ToString() + "\u00b0" + " " + minutes.ToString();
                }
                else
                {
                    return "N" + lat.ToString() + "\u00b0" + " " + minutes.ToString();
                }
            }
        }

        /// <summary>
        /// Copies the current latitude and longitude in on every read, so the map position always
        /// matches the latest setter values.
        /// </summary>
        public Location TelerikLocation
        {
            get
            {
                _telerikLocation.Latitude = _latitude;
                _telerikLocation.Longitude = _longitude;
                return _telerikLocation;
            }
        }

        public int Elevation
        {
            get
            {
                return _elevation;
            }
            set
            {
                _elevation = value;
                OnPropertyChanged("Elevation");
            }
        }

        public float MagVar
        {
            get
            {
                return _magVar;
            }
            set
            {
                _magVar = value;
                OnPropertyChanged("MagVar");
            }
        }

        /// <summary>
        /// Uses the IGRF05 model at today's date, passing longitude before latitude, then rounds to
        /// one decimal (3.456 becomes 3.5). It sets the field directly, so no PropertyChanged is
        /// raised.
        /// </summary>
        public void ComputeDefaultMagVar()
        {
            MagField mg = new MagField();
            _magVar = (float)mg.GetMagVar(DateTime.Now, _longitude, _latitude, MagField.model.IGRF05);
            _magVar = (float)Math.Round(_magVar, 1);
        }
    }
}
