/*
 * A window bound to a VMRetryConnection that stops the view model's timer when the window closes,
 * so the timer does not outlive it.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client.Views
{
    public partial class WRetryConnection : WindowBase
    {
        VMRetryConnection _vm;

        public WRetryConnection(VMRetryConnection vm)
        {
            _vm = vm;
            InitializeComponent();
            this.DataContext = vm;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _vm.StopTimer();
        }
    }
}
