/*
 * Window hosting VMBaseCampInstall: the kit constructor creates the view model and starts its
 * loading, and the first size change with a nonzero map width hands the map over once, guarded by
 * _inited.
 */
using BrariTec.Api;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WBaseCampInstall.xaml
    /// </summary>
    public partial class WBaseCampInstall : Window
    {
        private VMBaseCampInstall _vm;

        private bool _inited = false;

        public WBaseCampInstall()
        {
            InitializeComponent();
        }

        public WBaseCampInstall(System.Guid constructionKitId) : this()
        {
            _vm = new VMBaseCampInstall(constructionKitId, this);
            _vm.Init();
            DataContext = _vm;
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!_inited && Map.Width != 0)
            {
                (DataContext as VMBaseCampInstall).SetMap(Map);
                _inited = true;
            }
        }
    }
}
