/*
 * Declares VMFBOBuyFuel, a BaseViewModel subclass built through a parameterless constructor.
 */
using Telerik.Windows.Controls;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrariTec.Client
{
    public class VMFBOBuyFuel : BaseViewModel
    {

        public VMFBOBuyFuel()
        {
        }

    }

}
