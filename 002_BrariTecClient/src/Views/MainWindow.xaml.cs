using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// The application window (App.xaml StartupUri). It hosts the navigation control, whose frame
    /// every page is shown in, and the chat, radio, simulator status and world event widgets.
    /// </summary>
    public partial class MainWindow : WindowBase
    {
        /// <summary>
        /// The navigation control's frame, the one Navigation.Init was given, so pages shown
        /// through either share one frame.
        /// </summary>
        public Frame Frame => NavigationControl.Frame;

        public MainWindow()
        {
            InitializeComponent();
            GlobalData.Instance.MainWindow = this;
            DataContext = VMNavigation.Instance;
            VMNavigation.Instance.UCWorldEventXmasProgress = XmasProgress;

            // Placement saved on the last close.
            Top = LocalConf.Current.Top;
            Left = LocalConf.Current.Left;
            Width = LocalConf.Current.Width;
            Height = LocalConf.Current.Height;
            if (LocalConf.Current.Maximized)
            {
                WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// The first page opens once the window is shown, so its handle exists before a simulator
        /// connector hooks it. A saved access token skips the sign-in page.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            App.UpdateTitle();

            if (LocalConf.Current.EnableMSFSInGamePanel && !App.VA_EXE)
            {
                IntegratedHttpServer.Instance.Start();
                try
                {
                    WebSocketServer.Instance.Listen(BrariTec.Environment.Env.WEBSOCKET_LOCAL_PORT);
                }
                catch (Exception ex)
                {
                    App.LogException(ex, "WEBSOCKET-LISTEN");
                }
            }

            if (AuthenticationBusiness.ShouldLogin())
            {
                Navigation.NavigateToLogin();
            }
            else
            {
                Navigation.NavigateToLobby(true);
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            LocalConf.Current.Maximized = WindowState == WindowState.Maximized;
            // RestoreBounds keeps the normal size while the window is maximized.
            Rect bounds = WindowState == WindowState.Normal ? new Rect(Left, Top, Width, Height) : RestoreBounds;
            LocalConf.Current.Top = bounds.Top;
            LocalConf.Current.Left = bounds.Left;
            LocalConf.Current.Width = bounds.Width;
            LocalConf.Current.Height = bounds.Height;
            LocalConf.Current.Save(true);
        }
    }
}
