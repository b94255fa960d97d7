/*
 * Compile-time server address and API paths; NetworkClient joins ServerScheme, "://",
 * ServerHostName and a path into each request URL.
 */
using System;

namespace BrariTec.Client
{
    public static class Configuration
    {
        public const string ServerScheme = "http";

        public const string ServerHostName =  "localhost:56045";

        #region API

        public const string ApiAircraftForRentPath = "/api/v1/aircrafts/forrent";

        public static string ApiAircraftRentPath(Guid id, Guid companyId, DateTime endDatetime)
        {
            // The end time travels as DateTime.Ticks, 100-nanosecond units counted from
            // DateTime.MinValue, so its Kind is not carried.
            return $"/api/v1/aircrafts/{id}/rent?renterId={companyId}&endDatetimeTicks={endDatetime.Ticks}";
        }

        #endregion
        #region Common Statuses

        public const string StatusLoading = "Loading...";
        public const string StatusImporting = "Importing...";
        public const string StatusImportingFinished = "The file has been imported";


        #endregion
    }  
}
