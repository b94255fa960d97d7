/*
 * A TextBlock subclass with no added members; construction just calls the base.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class BrariTecTextBlockNoStyle : TextBlock
    {
        #region Constructor
        public BrariTecTextBlockNoStyle() : base()
        {
        }
        #endregion
    }
}
