/*
 * Lobby page that builds and loads its lobby view model on construction and treats each later
 * return to visibility as a sign-out, stopping the sim link, disconnecting from the world server,
 * resetting flight tracking and silencing ambiance.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGLobby : Page
    {
        public PGLobby(bool isFirstLoad)
        {
            InitializeComponent();

            this.IsVisibleChanged += PGLobby_IsVisibleChanged;

            var vm = new VMLobby(isFirstLoad);
            this.DataContext = vm;
            // Load starts its work on a worker thread, so the constructor returns while the lobby
            // still shows its loader.
            vm.Load();
        }

        private bool _init;
        private void PGLobby_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // _init makes the first visibility change after construction a no-op; only later
            // hidden-to-visible transitions run the teardown.
            if (_init && (bool)e.NewValue == true && (bool)e.OldValue == false)
            {
                // logoff
                GlobalData.Instance.SimLinkManager.StopConnectToSim();
                GlobalData.Instance.TCPWorld.Disconnect();
                VMFlightTracking2.Instance.Reset();
                AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Silence);
            }
            _init = true;
        }

        private void GettingStarted_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://wiki.example", true);
        }

        private void ExtendSubscription_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExtendSubscriptionWeb();
        }

        private void FreeTrial_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as VMLobby;
            vm.StartFreeTrialCommand.Execute(null);
        }
    }
}
