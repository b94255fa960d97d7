/*
 * A WPF Button subclass adding no behavior of its own.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class BrariTecButton : Button
    {
        #region Constructor
        public BrariTecButton() : base()
        {
        }
        #endregion
    }
}
