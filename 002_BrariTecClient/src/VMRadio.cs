/*
 * Drives the radio panel: it finds stations near an airport, plays a selected stream through a WPF
 * MediaPlayer and keeps a timestamped log for the view. PlayFromAirport runs the search on a
 * background thread, then selects the first station with auto-advance on. Setting SelectedStation
 * stops any current stream and runs Play on the UI thread. While auto-advance is on, a failed
 * stream moves on to the next station until the list wraps back to the start; a stream that opens
 * ends the run. Volume is an integer percentage, and the commands step it by 5 within 0 to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// View model for radio streaming panel.
    /// Uses Radio Browser API (completely free, no authentication).
    /// </summary>
    public class VMRadio : BaseViewModel, IDisposable
    {
        private readonly RadioBrowserService _service = new RadioBrowserService();
        private readonly MediaPlayer _player = new MediaPlayer();
        private string _nowPlaying = "";
        private string _statusText = "Ready";
        /// <summary>
        /// The initial volume is read from local configuration when the view model is created.
        /// </summary>
        private int _volume = LocalConf.Current.RadioVolume;

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; OnPropertyChanged(); }
        }

        public ObservableCollection<RadioStation> Stations { get; } = new ObservableCollection<RadioStation>();
        public ObservableCollection<string> LogEntries { get; } = new ObservableCollection<string>();

        public bool HasPlaybackError
        {
            get { return _hasPlaybackError; }
            set { _hasPlaybackError = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// True while stations are being tried in turn after an airport search. It is cleared when
        /// a stream opens, on Stop, or when every station has failed.
        /// </summary>
        private bool _autoAdvance;
        /// <summary>
        /// Index where auto-advance began; reaching it again means every station has been tried.
        /// </summary>
        private int _autoAdvanceStartIndex;
        private bool _hasPlaybackError;
        private string _playbackErrorMessage;

        public string PlaybackErrorMessage
        {
            get { return _playbackErrorMessage; }
            set { _playbackErrorMessage = value; OnPropertyChanged(); }
        }

        private bool _isPlaying;
        public bool IsPlaying
        {
            get { return _isPlaying; }
            set { _isPlaying = value; OnPropertyChanged(); }
        }

        private bool _isSearching;
        public bool IsSearching
        {
            get { return _isSearching; }
            set { _isSearching = value; OnPropertyChanged(); }
        }

        private RadioStation _selectedStation;
        public RadioStation SelectedStation
        {
            get { return _selectedStation; }
            set
            {
                _selectedStation = value;
                OnPropertyChanged("SelectedStation");
                // Stop resets _autoAdvance, so the value is saved and restored around it to keep
                // an auto-advance run going across station changes. Play goes through
                // InvokeOnUIThread because this setter also runs on the search thread.
                if (_isPlaying)
                {
                    bool autoAdvance = _autoAdvance;
                    Stop();
                    _autoAdvance = autoAdvance;
                }
                InvokeOnUIThread(Play);
            }
        }

        public int Volume
        {
            get { return _volume; }
            set
            {
                _volume = value; OnPropertyChanged("Volume");
                // The player takes a fraction from 0 to 1, so 35 becomes 0.35.
                _player.Volume = value / 100.0;
                OnPropertyChanged(nameof(VolumePercent));
                // Every change is written back to local configuration.
                LocalConf.Current.RadioVolume = value;
            }
        }

        public string VolumePercent => $"{Volume}%";

        /// <summary>
        /// Computed from the collection; SearchStations raises its change notification after
        /// refilling Stations.
        /// </summary>
        public bool HasStations => Stations.Count > 0;


        // Playback and volume control commands
        public BaseCommand PlayCommand { get; }
        public BaseCommand StopCommand { get; }
        public BaseCommand VolumeUpCommand { get; }
        public BaseCommand VolumeDownCommand { get; }

        public VMRadio()
        {
            PlayCommand = new BaseCommand(Play);
            StopCommand = new BaseCommand(Stop);
            // Steps of 5, clamped to 0..100: 97 plus a step gives 100, and 3 minus a step gives 0.
            VolumeUpCommand = new BaseCommand(() => Volume = Math.Min(100, Volume + 5));
            VolumeDownCommand = new BaseCommand(() => Volume = Math.Max(0, Volume - 5));

            // Both handlers apply their updates through the application dispatcher because they
            // change bound properties and LogEntries.
            _player.MediaOpened += (_, _) =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // A stream that opens ends the auto-advance run, so a later failure of that
                    // stream shows an error instead of skipping on.
                    _autoAdvance = false;
                    StatusText = $"▶ Now playing — {_nowPlaying}";
                });
            };
            _player.MediaFailed += (_, e) =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    IsPlaying = false;
                    StatusText = $"❌ Playback error: {e.ErrorException?.Message ?? "unknown"}";
                    Log($"❌ Error: {e.ErrorException?.Message}");
                    // During auto-advance, a failure moves to the next station instead of setting
                    // the error banner.
                    if (_autoAdvance)
                    {
                        TryPlayNextAutoAdvance();
                        return;
                    }
                    PlaybackErrorMessage = "Playback error";
                    HasPlaybackError = true;
                });
            };
            _player.Volume = _volume;
        }

        // ─────────────────────────────────────────────────────────────────
        // Search and play
        // ─────────────────────────────────────────────────────────────────

        private void SearchStations(double lat, double lng, string countryCode)
        {
            List<RadioStation> stations;

            string countryMsg = !string.IsNullOrEmpty(countryCode) ? "country=" + countryCode : "by distance";
            Log("📻 Searching stations (" + countryMsg + ")...");
            StatusText = "Searching...";
            IsSearching = true;

            try
            {
                // Search stations by country of airport.
                // If no country, fallback to search by distance.
                string country = !string.IsNullOrWhiteSpace(countryCode)
                    ? countryCode
                    : null;

                // Blocks the calling thread on the async search; PlayFromAirport runs this on a
                // background thread. A blank country code becomes null, which switches the service
                // to ordering by distance.
                stations = _service.SearchByCoordinatesAsync(lat, lng, country).GetAwaiter().GetResult();

                // Sort alphabetically
                stations.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));

                // Stations is bound to the view, so it is cleared and refilled on the UI thread.
                // The list was already sorted by name ignoring case, so index 0 is alphabetically
                // first.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Stations.Clear();
                    foreach (var s in stations)
                        Stations.Add(s);
                    OnPropertyChanged(nameof(HasStations));
                });

                Log($"✅ {stations.Count} station(s) found");
                StatusText = $"{stations.Count} stations found";

                if (stations.Count > 0)
                {
                    // Select first station
                    SelectedStation = stations[0];
                }
            }
            catch (Exception ex)
            {
                // Network, HTTP status and JSON failures all end here, and Stations keeps its
                // previous contents.
                Log($"❌ Search error: {ex.Message}");
                StatusText = "Network error";
            }
            finally
            {
                IsSearching = false;
            }
        }

        private void Play()
        {
            // Returns early when no station is selected or one is already playing, so callers that
            // switch stations stop first.
            if (_selectedStation is null || _isPlaying)
                return;

            HasPlaybackError = false;

            string url = _selectedStation.StreamUrl;
            // StreamUrl prefers url_resolved, so an empty value means both URLs are empty.
            if (string.IsNullOrEmpty(url))
            {
                Log("⚠️ No streaming URL for this station");
                return;
            }

            Log($"▶ Playing: {_selectedStation.Name}");
            Log($"   URL: {url}");
            _nowPlaying = _selectedStation.Name;
            StatusText = "⏳ Connecting to " + _selectedStation.Name + "...";

            try
            {
                Uri uri = new Uri(url);
                // Open is asynchronous: success or failure arrives later through MediaOpened or
                // MediaFailed, so the catch below only sees immediate errors such as a malformed
                // URI.
                _player.Open(uri);
                _player.Volume = Volume / 100.0;
                _player.Play();
                // IsPlaying becomes true before the stream has opened, and StatusText keeps the
                // connecting message until MediaOpened arrives.
                IsPlaying = true;

                // Report click (fires and forgets)
                string uuid = _selectedStation.StationUuid;
                // The click report runs on a background thread so its blocking wait does not stall
                // the UI. The uuid is copied first because the selection may change in the
                // meantime.
                new System.Threading.Thread(() =>
                {
                    _service.ReportClickAsync(uuid).GetAwaiter().GetResult();
                })
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                Log($"❌ Playback error: {ex.Message}");
                IsPlaying = false;
                StatusText = "Playback error";
                if (_autoAdvance)
                    TryPlayNextAutoAdvance();
                else
                {
                    PlaybackErrorMessage = "Playback error";
                    HasPlaybackError = true;
                }
            }
        }

        /// <summary>
        /// Searches radio stations near the given airport and plays the first one.
        /// </summary>
        public void PlayFromAirport(Airport airport)
        {
            // Stopping here also clears any earlier auto-advance run.
            if (_isPlaying)
                Stop();

            // The search blocks, so it runs on a separate thread. The dispatcher refill inside
            // SearchStations has already finished when Stations is read here.
            new ThreadCatch(() =>
            {
                // Search and select first station
                SearchStations(airport.Latitude, airport.Longitude, airport.CountryCode);
                if (Stations.Count == 0)
                {
                    Log("⚠️ No stations found near this airport");
                    return;
                }

                // Auto-advance starts at index 0, matching the station selected next, so a full
                // cycle of failures stops back at the start.
                _autoAdvance = true;
                _autoAdvanceStartIndex = 0;
                SelectedStation = Stations[0];
            }).Start();
        }

        private void TryPlayNextAutoAdvance()
        {
            if (Stations.Count == 0)
                return;

            // Example: 5 stations, current index 3 and start 0 give next 4; after index 4 the next
            // would be 0, so the run stops. If the current station is not in the list, IndexOf
            // gives -1, next becomes 0, and with a start of 0 the run ends.
            int nextIndex = (Stations.IndexOf(_selectedStation) + 1) % Stations.Count;
            if (nextIndex == _autoAdvanceStartIndex)
            {
                _autoAdvance = false;
                Log("⚠️ No working stations found");
                StatusText = "No working stations found";
                return;
            }

            Log($"⏭ Trying next station ({nextIndex + 1}/{Stations.Count})...");
            SelectedStation = Stations[nextIndex];
        }

        private void Stop()
        {
            // Does nothing when idle. After a MediaFailed, IsPlaying is already false, so
            // HasPlaybackError stays set.
            if (!_isPlaying)
                return;

            _autoAdvance = false;
            HasPlaybackError = false;
            _player.Stop();
            _player.Close();
            IsPlaying = false;
            StatusText = "⏹ Stopped";
            Log("⏹ Playback stopped");
        }

        // ─── Utility logging ─────────────────────────────────────────────

        private void Log(string message)
        {
            // Invoke waits for the append, so log lines keep the order in which they were written
            // from any thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                LogEntries.Add($"[{DateTime.Now:HH:mm:ss}] {message}");
            });
        }

        /// <summary>
        /// Stops and closes the player and disposes the service's HttpClient; searches and click
        /// reports cannot run afterwards.
        /// </summary>
        public void Dispose()
        {
            _player.Stop();
            _player.Close();
            _service.Dispose();
        }
    }

}
