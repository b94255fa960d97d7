/*
 * A standalone window that shows a Page in its Frame and remembers its size, position and state
 * per id in a JSON file. The constructor restores these values when the file exists, ignoring any
 * read or parse error. OnClosed writes them back, again ignoring errors, then tells Navigation the
 * window is gone. Two buttons toggle auto-scale, which moves MainGrid into a Viewbox at a fixed
 * 1600 by 900 layout and records the choice in LocalConf. SetButtons keeps button visibility in
 * step with the current mode.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client.Views
{
    public partial class WDetachable : WindowBase
    {
        #region attributes
        private string _configFilePath;
        bool _inAutoScaleMode;

        #endregion
        public string Id { get; set; }

        #region constructors
        public WDetachable(string id)
        {
            InitializeComponent();
            Id = id;
            // The id picks the config file, so windows opened with the same id share one saved
            // placement.
            _configFilePath = FilesBusiness.DetachableWindowConfigFile(id);

            // A missing, unreadable or malformed file leaves the XAML default placement.
            try
            {
                if (File.Exists(_configFilePath))
                {
                    var config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(_configFilePath));
                    Height = config.Height;
                    Left = config.Left;
                    Top = config.Top;
                    Width = config.Width;
                    WindowState = config.WindowState;
                }
            }
            catch (Exception)
            { }

            DataContext = new VMWDetachable();
            // _inAutoScaleMode starts false, so this shows the non-scaled button set.
            SetButtons();
        }
        #endregion

        public void SetContent(Page page)
        {
            Frame.Content = page;
        }

        #region window events
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            try
            {
                var data = new Config() { Height = Height, Left = Left, Top = Top, Width = Width, WindowState = WindowState };
                var str = Newtonsoft.Json.JsonConvert.SerializeObject(data);

                File.WriteAllText(_configFilePath, str);
            }
            catch (Exception)
            { }
            // Runs after the save attempt, even when saving threw.
            Navigation.CloseDetachedWindow(this);
        }
        #endregion

        /// <summary>
        /// Gives a normal-state window of 1600 by 860 rather than maximizing it.
        /// </summary>
        private void ButtonFullScreen_Click(object sender, RoutedEventArgs e)
        {
            Width = 1600;
            Height = 860;
            WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Each click flips the mode and persists it with LocalConf.Save(false). It then re-parents
        /// MainGrid and updates the buttons.
        /// </summary>
        private void ButtonAutoScale_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                _inAutoScaleMode = !_inAutoScaleMode;
                LocalConf.Current.AutoScale = _inAutoScaleMode;
                LocalConf.Current.Save(false);
                SetAutoScale(_inAutoScaleMode);
                SetButtons();
            });
        }

        /// <summary>
        /// Turning on moves MainGrid from NoScaleGrid into MainViewBox and fixes it at 1600 by 900,
        /// so the Viewbox scales that layout to fit. Turning off reverses this only when the
        /// Viewbox holds the grid, and NaN sizes let the grid stretch again.
        /// </summary>
        private void SetAutoScale(bool value)
        {
            if (value)
            {
                NoScaleGrid.Children.Remove(MainGrid);
                MainViewBox.Child = MainGrid;
                MainGrid.Width = 1600;
                MainGrid.Height = 900;
            }
            else
            {
                if (MainViewBox.Child != null)
                {
                    MainViewBox.Child = null;
                    NoScaleGrid.Children.Add(MainGrid);
                    MainGrid.Width = double.NaN;
                    MainGrid.Height = double.NaN;
                }
            }
        }

        private void SetButtons()
        {
            if (_inAutoScaleMode)
            {
                ButtonFullScreen.Visibility = Visibility.Collapsed;
                ButtonAutoScaleOff.Visibility = Visibility.Visible;
                ButtonAutoScaleOn.Visibility = Visibility.Collapsed;
            }
            else
            {
                ButtonFullScreen.Visibility = Visibility.Visible;
                ButtonAutoScaleOff.Visibility = Visibility.Collapsed;
                ButtonAutoScaleOn.Visibility = Visibility.Visible;
            }
        }

        #region nested classes
        public class VMWDetachable : BaseViewModel
        {
            private bool _showLoader;
            private string _status;
            #region properties
            public bool ShowLoader
            {
                get
                {
                    return _showLoader;
                }
                set
                {
                    _showLoader = value;
                    OnPropertyChanged("ShowLoader");
                }
            }

            public string Status
            {
                get
                {
                    return _status;
                }
                set
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
            #endregion
        }

        /// <summary>
        /// The JSON shape of the saved placement file, read in the constructor and written in
        /// OnClosed.
        /// </summary>
        public class Config
        {
            public double Top { get; set; }
            public double Height { get; set; }
            public double Left { get; set; }
            public double Width { get; set; }
            public System.Windows.WindowState WindowState { get; set; }
        }
        #endregion
    }
}
