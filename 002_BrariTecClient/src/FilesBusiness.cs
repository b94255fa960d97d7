using System;
using System.IO;
using System.Linq;

namespace BrariTec.Client
{
    /// <summary>
    /// Business class for handling files
    /// </summary>
    public static class FilesBusiness
    {
        /// <summary>
        /// The per-machine MasterDirectory sits inside this folder, so Init moves the older flat
        /// layout one level down into it.
        /// </summary>
        public static string OldMasterDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "BrariTec Company");
        public static string MasterDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "BrariTec Company", System.Environment.MachineName);

        /// <summary>
        /// Access token file
        /// </summary>
        public static string AccessTokenFile = GetCompleteFilePath("auth", "accesstoken.dat");

        /// <summary>
        /// file containing cache data for remeber me feature
        /// </summary>
        public static string PwdFile = GetCompleteFilePath("auth", "rem.dat");

        /// <summary>
        /// file containing local conf of the application
        /// </summary>
        public static string LocalConfFile = GetCompleteFilePath("conf.json");

        /// <summary>
        /// Runs the layout move only when conf.json sits directly in the old root; once moved, that
        /// file lives under the machine folder, so later calls do nothing.
        /// </summary>
        public static void Init()
        {
            try
            {
                // If the old directory exists, move it to the new directory
                if (System.IO.File.Exists(System.IO.Path.Combine(OldMasterDirectory, "conf.json")))
                {
                    // A directory cannot be moved into its own subfolder, so the old tree goes to
                    // a sibling temp name first, the parent is recreated, and the temp tree then
                    // becomes the machine subfolder.
                    String tmpDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "BrariTec Company TMP");
                    System.IO.Directory.Move(OldMasterDirectory, tmpDir);
                    System.IO.Directory.CreateDirectory(OldMasterDirectory);
                    System.IO.Directory.Move(tmpDir, MasterDirectory);
                }
            }
            catch (Exception ex)
            {
                // A failed move is logged and startup continues; the app then works from
                // MasterDirectory, which may be empty or partly filled.
                App.LogException(ex);
            }
        }

        /// <summary>
        /// folder where simbrief flight plans are stored
        /// </summary>
        /// <returns></returns>
        public static string GetSimbriefDir()
        {
            string masterDirectory = System.IO.Path.Combine(MasterDirectory, "simbrief");
            if (!System.IO.Directory.Exists(masterDirectory))
            {
                System.IO.Directory.CreateDirectory(masterDirectory);
            }
            return masterDirectory;
        }

        public static string GetTelerikSaveDir()
        {
            string dir = System.IO.Path.Combine(MasterDirectory, "telerik");
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            return dir;
        }

        public static String GetFLTDir()
        {
            String masterDirectory = System.IO.Path.Combine(MasterDirectory, "flt");
            if (!System.IO.Directory.Exists(masterDirectory))
            {
                System.IO.Directory.CreateDirectory(masterDirectory);
            }
            return masterDirectory;
        }

        /// <summary>
        /// Returns the full path of the newest file by last write time across the simbrief and flt
        /// folders plus the simulator's CustomFlight.FLT, or null when none exist.
        /// </summary>
        public static string GetMostRecentFlightPlanFile(bool simbriefOnly = false)
        {
            var simbriefDir = GetSimbriefDir();
            var fltDir = GetFLTDir();

            var filesSimbrief = System.IO.Directory.EnumerateFiles(simbriefDir);
            var filesFlt = System.IO.Directory.EnumerateFiles(fltDir);

            // Union drops duplicate paths, so a file is compared only once.
            var allFiles = filesSimbrief.Union(filesFlt).ToList();

            // Also detect MSFS flight plan
            var msfsFltPlan = GetMSFSCustomFileFlightPlan();
            if (msfsFltPlan != null)
            {
                allFiles.Add(msfsFltPlan);
            }

            FileInfo mostRecentFile = null;
            // With simbriefOnly the list is replaced after the MSFS file was added, so only
            // simbrief files are considered.
            if (simbriefOnly)
            {
                allFiles = filesSimbrief.ToList();
            }
            foreach (var file in allFiles)
            {
                FileInfo fileInfo = new FileInfo(file);
                if (mostRecentFile == null)
                {
                    mostRecentFile = fileInfo;

                }
                else
                {
                    // Strictly greater, so on equal timestamps the first file enumerated wins.
                    if (fileInfo.LastWriteTime > mostRecentFile.LastWriteTime)
                    {
                        mostRecentFile = fileInfo;
                    }
                }
            }

            if (mostRecentFile == null)
            {
                return null;
            }
            return mostRecentFile.FullName;
        }

        /// <summary>
        /// Checks the standard install path first, then the Microsoft Store package path; null when
        /// neither file exists.
        /// </summary>
        private static string GetMSFSCustomFileFlightPlan()
        {
            // Normal MSFS distrib
            string msfsFltFile = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Microsoft Flight Simulator\\MISSIONS\\Custom\\CustomFlight\\CustomFlight.FLT");

            // MSFS distrib on Microoft Store
            if (!System.IO.File.Exists(msfsFltFile))
            {
                msfsFltFile = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Packages\\Microsoft.FlightSimulator_8wekyb3d8bbwe\\LocalCache\\MISSIONS\\Custom\\CustomFlight\\CustomFlight.FLT");
            }
            if (!System.IO.File.Exists(msfsFltFile))
            {
                return null;
            }

            return msfsFltFile;
        }

        /// <summary>
        /// The Guid becomes the file name, so each company keeps its own shortcuts file.
        /// </summary>
        public static string GetMenuShortcutsFile(Guid companyId)
        {
            return GetCompleteFilePath("menus", companyId + ".json");
        }

        /// <summary>
        /// file in which POIs are cached
        /// </summary>
        /// <returns></returns>
        public static string POIsCacheFile()
        {
            return (GetCompleteFilePath("pois.oar"));
        }

        /// <summary>
        /// file in which airports are cached
        /// </summary>
        /// <returns></returns>
        public static string AirportsCacheFile()
        {
            return (GetCompleteFilePath("alocal.oar"));
        }

        /// <summary>
        /// file in which cargo types are cached
        /// </summary>
        /// <returns></returns>
        public static string CargoTypesCacheFile()
        {
            return (GetCompleteFilePath("cargo_types.oar"));
        }

        /// <summary>
        /// file in which charter types are cached
        /// </summary>
        /// <returns></returns>
        public static string CharterTypesCacheFile()
        {
            return (GetCompleteFilePath("charter_types.oar"));
        }

        /// <summary>
        /// Return a string like "2019_05_09_17_10_42_1234"
        /// </summary>
        /// <returns></returns>
        private static string GetReadableDate()
        {
            return DateTime.UtcNow.ToString("yyyy_MM_dd_HH_mm_ss_ffff");
        }

        /// <summary>
        /// Create a new readable file, for debugging purpose
        /// </summary>
        /// <returns></returns>
        public static string NewDebugFile()
        {
            // The UTC timestamp prefix makes names sort by creation time; the Guid keeps names
            // created in the same tenth of a millisecond distinct.
            return GetCompleteFilePath("debug", GetReadableDate() + "_" + Guid.NewGuid().ToString() + "");
        }

        /// <summary>
        /// Create a new readable file to record nav history, for debugging purpose
        /// </summary>
        /// <returns></returns>
        public static string NewNavHistoryFile()
        {
            return GetCompleteFilePath("debug", GetReadableDate() + "_nav_" + Guid.NewGuid().ToString() + "");
        }

        /// <summary>
        /// Create a new tmp file
        /// </summary>
        /// <returns></returns>
        public static string NewTmpFile(string name = null)
        {
            if (name == null)
            {
                name = Guid.NewGuid().ToString();
            }
            return GetCompleteFilePath("tmp", name);
        }

        /// <summary>
        /// Create a new file to log TCP requests
        /// for debugging purpose
        /// </summary>
        /// <returns></returns>
        public static string NewTCPLogsFile()
        {
            return GetCompleteFilePath("tcplogs", Guid.NewGuid().ToString() + "");
        }

        /// <summary>
        /// File name to store the data related to the tracking of a flight,
        /// </summary>
        /// <param name="flightId"></param>
        /// <returns></returns>
        public static string FlightTrackingFile(Guid flightId)
        {
            //Example : "flights/a553v6tjfs8y.dat"
            return GetCompleteFilePath("flights", flightId.ToString() + ".dat");
        }

        /// <summary>
        /// same as FlightTrackingFile but file holds the score data of the flight
        /// </summary>
        /// <param name="flightId"></param>
        /// <returns></returns>
        public static string FlightScoreFile(Guid flightId)
        {
            //Example : "flights/a553v6tjfs8y_score.dat"
            return GetCompleteFilePath("flights", flightId.ToString() + "_score.dat");
        }

        public static string FlightPlanFile(Guid flightId)
        {
            //Example : "flights/a553v6tjfs8y.pln"
            return GetCompleteFilePath("flights", flightId.ToString() + ".pln");
        }

        /// <summary>
        /// Prepar3D saves use .fxml; every other connector gets .flt.
        /// </summary>
        public static string FlightSaveFile(Guid flightId, ISimConnector connector)
        {
            if (connector is P3DConnector)
            {
                return GetCompleteFilePath("flights", flightId.ToString() + ".fxml");
            }
            else
            {
                return GetCompleteFilePath("flights", flightId.ToString() + ".flt");
            }
        }

        /// <summary>
        /// File name to store the data related to the tracking of a checkride,
        /// </summary>
        /// <param name="flightId"></param>
        /// <returns></returns>
        public static string CheckrideTrackingFile(Guid flightId)
        {
            //Example : "checkrides/a553v6tjfs8y.dat"
            return GetCompleteFilePath("checkrides", flightId.ToString() + ".dat");
        }

        /// <summary>
        /// File name to store the data related to the position of an app window when user hide/show all windows
        /// </summary>
        /// <param name="pagename"></param>
        /// <returns></returns>
        public static string DetachableWindowConfigFile(String pagename)
        {
            //Example : "windows_config/page_MenuPage.json"
            return GetCompleteFilePath("windows_config", pagename + ".json");
        }

        /// <summary>
        /// Get the complete location of a file from its path parts, relative to the master directory
        /// The folder containing the file is created if needed
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetCompleteFilePath(params string[] path)
        {
            string filePath = null;
            string dirPath = null;

            try
            {
                // Prepends MasterDirectory, e.g. ("auth", "accesstoken.dat") gives
                // MasterDirectory\auth\accesstoken.dat.
                string[] fullPath = new string[path.Length + 1];
                fullPath[0] = MasterDirectory;
                for (int i = 0; i < path.Length; i++)
                {
                    fullPath[i + 1] = path[i];
                }
                filePath = System.IO.Path.Combine(fullPath);

                // Make sure the folder exists
                dirPath = System.IO.Path.GetDirectoryName(filePath);
                // Creates the parent folder of the file, not the file; CreateDirectory does
                // nothing when the folder already exists.
                System.IO.Directory.CreateDirectory(dirPath);

                return filePath;
            }
            catch (Exception e)
            {
                // Wraps any failure with both paths computed so far; either may still be null if
                // the failure came earlier.
                throw new Exception(string.Format("File Path: {0}\r\nDir Path: {1}", filePath, dirPath), e);
            }
        }

        /// <summary>
        /// Remove old files
        /// </summary>
        public static void ClearOldFiles()
        {
            ClearDirectory(System.IO.Path.Combine(MasterDirectory, "debug"));
            ClearDirectory(System.IO.Path.Combine(MasterDirectory, "simbrief"));
            ClearDirectory(System.IO.Path.Combine(MasterDirectory, "flt"));
            ClearDirectory(System.IO.Path.Combine(MasterDirectory, "tmp"));
            ClearDirectory(System.IO.Path.Combine(MasterDirectory, "tcplogs"));
        }

        private static void ClearDirectory(String dir)
        {
            if (!System.IO.Directory.Exists(dir))
            {
                return;
            }

            foreach (var file in System.IO.Directory.EnumerateFiles(dir))
            {
                FileInfo fileInfo = new FileInfo(file);
                // Uses creation time, not last write, so a file rewritten recently but created
                // over a month ago is still deleted.
                if (fileInfo.CreationTimeUtc < DateTime.UtcNow.AddMonths(-1))
                {
                    System.IO.File.Delete(file);
                }
            }
        }
    }
}
