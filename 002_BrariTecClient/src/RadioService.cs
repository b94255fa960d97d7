/*
 * Wraps two public web services behind one HttpClient: Radio Browser for station search and click
 * reports, and OpenStreetMap Nominatim for forward and reverse geocoding. RadioStation is the JSON
 * shape of a Radio Browser station, and GeoCoordinates is the result of a city lookup. The two
 * search methods and GeocodeAsync throw on a non-success HTTP status. ReverseGeocodeCountryAsync
 * and ReportClickAsync swallow every failure. Coordinates put into query strings are formatted
 * with the invariant culture, so the decimal separator is always a dot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace BrariTec.Client
{
    // ─────────────────────────────────────────────────────────────────────
    // Model
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>Radio station from Radio Browser.</summary>
    public class RadioStation
    {
        /// <summary>
        /// Properties map to Radio Browser's lower-case JSON keys. String members default to empty
        /// rather than null when a key is absent from the reply.
        /// </summary>
        [JsonPropertyName("stationuuid")]
        public string StationUuid { get; set; } = "";

        [JsonPropertyName("name")]
        public string Name { get; set; } = "";

        [JsonPropertyName("url")]
        public string Url { get; set; } = "";

        [JsonPropertyName("url_resolved")]
        public string UrlResolved { get; set; } = "";

        [JsonPropertyName("country")]
        public string Country { get; set; } = "";

        [JsonPropertyName("countrycode")]
        public string CountryCode { get; set; } = "";

        [JsonPropertyName("language")]
        public string Language { get; set; } = "";

        [JsonPropertyName("tags")]
        public string Tags { get; set; } = "";

        [JsonPropertyName("codec")]
        public string Codec { get; set; } = "";

        [JsonPropertyName("bitrate")]
        public int Bitrate { get; set; }

        [JsonPropertyName("favicon")]
        public string Favicon { get; set; } = "";

        [JsonPropertyName("votes")]
        public int Votes { get; set; }

        /// <summary>
        /// Nullable so that a JSON null or a missing value deserializes without error.
        /// </summary>
        [JsonPropertyName("geo_lat")]
        public double? GeoLat { get; set; }

        [JsonPropertyName("geo_long")]
        public double? GeoLong { get; set; }

        /// <summary>
        /// Prefers the resolved URL and falls back to the raw url when url_resolved is null or
        /// empty.
        /// </summary>
        public string StreamUrl => string.IsNullOrEmpty(UrlResolved) ? Url : UrlResolved;

        /// <summary>
        /// Example: name Jazz FM, country France, codec MP3 at bitrate 128 gives "Jazz FM — France
        /// [MP3 128kbps]".
        /// </summary>
        public string DisplayInfo => $"{Name} — {Country} [{Codec} {Bitrate}kbps]";
    }

    /// <summary>Geographic coordinates.</summary>
    public class GeoCoordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DisplayName { get; set; } = "";
        public string CountryCode { get; set; } = "";
    }

    // ─────────────────────────────────────────────────────────────────────
    // Radio Browser API client
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Client for Radio Browser API + Nominatim Geocoding.
    /// Uses completely free APIs, no authentication required.
    /// </summary>
    public class RadioBrowserService : IDisposable
    {
        private readonly HttpClient _http;
        /// <summary>
        /// A single fixed Radio Browser mirror; every Radio Browser call in this class goes to it.
        /// </summary>
        private const string RadioBrowserBase = "https://de1.api.radio-browser.info";
        private const string NominatimBase = "https://nominatim.openstreetmap.org";

        public RadioBrowserService()
        {
            _http = new HttpClient();
            // Both Radio Browser and Nominatim receive this User-Agent on every request.
            _http.DefaultRequestHeaders.Add("User-Agent", "ProtosBrariTecWPF/1.0");
        }

        // ─── Search stations by coordinates ─────────────────────────────

        /// <summary>
        /// Searches radio stations near a geographic point.
        /// </summary>
        public async Task<List<RadioStation>> SearchByCoordinatesAsync(
            double latitude, double longitude,
            string countryCode = null, int limit = 30)
        {
            // Strategy: search by country when known, otherwise order by distance.
            // Radio Browser supports countrycode filtering.

            string url = RadioBrowserBase +
                "/json/stations/search?lastcheckok=1" +
                $"&limit={limit}";

            // A known country replaces geographic ordering: the results are that country's
            // stations ranked by votes, highest first, and the coordinates are not sent.
            if (!string.IsNullOrEmpty(countryCode))
            {
                // The country code is upper-cased before escaping, so "fr" is sent as FR.
                url += $"&countrycode={Uri.EscapeDataString(countryCode.ToUpperInvariant())}" +
                       "&order=votes&reverse=true";
            }
            else
            {
                // Search stations with geo info, ordered by distance from the point
                string latStr = latitude.ToString(CultureInfo.InvariantCulture);
                string lngStr = longitude.ToString(CultureInfo.InvariantCulture);
                // Example: latitude 48.85 is sent as 48.85 whatever the user's locale.
                url += $"&has_geo_info=true&geo_lat={latStr}" +
                       $"&geo_long={lngStr}" +
                       "&order=geo_distance";
            }

            // A non-success status throws HttpRequestException to the caller. A JSON null body
            // yields an empty list rather than null.
            var response = await _http.GetAsync(url);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            return JsonSerializer.Deserialize<List<RadioStation>>(json)
                   ?? new List<RadioStation>();
        }

        /// <summary>
        /// Searches stations by name (free text).
        /// </summary>
        public async Task<List<RadioStation>> SearchByNameAsync(
            string name, string countryCode = null, int limit = 20)
        {
            // The name is escaped and sent as is, and results are ranked by votes, highest first.
            // Unlike the coordinate search, the country code is not upper-cased and there is no
            // lastcheckok filter.
            string url = RadioBrowserBase +
                $"/json/stations/search?name={Uri.EscapeDataString(name)}" +
                $"&order=votes&reverse=true" +
                $"&limit={limit}";

            if (!string.IsNullOrEmpty(countryCode))
                url += $"&countrycode={Uri.EscapeDataString(countryCode)}";

            var response = await _http.GetAsync(url);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            return JsonSerializer.Deserialize<List<RadioStation>>(json)
                   ?? new List<RadioStation>();
        }

        // ─── Geocoding via Nominatim ────────────────────────────────────

        /// <summary>
        /// Converts city name → coordinates via OpenStreetMap Nominatim.
        /// </summary>
        public async Task<GeoCoordinates> GeocodeAsync(string cityName)
        {
            // limit=1 keeps only Nominatim's top match, and addressdetails=1 adds the address
            // object that the country code is read from.
            string url = $"{NominatimBase}/search?q={Uri.EscapeDataString(cityName)}" +
                         "&format=json&limit=1&addressdetails=1";

            var response = await _http.GetAsync(url);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            var doc = JsonDocument.Parse(json);
            var root = doc.RootElement;

            // When nothing matches, the method returns null rather than throwing, so callers must
            // check for it.
            if (root.GetArrayLength() == 0)
                return null;

            var first = root[0];

            // Stays empty when the address or its country_code is missing.
            string countryCode = "";
            if (first.TryGetProperty("address", out var address))
            {
                if (address.TryGetProperty("country_code", out var cc))
                    countryCode = cc.GetString()?.ToUpperInvariant() ?? "";
            }

            return new GeoCoordinates
            {
                Latitude = double.Parse(
                    first.GetProperty("lat").GetString(),
                    CultureInfo.InvariantCulture),
                Longitude = double.Parse(
                    first.GetProperty("lon").GetString(),
                    CultureInfo.InvariantCulture),
                DisplayName = first.GetProperty("display_name").GetString() ?? cityName,
                CountryCode = countryCode
            };
        }

        /// <summary>
        /// Converts coordinates → ISO country code (2 letters).
        /// </summary>
        public async Task<string> ReverseGeocodeCountryAsync(double latitude, double longitude)
        {
            string lat = latitude.ToString(CultureInfo.InvariantCulture);
            string lon = longitude.ToString(CultureInfo.InvariantCulture);
            // zoom=3 asks for country-level detail, which is enough to read the country code.
            string url = $"{NominatimBase}/reverse?lat={lat}&lon={lon}&zoom=3&format=json";

            try
            {
                var response = await _http.GetAsync(url);
                response.EnsureSuccessStatusCode();

                string json = await response.Content.ReadAsStringAsync();
                var doc = JsonDocument.Parse(json);

                if (doc.RootElement.TryGetProperty("address", out var addr))
                {
                    if (addr.TryGetProperty("country_code", out var cc))
                        return cc.GetString()?.ToUpperInvariant() ?? "";
                }
            }
            catch
            {
                // fail silently
            }

            // The empty string covers every failure as well as a reply that has no country code.
            return "";
        }

        // ─── Click counting (good practice of Radio Browser) ──────────────

        /// <summary>
        /// Reports click on station (helps radio-browser index popularity).
        /// </summary>
        public async Task ReportClickAsync(string stationUuid)
        {
            try
            {
                // The response is ignored because only the request itself matters, and failures
                // are swallowed so they do not reach playback.
                string url = $"{RadioBrowserBase}/json/url/{stationUuid}";
                await _http.GetAsync(url);
            }
            catch
            {
                // do not block for this
            }
        }

        /// <summary>
        /// Releases the shared HttpClient; the service cannot make requests afterwards.
        /// </summary>
        public void Dispose()
        {
            _http?.Dispose();
        }
    }
}
