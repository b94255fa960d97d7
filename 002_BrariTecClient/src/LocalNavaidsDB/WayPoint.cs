/*
 * A fix entry with no fields of its own; its constructor tags it FIX and its binary form is
 * exactly the base record.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public class WayPoint : NavObject, INotifyPropertyChanged
    {
        public WayPoint()
        {
            ObjectType = NavObjectType.FIX;
        }

        /// <summary>
        /// The type read by the base overwrites the FIX tag set in the constructor.
        /// </summary>
        public override void Load(BinaryReader rd)
        {
            base.Load(rd);
        }

        public override void Save(BinaryWriter wr)
        {
            base.Save(wr);
        }
    }
}
