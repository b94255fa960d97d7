/*
 * A control that builds its own view model for requesting an efficiency forecast of a hunting-camp
 * machine at a chosen airport. Setting Airport enables or disables the forecast button through the
 * OnPropertyChanged override. The command runs the server request on a background thread. It shows
 * the loader while the request runs and stores the returned machine for display.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCHuntingCampSpecificData : UserControl
    {
        public UCHuntingCampSpecificData()
        {
            InitializeComponent();
            // The control creates its own view model here, so a DataContext set from outside is
            // replaced.
            DataContext = new VMHuntingCampSpecificData();
        }
    }


    public class VMHuntingCampSpecificData : BaseViewModel
    {

        private Airport _airport;
        public Airport Airport
        {
            get { return _airport; }
            set
            {
                _airport = value;
                OnPropertyChanged(nameof(Airport));
            }
        }

        private bool _enableButton;
        public bool EnableButton
        {
            get { return _enableButton; }
            set
            {
                _enableButton = value;
                OnPropertyChanged(nameof(EnableButton));
            }
        }

        private bool _showLoader;
        public bool ShowLoader
        {
            get { return _showLoader; }
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        private Machine _forecastMachine;
        public Machine ForecastMachine
        {
            get { return _forecastMachine; }
            set
            {
                _forecastMachine = value;
                OnPropertyChanged(nameof(ForecastMachine));
            }
        }

        /// <summary>
        /// Bound command that runs GetEfficiencyForecast.
        /// </summary>
        public BaseCommand GetEfficiencyForecastCommand { get; set; }

        public VMHuntingCampSpecificData()
        {
            GetEfficiencyForecastCommand = new BaseCommand(GetEfficiencyForecast);
        }

        /// <summary>
        /// Does nothing without an airport. Otherwise the company id, the hunting-camp machine type
        /// and the airport id are sent, and the result's content is stored whatever its status.
        /// </summary>
        private void GetEfficiencyForecast()
        {
            if (Airport == null)
            {
                return;
            }

            ShowLoader = true;

            ThreadCatch thread = new ThreadCatch(() =>
            {
                WSBrariTecResult<Machine> result = SoapClient.GetMachineEffiencyForecast(AccessParams, CurrentCompany.Id, MachineTypeShortId.HuntingCamp, Airport.Id);
                ForecastMachine = result.Content;
                ShowLoader = false;
            });

            thread.Start();
        }

        /// <summary>
        /// Keeps EnableButton in step with Airport. The button is enabled exactly when an airport
        /// is set, including when it is set back to null.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Airport))
            {
                EnableButton = Airport != null;
            }
        }
    }
}
