/*
 * Sends HTTP requests to the server named in Configuration, creating and disposing a new
 * HttpClient for each call. Get reads the body of a successful response and deserializes it from
 * JSON into T with Json.NET, returning default(T) for any non-success status. Post sends the
 * string as a UTF-8 application/json body and throws HttpRequestException on a non-success status,
 * otherwise returning the response to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BrariTec.Client
{
    public static class NetworkClient
    {
        public static async Task<T> Get<T>(string apiPath)
        {
            T result = default(T);
            var uri = $"{Configuration.ServerScheme}://{Configuration.ServerHostName}{apiPath}";
            using (HttpClient client = GetHttpClient())
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    result = (T)JsonConvert.DeserializeObject(content, typeof(T));
                }
            }
            return result;
        }

        public static async Task<HttpResponseMessage> Post(string apiPath, string param)
        {
            HttpResponseMessage result = null;

            var uri = $"{Configuration.ServerScheme}://{Configuration.ServerHostName}{apiPath}";
            using (HttpClient client = GetHttpClient())
            {
                var response = await client.PostAsync(uri, new StringContent(param, Encoding.UTF8, "application/json"));
                response.EnsureSuccessStatusCode();
                result = response;
            }

            return result;
        }

        private static HttpClient GetHttpClient()
        {
            return new HttpClient();
        }
    }
}
