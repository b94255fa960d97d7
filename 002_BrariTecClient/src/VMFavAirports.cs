/*
 * Drives the favorite-airports page: favorites stored in LocalConf.Current are mirrored as two
 * collections, one row view model and one map marker per favorite, each row holding its own
 * marker. Init and Refresh rebuild both from the store; manual adding, folder imports and Clear
 * All change store and collections together. Imports run inside Async.Run, scan simulator folders
 * for .bgl and manifest.json files, look up each ICAO code in the local airport cache and add
 * matches with collection notifications paused, then resume them through InvokeOnUIThread.
 * CenterMap does nothing until the page passes the map in through SetMap.
 */
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFavAirports : BaseViewModel
    {
        /// <summary>
        /// Airport chosen for manual adding; CMDAddFav reads it and then sets it back to null.
        /// </summary>
        public BrariTec.Api.Airport Airport
        {
            get
            {
                return _airport;
            }
            set
            {
                _airport = value;

                OnPropertyChanged(nameof(Airport));
            }
        }

        /// <summary>
        /// Setting a non-null row moves the map center to that airport through OnPropertyChanged.
        /// </summary>
        public VMFavAirport SelectedFavAirport 
        {
            get
            {
                return _selectedFavAirport;
            }
            set
            {
                _selectedFavAirport = value;

                OnPropertyChanged(nameof(SelectedFavAirport));
            }
        }

        public VMMapData VMMapData { get; set; }

        public BaseCommand AddFavCommand { get; set; }

        public BaseCommand ImportFromMSFS2020Command { get; set; }
        public BaseCommand ImportFromMSFS2024Command { get; set; }
        public BaseCommand ClearAllCommand { get; set; }

        /// <summary>
        /// Rows and markers are kept as parallel lists; every add and remove touches both, but only
        /// rows are sorted by ICAO in Load.
        /// </summary>
        public ObservableRangeCollection<VMFavAirport> Airports { get; set; }
        public ObservableRangeCollection<AirportMapVM> MapAirports { get; set; }
        public bool ShowDEBUG { get; set; } = false;

        // Ne pas charger ceux là
        private static List<string> BGLS_FILTER_OUT = new List<string>() { "fs-base", "microsoft", "asobo" };

        public VMFavAirports() : base()
        {
            // Create collections
            Airports = new ObservableRangeCollection<VMFavAirport>();
            MapAirports = new ObservableRangeCollection<AirportMapVM>();

            // Attach commands
            this.AddFavCommand = new BaseCommand(CMDAddFav);
            this.ImportFromMSFS2020Command = new BaseCommand(CMDImportFromMSFS2020);
            this.ImportFromMSFS2024Command = new BaseCommand(CMDImportFromMSFS2024);
            this.ClearAllCommand = new BaseCommand(CMDClearAll);

            this.VMMapData = new VMMapData(false, false, false, true); // Clickable map
            VMMapData.ShowAirports = false;
        }

        private void CMDImportFromMSFS2020()
        {
            string communityFolder = null;

            // Récupérer dossier MSFS2020
            try
            {
                communityFolder = ExtraPackagesBusiness.GetMSFS_COMMUNITY_DIR();
            }
            catch (Exception ex)
            {
                // When the folder cannot be found, the error is shown to the user and the import
                // stops before any scanning.
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, ex.Message);
                return;
            }

            // The official packages folder is taken as a sibling of the community folder: for a
            // community path P\Community this scans P\Official.
            var officialFolder = System.IO.Directory.GetParent(communityFolder).FullName + "\\Official";
            var folders = new List<string>() { communityFolder, officialFolder };

            ImportFromDir(folders, LocalConf.FavAirportSourceEnum.MSFS2020);
        }

        private void CMDImportFromMSFS2024()
        {
            string communityFolder = null;

            // Récupérer dossier MSFS2024
            try
            {
                communityFolder = ExtraPackagesBusiness.GetMSFS2024_COMMUNITY_DIR();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, ex.Message);
                return;
            }

            // MSFS 2024 has two official sibling folders, both scanned together with the community
            // folder.
            var officialFolder = System.IO.Directory.GetParent(communityFolder).FullName + "\\Official2020";
            var official2024Folder = System.IO.Directory.GetParent(communityFolder).FullName + "\\Official2024";

            var folders = new List<string>() { communityFolder, officialFolder, official2024Folder };

            ImportFromDir(folders, LocalConf.FavAirportSourceEnum.MSFS2024);
        }

        private void CMDClearAll()
        {
            // Only the Cancel result aborts; on OK the rows, markers and stored favorites are all
            // cleared.
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Remove all favorite airports?", "Clear favorite airports", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.Cancel)
                return;

            Airports.Clear();
            MapAirports.Clear();
            LocalConf.Current.ClearFavAirports();
        }

        private void ImportFromDir(List<string> dirs, LocalConf.FavAirportSourceEnum source)
        {
            Async.Run(() =>
            {
                var filesToScan = new List<string>();
                var manifestsToScan = new List<string>();
                foreach (var folder in dirs)
                {
                    // Missing folders are skipped without notice, though they still appear in the
                    // final message. A file is dropped if its full path contains any
                    // BGLS_FILTER_OUT entry anywhere, compared case-sensitively.
                    if (System.IO.Directory.Exists(folder))
                    {
                        // Search all bgls files (excluding out in the filter)
                        var bgls = System.IO.Directory.EnumerateFiles(folder, "*.bgl", System.IO.SearchOption.AllDirectories)
                            .Where(f => BGLS_FILTER_OUT.All(o => !f.Contains(o)))
                            .ToList();
                        filesToScan.AddRange(bgls);

                        // Search manifest
                        var manifests = System.IO.Directory.EnumerateFiles(folder, "manifest.json", System.IO.SearchOption.AllDirectories)
                            .Where(f => BGLS_FILTER_OUT.All(o => !f.Contains(o)))
                            .ToList();
                        manifestsToScan.AddRange(manifests);
                    }
                }

                // Parse bgl files
                Airports.StopNotifications(); // Empêche le rendu d'airports 1 par 1 par appels à OnCollectionChanged
                MapAirports.StopNotifications(); // Idem
                // Counts every code found in the cache, whether or not AddFav created a row for
                // it.
                int importedCount = 0;

                foreach (var f in filesToScan)
                {
                    // A single file may list several ICAO codes; codes the cache cannot resolve
                    // are skipped.
                    var airportCodes = BGLParser.GetICAOsFromBGL(f);
                    foreach (var code in airportCodes)
                    {
                        var airport = Client.LocalAirportsCache.Instance.GetAirport(code);
                        if (airport != null)
                        {
                            // The scanned file path is stored with the favorite and later shown as
                            // its source file.
                            AddFav(airport, source, @file: f);
                            importedCount++;
                        }
                    }
                }

                // Parse manifest files
                foreach (var f in manifestsToScan)
                {
                    // Manifest files go through the same lookup and add steps as the .bgl files.
                    var airportCodes = BGLParser.GetICAOsFromManifestFile(f);
                    foreach (var code in airportCodes)
                    {
                        var airport = Client.LocalAirportsCache.Instance.GetAirport(code);
                        if (airport != null)
                        {
                            AddFav(airport, source, @file: f);
                            importedCount++;
                        }
                    }
                }

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(new Action(() =>
                {
                    Airports.ResumeNotifications(notify: true); // Réactive le rendu d'airports
                    MapAirports.ResumeNotifications(notify: true); // Idem

                    // The message lists every requested folder, one per line, separated by
                    // carriage returns.
                    var sourceFoldersStr = String.Join("\r", dirs);
                    System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, String.Format("{0} favorite airport(s) imported from:\r\n\r\n{1}.", importedCount, sourceFoldersStr));

                    CenterMap();
                }));
            }, "Gathering data, please wait...");
        }

        private void CMDAddFav()
        {
            if (this.Airport == null) return;

            AddFav(this.Airport, LocalConf.FavAirportSourceEnum.Manual, @file: null);

            // Clearing the chosen airport after adding empties the picker and makes a second click
            // return early instead of adding again.
            this.Airport = null;

            CenterMap();
        }

        /// <summary>
        /// Rebuilds rows and markers in plain lists, then swaps them into the bound collections on
        /// the UI thread, so the page sees a clear followed by one range add rather than one change
        /// per favorite. Stored entries the cache cannot resolve are deleted from the store during
        /// the loop.
        /// </summary>
        private void Load()
        {
            // Load favs from settings
            var favairportsIDs = LocalConf.Current.FavAirports;

            var airports = new List<VMFavAirport>();
            var mapAirports = new List<AirportMapVM>();

            // Get matching airports for those ICAO
            foreach (var favID in favairportsIDs)
            {
                var a = LocalAirportsCache.Instance.GetAirportQuick(favID.AirportId);

                if (a == null)
                {
                    // Happen for "FOO" ICAO code since its EnAirports's custom ICAO code meaning this code doesn't exist in official db
                    LocalConf.Current.RemoveFavAirport(favID.AirportId);
                    continue;
                }

                var mapAirport = new AirportMapVM(a);
                mapAirports.Add(mapAirport);

                var vm = new VMFavAirport(this, favID, a, mapAirport);
                airports.Add(vm);
            }

            // Only rows are sorted; markers keep stored order, which does not matter since each
            // row references its marker directly.
            airports = airports.OrderBy(a => a.Airport.ICAO).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(new Action(() =>
            {
                Airports.Clear();
                Airports.AddRange(airports);

                MapAirports.Clear();
                MapAirports.AddRange(mapAirports);

                CenterMap();
            }));
        }

        /// <summary>
        /// When AddFavAirport returns null, neither collection changes, so rows are only added for
        /// favorites the store accepted.
        /// </summary>
        private void AddFav(Api.Airport airport, LocalConf.FavAirportSourceEnum source, string file)
        {
            var fav = LocalConf.Current.AddFavAirport(airport.Id, source, file);
            if (fav != null)
            {
                var mapAirport = new AirportMapVM(airport);
                Airports.Add(new VMFavAirport(this, fav, airport, mapAirport));
                MapAirports.Add(mapAirport);
            }
        }

        /// <summary>
        /// Called by the page once the map has a size; centering is repeated here because CenterMap
        /// returns early while no map is set.
        /// </summary>
        public void SetMap(Telerik.Windows.Controls.RadMap map)
        {
            this.VMMapData.SetMap(map);

            CenterMap();
        }

        public override void Init()
        {
            base.Init();

            // Map data is initialised before Load, whose last step centers the map.
            VMMapData.Init();

            Load();
        }

        public override void Refresh()
        {
            base.Refresh();

            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool CanDetach()
        {
            return true;
        }

        private VMFavAirport _selectedFavAirport;
        private Api.Airport _airport;

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Clearing the selection leaves the map where it is.
            if (propertyName == nameof(SelectedFavAirport) && this.SelectedFavAirport != null)
            {
                VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(this.SelectedFavAirport.Airport.Latitude, this.SelectedFavAirport.Airport.Longitude);
            }
        }

        public void CenterMap()
        {
            if (VMMapData.Map == null) return;

            // With no favorites the map centers on the home airport, or stays put when none is
            // set; otherwise it is fitted to all favorites.
            if (this.Airports.Count == 0)
            {
                // Center on home airport

                var id = GlobalData.Instance.People.HomeAirportId;
                if (id != null)
                {
                    var a = Client.LocalAirportsCache.Instance.GetAirport(id);
                    VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(a.Latitude, a.Longitude);
                }
                
                return;
            }

            var locs = new List<Telerik.Windows.Controls.Map.Location>() { };

            // One location per row; Helper.SetBestView then fits the map to them.
            locs.AddRange(Airports.Select(a => new Telerik.Windows.Controls.Map.Location(a.Airport.Latitude, a.Airport.Longitude)));


            Helper.SetBestView(VMMapData.Map, locs);
        }
    }
}
