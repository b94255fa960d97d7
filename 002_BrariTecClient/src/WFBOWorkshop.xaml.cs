/*
 * Window that creates its view model for the given FBO id, starts its load via Init, then binds
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class WFBOWorkshop : WindowBase
    {
        public WFBOWorkshop(Guid fboId)
        {
            this.InitializeComponent();

            VMFBOWorkshop vm = new VMFBOWorkshop(fboId, this);
            vm.Init();
            DataContext = vm;
        }
    }
}
