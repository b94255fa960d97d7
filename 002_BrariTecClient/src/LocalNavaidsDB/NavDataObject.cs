/*
 * Abstract base for navigation items that stores identity, position, elevation and magnetic
 * variation. Each property setter raises PropertyChanged with the property's name so bound views
 * refresh. ComputeDefaultMagVar derives the variation from the stored latitude and longitude,
 * using one of three fixed polynomial fits chosen by the coordinate box the point lies in. It
 * keeps only its own fields and event and calls no other type of the document.
 */
using System;

using System.ComponentModel;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public abstract class NavDataObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        private string _id;
        private string _name;
        private double _longitude;
        private double _latitude;
        private int _elevation;
        private float _magVar;

        public NavDataObject()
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
        /// Writes _magVar directly instead of through the MagVar setter, so no PropertyChanged is
        /// raised for it. Latitude and longitude must already be set, since they are the only
        /// inputs.
        /// </summary>
        public void ComputeDefaultMagVar()
        {
            double lat = _latitude;
            double lon = _longitude;
            double ret;

            // Both bounds of each box are exclusive and the longitudes are tested as positive
            // numbers. Example: lat 40, lon 100 uses the first fit; lat 60, lon 150 uses the
            // second; lat 50 exactly, or any negative longitude, falls through to the world fit.
            if (lat > 24 && lat < 50 && lon > 66 && lon < 125)
            {
                // WMM US
                ret = -65.6811 + 0.99 * lat + 0.0128899 * Math.Pow(lat, 2)
                    - 9.05928E-05 * Math.Pow(lat, 3) + 2.87622 * lon - 0.0116268 * lat * lon
                      - 6.03925E-06 * Math.Pow(lat, 2) * lon - 0.0389806 * Math.Pow(lon, 2)
                      - 4.03488E-05 * lat * Math.Pow(lon, 2) + 0.000168556 * Math.Pow(lon, 3);
            }
            else if (lat > 54 && lon > 130 && lon < 172)
            {
                // WMM USSR
                ret = 618.854 + 2.76049 * lat - 0.556206 * Math.Pow(lat, 2)
                      + 0.00251582 * Math.Pow(lat, 3) - 12.7974 * lon + 0.408161 * lat * lon
                      + 0.000434097 * Math.Pow(lat, 2) * lon - 0.00602173 * Math.Pow(lon, 2) -
                      0.00144712 * lat * Math.Pow(lon, 2)
                      + 0.000222521 * Math.Pow(lon, 3);
            }
            else
            {
                // WMM World
                ret = 0.104768771667158E+02 - 0.507385322418858E+00 * lon + 0.753170031703826E-02 * Math.Pow(lon, 2)
                      - 0.14059620392474800E-04 * Math.Pow(lon, 3) - 0.53556069996235E+00 * lat + 0.1543488080699550E-01 * lat * lon
                      - 0.807756425110592E-04 * lat * Math.Pow(lon, 2) + 0.976887198864442E-02 * Math.Pow(lat, 2) - 0.259163929798334E-03 * Math.Pow(lat, 2) * lon
                      - 0.369056939266123E-04 * Math.Pow(lat, 3);
            }

            // The double result is narrowed to float with no rounding.
            _magVar = (float)ret;
        }
    }
}
