/*
 * Window that shows a tour's missions on a map. VMTourMap fetches the missions on a background
 * thread and, on success, exposes them as a VMMissions2. When that object becomes the map's
 * DataContext, the window hands it the map and starts its Init on another background thread. A
 * failed request shows the server's message and closes the window.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;
using Windows = System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WTourMap.xaml
    /// </summary>
    public partial class WTourMap : Windows.Window
    {
        public WTourMap(Guid tourId)
        {
            InitializeComponent();
            // The map is configured before the view model is created, and the view model starts
            // loading immediately in its constructor.
            Helper.SetupMap(this.map);
            this.DataContext = new VMTourMap(tourId, this);
        }

        /// <summary>
        /// The tour's missions view model arrives once its missions are loaded; it gets the map
        /// (it reads the visible area when it loads the airports) and then shows the missions.
        /// </summary>
        private void map_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VMMissions2 vm = this.map.DataContext as VMMissions2;
            if (vm != null)
            {
                vm.SetupMap(this.map);
                new ThreadCatch(vm.Init).Start();
            }
        }
    }

    public class VMTourMap : BaseViewModel
    {
        #region Properties

        private bool _showLoader;
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }
        private VMMissions2 _missionsDataContext;
        public VMMissions2 MissionsDataContext
        {
            get
            {
                return _missionsDataContext;
            }
            set
            {
                _missionsDataContext = value;
                OnPropertyChanged(nameof(MissionsDataContext));
            }
        }

        #endregion

        #region Attributes

        private Guid _tourId;
        private Window _window;
        #endregion

        public VMTourMap(Guid tourId, Window window)
        {
            _tourId = tourId;
            _window = window;
            Load();
        }

        private void Load()
        {
            ShowLoader = true;
            ThreadCatch tc = new ThreadCatch(() =>
            {
                var res = SoapClient.GetTourMissions(AccessParams, CurrentCompany.Id, _tourId);
                if (res.IsOk)
                {
                    var missions = res.Content;
                    // MissionsDataContext is assigned before InitWithMissions runs, so its change
                    // notification fires while the missions are still being loaded into the
                    // object.
                    MissionsDataContext = new VMMissions2();
                    MissionsDataContext.InitWithMissions(missions);
                }
                else
                {
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // On failure, the server's message is shown in a box owned by the main
                        // window, and this window is closed on the UI thread.
                        MessageBox.Show(Windows.Application.Current.MainWindow, res.Message);
                        _window.Close();
                    });
                }

                // The loader is hidden on both the success path and the failure path.
                ShowLoader = false;
            });
            tc.Start();
        }
    }
}
