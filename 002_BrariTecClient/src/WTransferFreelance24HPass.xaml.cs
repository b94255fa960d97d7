using System;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WTransferFreelance24HPass.xaml
    /// </summary>
    public partial class WTransferFreelance24HPass : WindowBase
    {
        /// <summary>
        /// The view model gets this window so it can set its DialogResult and close it; the caller
        /// reads the transferred quantity back from the DataContext.
        /// </summary>
        public WTransferFreelance24HPass(string companyName, Guid toUserId)
        {
            InitializeComponent();
            VMTransferFreelance24HPass vm = new VMTransferFreelance24HPass(this, companyName, toUserId);
            DataContext = vm;
            vm.Init();
        }
    }
}
