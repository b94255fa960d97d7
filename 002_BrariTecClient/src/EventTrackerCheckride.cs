/*
 * Runs a checkride as an ordered series of tests fed by simulator status updates, and keeps
 * progress in a per-flight JSON file so a resumed flight continues where it stopped. Init must run
 * before ComputeCheckride: it either restores the tests and index from the file or builds a fresh
 * series and saves it. Each ComputeCheckride call starts a pending test, computes it, advances on
 * a pass or jumps to the last test on a fail, then pushes the instruction text and saves. Save and
 * load use the same serializer settings, with type names embedded so the derived test types come
 * back as themselves.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.IO;
using System.Linq;

namespace BrariTec.Client
{
    public class EventTrackerCheckride : BaseViewModel
    {
        public static Random Random = new Random();

        /// <summary>
        /// Null once the series has ended, which makes ComputeCheckride return at once.
        /// </summary>
        private CheckrideTestBase _currentTest;
        public CheckrideTestBase CurrentTest
        {
            get { return _currentTest; }
            set
            {
                _currentTest = value;
                OnPropertyChanged(nameof(CurrentTest));
            }
        }
        public ObservableRangeCollection<CheckrideTestBase> Tests { get; set; }

        /// <summary>
        /// Kept in step with CurrentTest and saved with the tests so a resume lands on the same
        /// test.
        /// </summary>
        private int _currentTestIndex;
        private Aircraft _aircraft;
        private Flight _flight;

        public EventTrackerCheckride(Aircraft aircraft, Flight flight)
        {
            _aircraft = aircraft;
            _flight = flight;

            Tests = new ObservableRangeCollection<CheckrideTestBase>();
        }

        public void Init(bool resumed)
        {
            // The file is read before the UI-thread callback, so only the collection changes run
            // there.
            CheckrideSaveFlightData data = LoadCheckrideFile(_flight.Id);

            InvokeOnUIThread(() =>
            {
                // When not resuming, or when no file exists, a fresh series is built and its save
                // overwrites any earlier file for this flight.
                if (resumed && data != null)
                {
                    Tests.AddRange(data.Tests);
                    foreach (var test in Tests)
                        test.UpdateAttributes();
                    _currentTestIndex = data.CurrentTestIndex;
                    CurrentTest = Tests[_currentTestIndex];
                }
                else
                {
                    // A fresh series has four tests by default, five for HELO or Medium, and six
                    // for Real. ReturnToAirport is always last.
                    Tests.Add(new CheckrideTestTaxy());
                    Tests.Add(new CheckrideTestInitialClimb());
                    Tests.Add(new CheckrideTestAssignedTurnAndAltitude(_aircraft, _flight.DepartureAirport));
                    // The HELO check is tested first, so a helicopter gets a second assigned-turn
                    // test whatever the company level is.
                    if (_aircraft.AircraftType.AircraftClass.ShortName == "HELO")
                        Tests.Add(new CheckrideTestAssignedTurnAndAltitude(_aircraft, _flight.DepartureAirport));
                    else if (GlobalData.Instance.CurrentCompany.CheckrideLevel == CheckrideLevel.Medium)
                        Tests.Add(new CheckrideTestSlowTurn(_aircraft));
                    else if (GlobalData.Instance.CurrentCompany.CheckrideLevel == CheckrideLevel.Real)
                    {
                        Tests.Add(new CheckrideTestSlowTurn(_aircraft));
                        Tests.Add(new CheckrideTestAssignedTurnAndAltitude(_aircraft, _flight.DepartureAirport));
                    }
                    Tests.Add(new CheckrideTestReturnToAirport(_flight.DepartureAirport));

                    _currentTestIndex = 0;
                    CurrentTest = Tests.First();

                    // Saving right away means a resume finds a file even if no status update
                    // arrives first.
                    SaveCheckrideFile();
                }
            });
        }

        public void ComputeCheckride(SimAircraftStatus e)
        {
            if (CurrentTest == null)
                return;

            // These values are snapshotted so that any change made during this call can be
            // detected as a transition at the end.
            CheckrideTestBase oldTest = CurrentTest;
            CheckrideTestBase.CheckrideStatus oldStatus = CurrentTest.Status;
            int oldIndex = _currentTestIndex;

            // Start runs on the same status sample as the first Compute, and only while the test
            // is Pending.
            if (CurrentTest.Status == CheckrideTestBase.CheckrideStatus.Pending)
            {
                CurrentTest.Start(e);
                CurrentTest.Status = CheckrideTestBase.CheckrideStatus.InProgress;
            }

            CurrentTest.Compute(e);

            if (CurrentTest.Status == CheckrideTestBase.CheckrideStatus.Passed ||
                CurrentTest.Status == CheckrideTestBase.CheckrideStatus.Failed)
            {
                // A final status on the last test, pass or fail, ends the checkride; the index
                // stays on the last test.
                if (CurrentTest == Tests.Last())
                {
                    CurrentTest = null;
                }
                else
                {
                    if (CurrentTest.Status == CheckrideTestBase.CheckrideStatus.Passed)
                    {
                        _currentTestIndex++;
                        CurrentTest = Tests[_currentTestIndex];
                    }
                    else if (CurrentTest.Status == CheckrideTestBase.CheckrideStatus.Failed)
                    {
                        // A failure skips the remaining tests and goes straight to the last one;
                        // in a five-test series, failing index 1 sets the index to 4.
                        _currentTestIndex = Tests.Count - 1;
                        CurrentTest = Tests.Last();
                    }
                }
            }

            if (CurrentTest != null)
                VMFlightTracking2.Instance.SetInstruction("checkride", CurrentTest.Name + "\r\n" + CurrentTest.Instructions, true);
            else
                VMFlightTracking2.Instance.SetInstruction("checkride", "", true);

            // Comparing oldTest's current status with its snapshot catches Pending to InProgress
            // and a pass or fail on the last test, even when the current test does not move.
            bool transition = (CurrentTest != oldTest) || (_currentTestIndex != oldIndex) || (oldTest.Status != oldStatus);
            SaveCheckrideFileIfNeeded(transition);
        }

        private DateTime _lastCheckrideFileSave = DateTime.MinValue;
        private void SaveCheckrideFileIfNeeded(bool transition)
        {
            // Calls without a transition save at most once every 30 seconds; the first call always
            // saves because the last-save time starts at MinValue.
            if (!transition && ((DateTime.UtcNow - _lastCheckrideFileSave) < TimeSpan.FromSeconds(30)))
                return;
            _lastCheckrideFileSave = DateTime.UtcNow;
            SaveCheckrideFile();
        }

        private string _lastSavedJson;

        public void SaveCheckrideFile()
        {
            try
            {
                var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
                string json = JsonConvert.SerializeObject(new CheckrideSaveFlightData() { Tests = Tests.ToList(), CurrentTestIndex = _currentTestIndex }, settings);

                // JSON identical to the last write skips the disk; the field starts null, so the
                // first save always writes.
                if (json == _lastSavedJson) return;

                string filename = FilesBusiness.CheckrideTrackingFile(_flight.Id);
                string tempFile = filename + ".tmp";
                // The data goes to a temp file first and is then swapped in, so the tracking file
                // is never left half-written.
                File.WriteAllText(tempFile, json);
                if (File.Exists(filename))
                {
                    File.Replace(tempFile, filename, null);
                }
                else
                {
                    File.Move(tempFile, filename);
                }
                _lastSavedJson = json;
            }
            catch (Exception ex)
            {
                // Save errors are logged and swallowed so that tracking carries on.
                App.LogException(ex, "SaveCheckrideFile failure");
            }
        }

        public static CheckrideSaveFlightData LoadCheckrideFile(Guid flightId)
        {
            string filename = FilesBusiness.CheckrideTrackingFile(flightId);
            // A missing file returns null, which Init treats as a fresh start.
            if (!File.Exists(filename))
                return null;

            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            CheckrideSaveFlightData data = JsonConvert.DeserializeObject<CheckrideSaveFlightData>(File.ReadAllText(filename), settings);
            return data;
        }
    }

    /// <summary>
    /// Shape of the saved file; CurrentTestIndex is a position in Tests.
    /// </summary>
    public class CheckrideSaveFlightData
    {
        public System.Collections.Generic.List<CheckrideTestBase> Tests { get; set; }
        public int CurrentTestIndex { get; set; }
    }
}
