/*
 * Keeps a process-wide list of points of interest in the static POIs field. The list comes from
 * the SOAP service when the cache file is missing, the server version differs from the one saved
 * locally, or a download is forced; otherwise it is read from the encrypted local file. LoadPOIs
 * must run before the range queries, which read that field directly.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BrariTec.Client
{
    public static class LocalPOIsCache
    {
        public static List<POI> POIs;

        /// <summary>
        /// If loading from the cache fails, for example on an unreadable file, it retries with a
        /// forced download; an error there propagates to the caller.
        /// </summary>
        public static void LoadPOIs()
        {
            try
            {
                LoadPOIsIntern(false);
            }
            catch (Exception)
            {
                LoadPOIsIntern(true);
            }
        }

        public static void LoadPOIsIntern(bool forceDL)
        {
            var fileName = FilesBusiness.POIsCacheFile();
            bool isVersionKO = false;
            // The server version is fetched even on a forced download so it can be saved beside
            // the new file.
            int distantVersion = GlobalData.Instance.SoapClient.GetPOIsVersion().Content;
            if (!forceDL)
            {
                if (!File.Exists(fileName))
                {
                    isVersionKO = true;
                }
                else
                {
                    int localVersion = LocalConf.Current.POIsVersion2;
                    isVersionKO = distantVersion != localVersion;
                }
            }

            byte[] data = null;
            if (forceDL || isVersionKO)
            {
                data = GlobalData.Instance.SoapClient.GetPOIsBytes().Content;
                byte[] print = Cryptography.Encrypt(data, "POIS_CACHE_KEY_PLACEHOLDER");
                File.WriteAllBytes(fileName, print);
                // The version is recorded only after the file is written, so a failed write leaves
                // a mismatch and triggers another download.
                LocalConf.Current.POIsVersion2 = distantVersion;
                LocalConf.Current.Save(false);
            }
            else
            {
                data = Cryptography.Decrypt(File.ReadAllBytes(fileName), "POIS_CACHE_KEY_PLACEHOLDER");
            }

            // Both paths yield zipped JSON bytes, which replace the whole list.
            POIs = JsonConvert.DeserializeObject<List<POI>>(ZipHelper.Unzip(data));
        }

        public static List<POI> GetPOIsInRange(double lat, double lng, int minNM, int maxNM)
        {
            var POIs = new List<POI>();

            foreach (var poi in LocalPOIsCache.POIs.Where(p=>!p.IsDisabled))
            {
                // Spherical law of cosines with an Earth radius of 3440 nautical miles: two points
                // one degree of latitude apart on one meridian give about 60 NM, kept if within
                // the inclusive bounds.
                double d = 3440 * Math.Acos(Math.Cos(Formulae.DegreeToRadian(lat)) 
                    * Math.Cos(Formulae.DegreeToRadian(poi.Latitude)) 
                    * Math.Cos(Formulae.DegreeToRadian(poi.Longitude) - Formulae.DegreeToRadian(lng)) 
                    + Math.Sin(Formulae.DegreeToRadian(lat)) 
                    * Math.Sin(Formulae.DegreeToRadian(poi.Latitude)));
                if (minNM <= d && d <= maxNM)
                {
                    POIs.Add(poi);
                }
            }

            return POIs;
        }

        public static POI GetRandomPOIInRange(double lat, double lng, int minNM, int maxNM, CustomRandom random = null)
        {
            var POIs = GetPOIsInRange(lat, lng, minNM, maxNM);
            if (POIs.Count == 0)
            {
                // Returns null when no enabled POI lies in range.
                return null;
            }

            if (random == null)
            {
                random = new CustomRandom();
            }

            var idx = random.Next(0, POIs.Count, null);
            return POIs[idx];
        }

    }
}
