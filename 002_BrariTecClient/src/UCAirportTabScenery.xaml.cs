/*
 * Its only behaviour is loading the XAML-declared layout when the control is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public partial class UCAirportTabScenery : UserControl
    {
        public UCAirportTabScenery()
        {
            InitializeComponent();
        }
    }
}
