/*
 * Installs and updates server-listed extra packages, 3D models and in-game panels, in the MSFS
 * community folders. ShouldCheckPackage decides whether a package applies to the configured
 * simulator. ShouldUpdatePackage compares the server version with the version.dat in the package's
 * deployment folder. DownloadAndDeployPackage fetches the zip into a temp cache, replaces the
 * folder with its contents and writes the new version.dat. Deployment folders come from a
 * placeholder prefix resolved through the simulator's UserCfg.opt and must lie inside the
 * community folder. Download progress is reported through a static event.
 */
using BrariTec.Api;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;

namespace BrariTec.Client;

public static class ExtraPackagesBusiness
{
    /// <summary>
    /// Read once when the class is first used, so GlobalData's SOAP client must exist by then.
    /// </summary>
    private static WSBrariTecSoapClient SoapClient = GlobalData.Instance.SoapClient;

    public const string PACKAGE_MSFS_3D_MODELS = "MSFS_3D_MODELS";
    public const string PACKAGE_MSFS_INGAME_PANEL = "MSFS_INGAME_PANEL";
    public const string PACKAGE_MSFS2024_3D_MODELS = "MSFS2024_3D_MODELS";
    public const string PACKAGE_MSFS2024_INGAME_PANEL = "MSFS2024_INGAME_PANEL";

    public static event EventHandler<DownloadEventArgs> DownloadProgressionChanged;

    /// <summary>
    /// Set by UpdatePackagesIfNeeded to the package count and the 1-based position of the package
    /// being processed.
    /// </summary>
    private static int _packagesCount = 0;
    private static int _packageIndex = 0;

    public static void UpdatePackagesIfNeeded()
    {
        var packages = SoapClient.GetExtraPackages(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
        // A null list ends the run before the old-folder cleanup. A failing package rethrows,
        // which stops the loop and skips the cleanup.
        if (packages == null)
        {
            return;
        }
        _packagesCount = packages.Count;
        _packageIndex = 0;
        foreach (var package in packages)
        {
            _packageIndex++;
            UpdatePackageIfNeeded(package);
        }
        DeleteOldDirIfNeeded();
    }

    public static void UpdatePackageForce(string packageTag)
    {
        // Skips both checks and redeploys the named package even when its version matches.
        UpdatePackageIfNeeded(SoapClient.GetExtraPackage(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, packageTag).Content, true);
    }

    public static void UpdatePackageIfNeeded(ExtraPackage package, bool force = false)
    {
        if (!force)
        {
            if (!ShouldCheckPackage(package))
            {
                return;
            }

            if (!ShouldUpdatePackage(package))
            {
                return;
            }
        }
		// A failure is logged and shown as a tip at the front of the tips list, then rethrown to
		// the caller.
		try
		{
			DownloadAndDeployPackage(package);
		}
		catch (Exception ex)
		{
			App.LogException(ex);
			TipsBusiness.InsertTip(0, new TipExtraPackageDownloadFailed(package));
			throw;
		}
    }

    public static bool ShouldCheckPackage(ExtraPackage package)
    {
        // Any failure to resolve the deployment folder, such as a missing UserCfg.opt or a folder
        // outside the community folder, skips the package.
        try
        {
            var deployDir = GetPackageDeployDir(package);
        }
        catch (Exception ex)
        {
            return false;
        }
        // Both 3D model tags, the 2024 one included, need the FS2020 connector setting and the
        // automatic asset option; both panel tags need only the FS2020 setting.
        if (package.Tag == PACKAGE_MSFS_3D_MODELS || package.Tag == PACKAGE_MSFS2024_3D_MODELS)
        {
            return LocalConf.Current.SimConnector == (int)SimConnectorEnum.FS2020 && LocalConf.Current.AutomaticallyInstallMSFSAssets;
        }
        else if (package.Tag == PACKAGE_MSFS_INGAME_PANEL || package.Tag == PACKAGE_MSFS2024_INGAME_PANEL)
        {
            return LocalConf.Current.SimConnector == (int)SimConnectorEnum.FS2020;
        }
        return false;
    }

    public static bool ShouldUpdatePackage(ExtraPackage package)
    {
        var localVersion = GetPackageLocalVersion(package);
        // Any difference counts, not only a newer server version. With no version.dat the local
        // version is -1, so the package gets deployed.
        if (localVersion == package.Version)
        {
            return false;
        }
        return true;
    }

    public static void DownloadAndDeployPackage(ExtraPackage package)
    {
        var packageURI = new Uri(package.DownloadUrl);
        // The cache name is built from the URL host, its path and query with slashes turned into
        // underscores, and the version. A new version downloads again, while an existing file is
        // reused without downloading.
        var tmpFile = FilesBusiness.NewTmpFile($"{packageURI.Host}_{packageURI.PathAndQuery.Replace("/", "_")}_v{package.Version}.zip");
        if (!File.Exists(tmpFile))
        {
            // The download goes to a separate temp file, renamed only once complete, so an
            // interrupted download never sits under the cache name.
            var tmpDownload = FilesBusiness.NewTmpFile();
            //Download file at package.DownloadUrl and store it in tmpDownload
            var httpReq = (HttpWebRequest)WebRequest.Create(package.DownloadUrl);
            var httpResp = (HttpWebResponse)httpReq.GetResponse();
            var ns = httpResp.GetResponseStream();
            var fileDownload = new FileStream(tmpDownload, FileMode.CreateNew, FileAccess.Write);

            byte[] buffer = new byte[1024];
            var totalBytes = httpResp.ContentLength;
            var bytesRead = 0;
            var bytesDownloaded = 0;
            do
            {
                // A read of 0 bytes ends the loop after one last progress event.
                bytesRead = ns.Read(buffer, 0, buffer.Length);
                fileDownload.Write(buffer, 0, bytesRead);
                bytesDownloaded += bytesRead;

                // ContentLength is -1 when the server does not send it, which makes the progress
                // value meaningless.
                var progress = (double)bytesDownloaded / (double)totalBytes;
                DownloadProgressionChanged?.Invoke(null, new DownloadEventArgs()
                {
                    Progress = progress,
                    Package = package,
                    TotalBytes = totalBytes,
                    DownloadedBytes = bytesDownloaded,
                });
            }
            while (bytesRead > 0);
            fileDownload.Close();

            File.Move(tmpDownload, tmpFile);
        }

        // The previous deployment is deleted before extraction.
        var deployDir = GetPackageDeployDir(package);
        if (Directory.Exists(deployDir))
        {
            Directory.Delete(deployDir, true);
        }
        ZipFile.ExtractToDirectory(tmpFile, deployDir);

        // version.dat is written last, so a failed extraction leaves no version file and the next
        // check sees -1 and retries.
        var versionFile = GetPackageVersionFilePath(package);
        if (File.Exists(versionFile))
        {
            File.Delete(versionFile);
        }
        File.WriteAllText(versionFile, package.Version.ToString());
    }


    public static int GetPackageLocalVersion(ExtraPackage package)
    {
        var versionFile = GetPackageVersionFilePath(package);
        if (!File.Exists(versionFile))
        {
            return -1;
        }
        // Throws when the file does not hold a plain integer.
        return Int32.Parse(File.ReadAllText(versionFile));
    }

    private static string GetPackageVersionFilePath(ExtraPackage package)
    {
        return Path.Combine(GetPackageDeployDir(package), "version.dat");
    }

    private static string GetPackageDeployDir(ExtraPackage package)
    {
        // Example: "MSFS_COMMUNITY_DIR\pkg" becomes "<community folder>\pkg". A deployment folder
        // with neither prefix yields null.
        if (package.DeploymentDir.StartsWith("MSFS_COMMUNITY_DIR"))
        {
            var communityDir = GetMSFS_COMMUNITY_DIR();
            return EnsureInsideDir(package.DeploymentDir.Replace("MSFS_COMMUNITY_DIR", communityDir), communityDir);
        }
        else if (package.DeploymentDir.StartsWith("MSFS2024_COMMUNITY_DIR"))
        {
            var communityDir = GetMSFS2024_COMMUNITY_DIR();
            return EnsureInsideDir(package.DeploymentDir.Replace("MSFS2024_COMMUNITY_DIR", communityDir), communityDir);
        }
        return null;
    }

    private static string EnsureInsideDir(string path, string baseDir)
    {
        // The trailing separator stops a sibling such as Community2 from passing as inside
        // Community. GetFullPath resolves ".." first, so Community\..\Other is rejected. The
        // comparison ignores case, and the path is returned as given.
        var fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var fullPath = Path.GetFullPath(path);
        if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
        {
            throw new Exception($"Package deployment folder {path} is outside of {baseDir}");
        }
        return path;
    }

    public static string GetMSFS_COMMUNITY_DIR()
    {
        // Looks for UserCfg.opt under roaming AppData first, then under the Store package's
        // LocalCache.
        var configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Microsoft Flight Simulator\\UserCfg.opt";
        if (!File.Exists(configPath))
        {
            configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Packages\\Microsoft.FlightSimulator_8wekyb3d8bbwe\\LocalCache\\UserCfg.opt";
        }
        if (!File.Exists(configPath))
        {
            throw new Exception($"Cannot find MSFS UserCfg.opt file.");
        }

        var configLine = File.ReadAllLines(configPath).FirstOrDefault(l => l.StartsWith("InstalledPackagesPath"));
        if (configLine == null)
        {
            throw new Exception($"Cannot find 'InstalledPackagesPath' configuration line in " + configPath);
        }
        // Example: InstalledPackagesPath "D:\Sim" gives D:\Sim, then D:\Sim\Community.
        var installedPackagePath = configLine.Replace("InstalledPackagesPath ", "").Replace("\"", "");
        if (!Directory.Exists(installedPackagePath))
        {
            throw new Exception($"Cannot find MSFS Installed Packages folder {installedPackagePath} configured in " + configPath);
        }
        var communityPath = Path.Combine(installedPackagePath, "Community");
        if (!Directory.Exists(communityPath))
        {
            throw new Exception($"Cannot find MSFS Community folder {communityPath} configured in " + configPath);
        }

        return communityPath;
    }


    /// <summary>
    /// Same lookup as GetMSFS_COMMUNITY_DIR, using the 2024 config locations.
    /// </summary>
    public static string GetMSFS2024_COMMUNITY_DIR()
    {
        var configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Microsoft Flight Simulator 2024\\UserCfg.opt";
        if (!File.Exists(configPath))
        {
            configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Packages\\Microsoft.Limitless_8wekyb3d8bbwe\\LocalCache\\UserCfg.opt";
        }
        if (!File.Exists(configPath))
        {
            throw new Exception($"Cannot find MSFS UserCfg.opt file.");
        }

        var configLine = File.ReadAllLines(configPath).FirstOrDefault(l => l.StartsWith("InstalledPackagesPath"));
        if (configLine == null)
        {
            throw new Exception($"Cannot find 'InstalledPackagesPath' configuration line in " + configPath);
        }
        var installedPackagePath = configLine.Replace("InstalledPackagesPath ", "").Replace("\"", "");
        if (!Directory.Exists(installedPackagePath))
        {
            throw new Exception($"Cannot find MSFS Installed Packages folder {installedPackagePath} configured in " + configPath);
        }
        var communityPath = Path.Combine(installedPackagePath, "Community");
        if (!Directory.Exists(communityPath))
        {
            throw new Exception($"Cannot find MSFS Community folder {communityPath} configured in " + configPath);
        }

        return communityPath;
    }





    /// <summary>
    /// Removes the braritec-simobjects-models folder from the MSFS community folder; any failure,
    /// including a missing MSFS install, is only logged.
    /// </summary>
    private static void DeleteOldDirIfNeeded()
    {
		try
		{
			var braritecSimObjectsPath = Path.Combine(GetMSFS_COMMUNITY_DIR(), "braritec-simobjects-models");
			if (Directory.Exists(braritecSimObjectsPath))
			{
				Directory.Delete(braritecSimObjectsPath, true);
			}
		}
		catch (Exception ex)
		{
			App.LogException(ex);
		}
    }

    public class DownloadEventArgs : EventArgs
    {
        public ExtraPackage Package { get; set; }
        /// <summary>
        /// Downloaded bytes divided by TotalBytes: 0 to 1 when the server sends a length.
        /// </summary>
        public double Progress { get; set; }
        public long TotalBytes { get; set; }
        public long DownloadedBytes { get; set; }
    }
}
