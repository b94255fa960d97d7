/*
 * Backs the local navigation data screen. It shares the application-wide NavData, exposes its
 * airports for a grid, keeps a one-airport collection and a center point for the map, and offers
 * commands to import data and open airport details. Import asks for a folder, stores it in local
 * configuration, parses the files on a worker thread into a new NavData, copies the result into
 * the shared collections on the UI thread, and then writes the whole database to a binary file.
 * Selecting a runway selects its airport, which recenters the map.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Windows;

using BrariTec.Client.LocalNavaidsDB;

using Telerik.Windows.Controls.Map;

using System.Windows.Threading;
using System.IO.Compression;
using System.IO;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Contract for a reader that fills the given NavData from files in a directory; clear says
    /// whether to empty the collections first.
    /// </summary>
    public interface INavDataImporter
    {
        void Read(string directoryPath, LocalNavaidsDB.NavData navData, bool clear);
    }

    /// <summary>
    /// This class contains properties that the LocalNavigationDataView View can data bind to.
    /// Normally used to link commands to the view.
    /// </summary>
    public class LocalNavigationDataViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds a reference to the global instance, not a copy, so imports done here are seen by
        /// everything else that uses GlobalData.Instance.NavData.
        /// </summary>
        private NavData _navData;
        private int _zoomLevel;
        private Location _mapCenter;
        private Visibility _showLoader;
        private bool _isGridViewBusy;
        private Airport _selectedAirport = null;
        private Runway _selectedRunway = null;
        private string _status;

        /// <summary>
        /// Returns the live shared collection, so the grid follows the in-place clear and refill
        /// done by an import.
        /// </summary>
        public ObservableRangeCollection<Airport> Airports
        {
            get { return _navData.Airports; }
        }

        /// <summary>
        /// When filled through SelectedAirport it holds at most the one selected airport, since
        /// that setter clears it before adding.
        /// </summary>
        public ObservableCollection<Airport> AirportForMap { get; set; }

        public BaseCommand DisplayAirportDetailsExternalAirportDataCommand { get; set; }
        public BaseCommand DisplayAirportDetailsExternalSkyvectorCommand { get; set; }
        public BaseCommand DisplayAirportDetailsExternalCommand { get; set; }

        public int ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }
            set
            {
                _zoomLevel = value;
                OnPropertyChanged("ZoomLevel");
            }
        }

        public Location MapCenter
        {
            get
            {
                return _mapCenter;
            }
            set
            {
                _mapCenter = value;
                OnPropertyChanged("MapCenter");
            }
        }

        public Visibility ShowLoader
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

        public bool IsGridViewBusy
        {
            get
            {
                return _isGridViewBusy;
            }
            set
            {
                _isGridViewBusy = value;
                OnPropertyChanged("IsGridViewBusy");
            }
        }

        public Airport SelectedAirport
        {
            get
            {
                return _selectedAirport;
            }
            // A null selection stores null but leaves the map airport and center as they were.
            set
            {
                _selectedAirport = value;
                if (value != null)
                {
                    AirportForMap.Clear();
                    AirportForMap.Add(value);
                    // A new Location is assigned each time, so the MapCenter setter raises its
                    // change notification even when the same airport is picked again.
                    MapCenter = new Location(value.Latitude, value.Longitude);
                }
                OnPropertyChanged("SelectedAirport");
            }
        }

        public Runway SelectedRunway
        {
            get
            {
                return _selectedRunway;
            }
            set
            {
                _selectedRunway = value;

                if (value != null)
                {
                    // Goes through the SelectedAirport property rather than the field, so the map
                    // update runs. The airport change is notified before SelectedRunway's own
                    // notification.
                    SelectedAirport = _selectedRunway.Airport;
                }
                OnPropertyChanged("SelectedRunway");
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

        public BaseCommand ImportCommand { get; set; }

        public LocalNavigationDataViewModel()
        {

            // The loader starts hidden and the grid starts flagged busy.
            ShowLoader = Visibility.Collapsed;
            IsGridViewBusy = true;
            _navData = GlobalData.Instance.NavData;

            AirportForMap = new ObservableRangeCollection<Airport>();
            ZoomLevel = 5;

            // ImportAsync runs the folder dialog on the calling thread and returns as soon as the
            // worker is started, before parsing finishes.
            ImportCommand = new BaseCommand(() => ImportAsync());
            DisplayAirportDetailsExternalAirportDataCommand = new BaseCommand(() => DisplayAirportDetailsExternalAirportData());
            DisplayAirportDetailsExternalSkyvectorCommand = new BaseCommand(() => DisplayAirportDetailsExternalSkyVector());
            DisplayAirportDetailsExternalCommand = new BaseCommand(() => DisplayAirportDetails());
        }

        /// <summary>
        /// All three detail actions read _selectedAirport.ID, so they throw NullReferenceException
        /// when no airport is selected.
        /// </summary>
        public void DisplayAirportDetails()
        {
            Navigation.NavigateToAirportWebPage(_selectedAirport.ID);
        }

        public void DisplayAirportDetailsExternalSkyVector()
        {

            // Hands Process.Start an address with the selected airport ID appended.
            Process.Start("https://skyvector.com/airport/" + _selectedAirport.ID);
        }

        public void DisplayAirportDetailsExternalAirportData()
        {

            Process.Start("http://www.airport-data.com/airport/" + _selectedAirport.ID);
        }

        public void ImportAsync()
        {
            // The loader is shown before the dialog opens; the cancel branch hides it again.
            ShowLoader = Visibility.Visible;
            Status = "Loading...";
            try
            {
                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
                // The chosen folder is saved before parsing starts, so it is remembered even when
                // the import then fails.
                fbd.SelectedPath = LocalConf.Current.LastImportPath;
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LocalConf.Current.LastImportPath = fbd.SelectedPath;
                    LocalConf.Current.Save(false);

                    // VasFMCDataReader is the only importer this method uses.
                    INavDataImporter importer = new VasFMCDataReader();

                    // Parsing and writing run off the UI thread, and Status and ShowLoader are set
                    // from that worker. The files are read into a new instance there; the shared,
                    // bound collections are only replaced on the UI thread.
                    Task.Run(() =>
                    {
                        Status = "Importing...";
                        try
                        {
                            // Parsing into a separate instance means a failure partway through
                            // leaves the shared collections untouched.
                            NavData imported = new NavData();
                            importer.Read(fbd.SelectedPath, imported, true);
                            // Invoke blocks the worker until the UI thread has finished copying,
                            // so SaveNavData below sees the complete new data.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // Each shared collection is cleared and refilled in place, so
                                // existing bindings keep working.
                                _navData.Airports.Clear();
                                _navData.Airports.AddRange(imported.Airports);
                                _navData.Navaids.Clear();
                                _navData.Navaids.AddRange(imported.Navaids);
                                _navData.WayPoints.Clear();
                                _navData.WayPoints.AddRange(imported.WayPoints);
                                _navData.Airways.Clear();
                                _navData.Airways.AddRange(imported.Airways);
                            });
                            SaveNavData();
                            ShowLoader = Visibility.Collapsed;
                            Status = "The file has been imported";
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the worker end up only in Status. The outer catch
                            // covers only the dialog and setup, and ShowLoader is not changed on
                            // this path.
                            Status = ex.Message;
                        }

                    });

                }
                else
                {
                    // Cancelling the dialog hides the loader and clears the status text.
                    ShowLoader = Visibility.Collapsed;
                    Status = string.Empty;
                }
            }
            catch (Exception ec)
            {
                Status = ec.Message;
            }

        }

        public void SaveNavData()
        {

            // The file path depends on the process's current directory at the moment of the call.
            FileInfo fi = new FileInfo(Directory.GetCurrentDirectory() + @"\Navdata.bin");

            using (FileStream fs = fi.OpenWrite())
            {
                BinaryWriter wr = new BinaryWriter(fs);
                this._navData.Save(wr);
                // Close flushes the writer and closes the underlying stream before the using block
                // disposes it.
                wr.Close();
            }
        }

    }
}
