/*
 * Declares a BaseViewModel subclass built from an aircraft, whether the exam was passed, and how
 * many of the assignments were passed.
 */
using Newtonsoft.Json.Linq;
using BrariTec.Api;
using System.Windows;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Newtonsoft.Json;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace BrariTec.Client
{
    public class VMCheckrideDebrief : BaseViewModel
    {



        public VMCheckrideDebrief(Aircraft aircraft, bool examPassed, int howManyPassedAssignements, int howManyAssignements)
        {
        }

    }

}
