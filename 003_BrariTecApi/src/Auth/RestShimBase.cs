/*
 * Posts a JSON body to the base URL plus "/api/" plus a method name, then discards the reply,
 * returns it as raw text or parses it into T. The sync and async pairs follow the same steps.
 * Every subclass shares one HttpClient and one set of reader settings, and a non-success status
 * throws before the body is read.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BrariTec.Api.Auth
{
    /// <summary>
    /// Synchronous and asynchronous JSON POST helpers over a shared HttpClient.
    /// Replies are read without enforcing Required on any member.
    /// </summary>
    public abstract class RestShimBase
    {
        /// <summary>
        /// Static, so every subclass instance reuses one connection pool; the only per-instance
        /// state is the base URL.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient();
        private static readonly JsonSerializerSettings _deser = new JsonSerializerSettings
        {
            ContractResolver = new IgnoreRequiredResolver()
        };
        private readonly string _baseUrl;

        protected RestShimBase(string baseUrl) { _baseUrl = (baseUrl ?? "").TrimEnd('/'); }

        /// <summary>
        /// A null body is sent as "{}"; outgoing JSON uses default settings, not _deser.
        /// </summary>
        private HttpContent Body(object body) =>
            new StringContent(JsonConvert.SerializeObject(body ?? new object()), Encoding.UTF8, "application/json");

        protected T Call<T>(string method, object body)
        {
            var r = _http.PostAsync(_baseUrl + "/api/" + method, Body(body)).GetAwaiter().GetResult();
            r.EnsureSuccessStatusCode();
            var text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // Asking for string returns the reply text unparsed; any other T goes through _deser,
            // so a literal null reply yields null despite the ! operator.
            if (typeof(T) == typeof(string)) return (T)(object)text;
            return JsonConvert.DeserializeObject<T>(text, _deser)!;
        }

        protected void Call(string method, object body)
        {
            var r = _http.PostAsync(_baseUrl + "/api/" + method, Body(body)).GetAwaiter().GetResult();
            r.EnsureSuccessStatusCode();
        }

        protected async Task<T> CallAsync<T>(string method, object body)
        {
            var r = await _http.PostAsync(_baseUrl + "/api/" + method, Body(body));
            r.EnsureSuccessStatusCode();
            var text = await r.Content.ReadAsStringAsync();
            if (typeof(T) == typeof(string)) return (T)(object)text;
            return JsonConvert.DeserializeObject<T>(text, _deser)!;
        }

        protected async Task CallAsync(string method, object body)
        {
            var r = await _http.PostAsync(_baseUrl + "/api/" + method, Body(body));
            r.EnsureSuccessStatusCode();
        }

        private class IgnoreRequiredResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo m, MemberSerialization ms)
            {
                var p = base.CreateProperty(m, ms);
                // Overrides whatever Required the attributes set, so a member missing from the
                // reply keeps its default instead of throwing.
                p.Required = Newtonsoft.Json.Required.Default;
                return p;
            }
        }
    }
}
