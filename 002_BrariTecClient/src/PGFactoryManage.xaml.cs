/*
 * Code-behind for a factory management page: it stores the injected view model, binds it as the
 * data context, hands it the page's Canvas, and forwards canvas mouse moves and releases to it, so
 * the view model holds the drawing and interaction logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGFactoryManage.xaml
    /// </summary>
    public partial class PGFactoryManage : PGBase
    {
        private VMFactoryManage _vm;
        public PGFactoryManage(VMFactoryManage vm)
        {
            this._vm = vm;
            InitializeComponent();
            this.DataContext = vm;
            vm.SetCanvas(this.Canvas);
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            this._vm.OnCanvasMouseMouve(e);
        }

        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this._vm.OnCanvasMouseUp(e);
        }
        public override string GetDetachableWindowPageId()
        {
            // Appending the factory id gives each factory's page its own id, so detached windows
            // for different factories are told apart.
            return $"{base.GetDetachableWindowPageId()}_{this._vm.FactoryId}";
        }
    }
}
