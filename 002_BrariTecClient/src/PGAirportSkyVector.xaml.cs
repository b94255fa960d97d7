/*
 * Shows an airport page from SkyVector in an embedded web browser. The constructor builds a view
 * model for the airport ID, sets a loading status, marks the view model busy and calls Browse.
 * When the view model reports a new Url, the browser navigates there. Once navigation completes,
 * script errors are silenced, busy is cleared and the status text is emptied.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;

namespace BrariTec.Client
{
    public partial class PGAirportSkyVector : PGBase
    {
        AirportDetailsViewModel _viewModel;

        public PGAirportSkyVector(string AirportID)
        {
            InitializeComponent();
            _viewModel = new AirportDetailsViewModel(AirportID);
            DataContext = _viewModel;

            VMNavigation.Instance.Status = "Loading page from SkyVector, please wait...";

            //page url will change
            _viewModel.PropertyChanged += Vm_PropertyChanged;
            // The handler is attached before Browse runs, so a Url that Browse sets at once still
            // reaches the browser; IsBusy stays true until browser_Navigated.
            _viewModel.IsBusy = true;
            _viewModel.Browse();
        }

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Url")
                browser.Navigate(_viewModel.Url);
        }

        /// <summary>
        /// Hides the script errors of the web browser
        /// </summary>
        public void HideScriptErrors(System.Windows.Controls.WebBrowser wb, bool Hide)
        {
            // Reaches the browser's internal COM object through a non-public field by reflection
            // and sets its Silent property; if the field or its value is null, the method returns
            // with no effect.
            FieldInfo fiComWebBrowser = typeof(System.Windows.Controls.WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiComWebBrowser == null)
                return;

            object objComWebBrowser = fiComWebBrowser.GetValue(wb);
            if (objComWebBrowser == null)
                return;
            objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { Hide });
        }

        private void browser_Navigated(object sender, NavigationEventArgs e)
        {
            HideScriptErrors(browser, true);

            _viewModel.IsBusy = false;
            VMNavigation.Instance.Status = string.Empty;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // GetNavigationService returns null unless the page sits in a navigation host, so it
            // is read once the page has loaded.
            Navigation.NavigationService = NavigationService.GetNavigationService(this);
        }
    }
}
