/*
 * Defines the request and response shapes for web service calls. Request types derive from WSParam
 * and carry an access token; result types derive from WSResult and carry a success flag and error
 * text. ZipHelper turns a string into a single-entry zip archive and back, with the text stored as
 * UTF-8.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    public class WSGetCompanyInfos2Params : WSParam
    {
        public System.Guid WorldId { get; set; }
    }

    public class WSGetNotificationsParam : WSParam
    {
        public System.Guid CompanyId { get; set; }
    }

    public class WSGetWorldsResult : WSResult
    {
        public System.Collections.Generic.List<World> Worlds { get; set; }

        /// <summary>
        /// Each world carries only a name and an id.
        /// </summary>
        public class World
        {
            public string Name { get; set; }

            public System.Guid Id { get; set; }
        }
    }

    public class WSParam
    {
        public string AccessToken { get; set; }
    }

    public class WSServerGetPendingMissionsParam : WSParam
    {
        public System.Guid CompanyId { get; set; }
    }

    public class WSServerTakeMissionParam : WSParam
    {
        public System.Guid MissionId { get; set; }
        public System.Guid CompanyId { get; set; }
    }

    public class WSGetNotificationResult : WSResult
    {
        public WSNotification[] Notifications { get; set; }
    }

    public class WSNotification
    {
        public bool IsRead { get; set; }
        public System.DateTime Date { get; set; }
        public string Description { get; set; }
    }

    public class WSLauncherIsUnderMaintenanceResult : WSResult
    {
        public bool IsUnderMaintenance { get; set; }
    }

    public class WSResult
    {
        public bool IsSuccess { get; set; }

        public string Error { get; set; }
    }

    public class WSServerGetPendingMissionsResult : WSResult
    {
        public WSServerMission[] Missions { get; set; }
    }

    public static class ZipHelper
    {
        public static byte[] Zip(string textToZip)
        {
            using (var outStream = new System.IO.MemoryStream())
            {
                // leaveOpen is true so that disposing the archive, which writes the zip's central
                // directory, does not close outStream. ToArray is called only after the inner
                // usings end, because the archive bytes are incomplete before then.
                using (var archive = new System.IO.Compression.ZipArchive(outStream, System.IO.Compression.ZipArchiveMode.Create, true, System.Text.Encoding.UTF8))
                using (Stream fileStream = archive.CreateEntry("zipped.txt").Open())
                using (StreamWriter s = new System.IO.StreamWriter(fileStream))
                {
                    s.Write(textToZip);
                }

                return outStream.ToArray();
            }
        }

        /// <summary>
        /// Reads only the first entry, whatever its name, and returns null for an archive with no
        /// entries; a buffer that is not a zip makes the ZipArchive constructor throw.
        /// </summary>
        public static string Unzip(this byte[] zippedBuffer)
        {
            using (var zippedStream = new System.IO.MemoryStream(zippedBuffer))
            using (var archive = new System.IO.Compression.ZipArchive(zippedStream))
            {
                ZipArchiveEntry entry = archive.Entries.FirstOrDefault();
                if (entry != null)
                {
                    using (var unzippedEntryStream = entry.Open())
                    using (var unzippedStream = new System.IO.MemoryStream())
                    {
                        unzippedEntryStream.CopyTo(unzippedStream);
                        byte[] unzippedArray = unzippedStream.ToArray();
                        return System.Text.Encoding.UTF8.GetString(unzippedArray);
                    }
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
