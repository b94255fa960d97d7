/*
 * Base window that swaps in a separate icon when the application runs as its VA build.
 */
using System.Windows;

namespace BrariTec.Client
{
    public class WindowBase : Window
    {

        public WindowBase()
        {
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // Runs after base initialization, so it overrides any icon the XAML set.
            if (App.VA_EXE)
                this.Icon = App.ImageSourceFromPath("/BrariTecCompany_VA.ico");
        }
    }
}
