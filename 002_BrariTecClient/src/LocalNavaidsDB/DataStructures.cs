using System;
using System.Linq;

namespace BrariTec.Client.LocalNavaidsDB
{
    [System.Serializable]
    public class Leg : System.ComponentModel.INotifyPropertyChanged
    {
        #region Atributes
        private NavObject _navObjectBegin;
        private NavObject _navObjectEnd;
        private int _distance;
        private short _heading;
        private Int32 _MSA;
        #endregion

        #region INotifyPropertyChanged members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the Leg beginning NavObject.
        /// </summary>
        public NavObject NavObjectBegin
        {
            get
            {
                return _navObjectBegin;
            }
            set
            {
                _navObjectBegin = value;
            }
        }

        /// <summary>
        /// Returns the Leg end NavObject.
        /// </summary>
        public NavObject NavObjectEnd
        {
            get
            {
                return _navObjectEnd;
            }
            set
            {
                _navObjectEnd = value;
            }
        }

        /// <summary>
        /// Returns the distance between the NavObjectBegin and the NavObjectEnd.
        /// </summary>
        public int Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
                OnPropertyChanged("Distance");
            }
        }

        public short Heading
        {
            get
            {
                return _heading;
            }
            set
            {
                _heading = value;
                OnPropertyChanged("Heading");
            }
        }

        public Int32 MSA
        {
            get
            {
                return _MSA;
            }
            set
            {
                _MSA = value;
                OnPropertyChanged("MSA");
            }
        }
        #endregion

        #region Constructors

        public Leg()
        {

        }
        #endregion

        /// <summary>
        /// This member method will load the Leg from the BinaryReader passed as the parameter.
        /// </summary>
        /// <param name="rd"> A System.IO.BinaryReader associated to an open file</param>
        public virtual void Load(System.IO.BinaryReader rd)
        {
            // Fields are read in the same order Save writes them: distance as Int32, heading as
            // Int16, MSA as Int32. Next come each endpoint's type and body.
            _distance = rd.ReadInt32();
            _heading = rd.ReadInt16();
            _MSA = rd.ReadInt32();

            // Saved as Int32 but read back as UInt32; both take four bytes.
            switch ((NavObject.NavObjectType)rd.ReadUInt32())
            {
                case NavObject.NavObjectType.NDB:
                case NavObject.NavObjectType.VOR:
                    _navObjectBegin = new Navaid();
                    break;
                case NavObject.NavObjectType.APT:
                    _navObjectBegin = new Airport();
                    break;
                case NavObject.NavObjectType.FIX:
                    _navObjectBegin = new WayPoint();
                    break;
                // For an Unknown type no object is created, so the Load call that follows would
                // find the endpoint null.
                case NavObject.NavObjectType.Unknown:
                    break;
            }
            _navObjectBegin.Load(rd);

            switch ((NavObject.NavObjectType)rd.ReadUInt32())
            {
                case NavObject.NavObjectType.NDB:
                case NavObject.NavObjectType.VOR:
                    _navObjectEnd = new Navaid();
                    break;
                case NavObject.NavObjectType.APT:
                    _navObjectEnd = new Airport();
                    break;
                case NavObject.NavObjectType.FIX:
                    _navObjectEnd = new WayPoint();
                    break;
                case NavObject.NavObjectType.Unknown:
                    break;
            }
            _navObjectEnd.Load(rd);
        }

        /// <summary>
        /// This member method will write the Leg to the BinaryWriter passed as the parameter.
        /// </summary>
        /// <param name="wr"> A System.IO.BinaryWriter associated to an open file</param>
        public virtual void Save(System.IO.BinaryWriter wr)
        {
            wr.Write(_distance);
            wr.Write(_heading);
            wr.Write(_MSA);

            //save the object begin and the object end;
            wr.Write((Int32)_navObjectBegin.ObjectType);
            _navObjectBegin.Save(wr);
            wr.Write((Int32)_navObjectEnd.ObjectType);
            _navObjectEnd.Save(wr);
        }
    }

    [System.Serializable]
    public class Airport : NavObject, System.ComponentModel.INotifyPropertyChanged
    {
        #region Atributes
        private System.Collections.ObjectModel.ObservableCollection<Runway> _runways = new System.Collections.ObjectModel.ObservableCollection<Runway>();
        #endregion

        #region Constructors
        public Airport()
        {
            ObjectType = NavObject.NavObjectType.APT;
        }
        #endregion

        /// <summary>
        /// This member will return the runways of the airport.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Runway> Runways
        {
            get
            {
                return _runways;
            }
        }

        /// <summary>
        /// This member method will load the Airport from the BinaryReader passed as the parameter.  An Airport will call NavObject.Load first and then 
        /// load all its RUnways.
        /// </summary>
        /// <param name="rd"> A System.IO.BinaryReader associated to an open file</param>
        public override void Load(System.IO.BinaryReader rd)
        {
            base.Load(rd);
            int runcount = rd.ReadInt32();
            for (int i = 0; i < runcount; i++)
            {
                var run = new Runway(this);
                run.Load(rd);
                _runways.Add(run);
            }
        }

        /// <summary>
        /// This member method will save the Airport to the BinaryWriter passed as the parameter.  An Airport will call NavObject.Save first and then 
        /// save all its RUnways.
        /// </summary>
        /// <param name="wr"> A System.IO.BinaryWriter associated to an open file</param>
        public override void Save(System.IO.BinaryWriter wr)
        {
            base.Save(wr);
            wr.Write(_runways.Count);
            foreach (Runway run in _runways)
                run.Save(wr);
        }
    }
}
