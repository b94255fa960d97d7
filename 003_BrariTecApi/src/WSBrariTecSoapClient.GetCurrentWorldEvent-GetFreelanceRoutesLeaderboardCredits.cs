/*
 * Exposes one typed client method per remote operation. Each method is a single line that forwards
 * to the Call or CallAsync helper. It passes two things: an operation name string, and an
 * anonymous object whose property names are the argument names. Most operations come as a pair, a
 * synchronous method that returns the value directly and an Async method that returns a Task of
 * the same type; both members of a pair send the same string and the same property names. The type
 * argument given to Call or CallAsync sets the shape of the answer. Most ask for a
 * WSBrariTecResult envelope, and some ask for a bare value, list or byte array. No method here
 * keeps state, checks its arguments or catches failures, so nothing is validated before the helper
 * is called.
 */
namespace BrariTec.Api
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;

    public partial class WSBrariTecSoapClient : BrariTec.Api.RestShimBase
    {
        /// <summary>
        /// Asks the GetCurrentWorldEvent operation for a single WorldEvent wrapped in
        /// WSBrariTecResult; access, companyId and worldId are forwarded exactly as received, with
        /// no null check on access.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.WorldEvent> GetCurrentWorldEvent(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // The first argument to Call is the operation name and matches the one in the Async
            // method below; the type argument is what Call is asked to produce, here one
            // WorldEvent inside the envelope.
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.WorldEvent>>("GetCurrentWorldEvent", new { access = access, companyId = companyId, worldId = worldId });
        }

        /// <summary>
        /// The method is not marked async and returns CallAsync's Task directly. So an exception
        /// thrown synchronously by CallAsync reaches the caller at this call, not when the Task is
        /// awaited. The same holds for every Async method in this class.
        /// </summary>
        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.WorldEvent>> GetCurrentWorldEventAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // The anonymous object's property names, written explicitly on the left of each
            // "=", are the only names the call receives, so renaming a C# parameter leaves them
            // unchanged.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.WorldEvent>>("GetCurrentWorldEvent", new { access = access, companyId = companyId, worldId = worldId });
        }

        /// <summary>
        /// Takes the same three arguments as GetCurrentWorldEvent but asks for a list of Mission
        /// objects inside the envelope, under its own operation name.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>> GetCurrentWorldEventCompletedMissions(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // The type argument nests List<Mission> inside WSBrariTecResult, so both the envelope
            // and the list come from Call; this method adds no filtering, ordering or empty-list
            // handling.
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetCurrentWorldEventCompletedMissions", new { access = access, companyId = companyId, worldId = worldId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>> GetCurrentWorldEventCompletedMissionsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // Keeps the same operation string and argument names as the synchronous version above,
            // so both forms ask for the same thing.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetCurrentWorldEventCompletedMissions", new { access = access, companyId = companyId, worldId = worldId });
        }

        /// <summary>
        /// Asks for WorldEventLeaderboardEntry items inside the envelope; the entries keep whatever
        /// order Call produces, as this wrapper does not sort or rank them.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.WorldEventLeaderboardEntry>> GetCurrentWorldEventLeaderboard(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.WorldEventLeaderboardEntry>>>("GetCurrentWorldEventLeaderboard", new { access = access, companyId = companyId, worldId = worldId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.WorldEventLeaderboardEntry>>> GetCurrentWorldEventLeaderboardAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // Uses the same three property names as the other world-event calls, so a caller can
            // reuse one set of access, companyId and worldId values across them.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.WorldEventLeaderboardEntry>>>("GetCurrentWorldEventLeaderboard", new { access = access, companyId = companyId, worldId = worldId });
        }

        /// <summary>
        /// Unlike the methods next to it, this one names its first parameter accessParams, and the
        /// anonymous object carries that same name, so the call receives accessParams, not access.
        /// It also takes a fourth Guid, missionTypeId.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Mission> GetCurrentWorldEventMissions(BrariTec.Api.AccessParams accessParams, System.Guid companyId, System.Guid worldId, System.Guid missionTypeId)
        {
            // This call returns a bare list, not a WSBrariTecResult envelope like most calls in this
            // class, so callers get no result wrapper around it. Keep the same type argument in
            // both Call and CallAsync of the pair.
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetCurrentWorldEventMissions", new { accessParams = accessParams, companyId = companyId, worldId = worldId, missionTypeId = missionTypeId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.Mission>> GetCurrentWorldEventMissionsAsync(BrariTec.Api.AccessParams accessParams, System.Guid companyId, System.Guid worldId, System.Guid missionTypeId)
        {
            // Carries the same four property names as the synchronous version, including
            // accessParams; if one were changed and not the other, the pair would send different
            // argument names.
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetCurrentWorldEventMissions", new { accessParams = accessParams, companyId = companyId, worldId = worldId, missionTypeId = missionTypeId });
        }

        /// <summary>
        /// Asks for a single int inside the envelope; the value is whatever Call returns, with no
        /// range or sign check here.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<int> GetCurrentWorldEventRank(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<int>>("GetCurrentWorldEventRank", new { access = access, companyId = companyId, worldId = worldId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<int>> GetCurrentWorldEventRankAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid worldId)
        {
            // The int type argument matches the synchronous version, so both forms give the same
            // payload type.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<int>>("GetCurrentWorldEventRank", new { access = access, companyId = companyId, worldId = worldId });
        }

        /// <summary>
        /// Takes only access and companyId and asks for a bare System.DateTime with no envelope, so
        /// the caller gets no result wrapper to inspect; the value's DateTimeKind is whatever Call
        /// produces.
        /// </summary>
        public System.DateTime GetDateTime(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<System.DateTime>("GetDateTime", new { access = access, companyId = companyId });
        }

        public Task<System.DateTime> GetDateTimeAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            // The DateTime is returned unchanged, with no conversion to local or universal time in
            // this wrapper.
            return this.CallAsync<System.DateTime>("GetDateTime", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// The third argument is sent as basecampId, spelled as written here; the method asks for
        /// one DeleteBaseCampQuotation inside the envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.DeleteBaseCampQuotation> GetDeleteBaseCampQuotation(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid basecampId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.DeleteBaseCampQuotation>>("GetDeleteBaseCampQuotation", new { access = access, companyId = companyId, basecampId = basecampId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.DeleteBaseCampQuotation>> GetDeleteBaseCampQuotationAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid basecampId)
        {
            // Same operation name, property names and envelope type as the synchronous version.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.DeleteBaseCampQuotation>>("GetDeleteBaseCampQuotation", new { access = access, companyId = companyId, basecampId = basecampId });
        }

        /// <summary>
        /// merchandiseTypeId narrows this request. GetDemandsByCompany below is a separate
        /// operation that takes only access and companyId and returns the same List&lt;Demand&gt;
        /// envelope type.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>> GetDemands(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid merchandiseTypeId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>>("GetDemands", new { access = access, companyId = companyId, merchandiseTypeId = merchandiseTypeId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>> GetDemandsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid merchandiseTypeId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>>("GetDemands", new { access = access, companyId = companyId, merchandiseTypeId = merchandiseTypeId });
        }

        /// <summary>
        /// Same return type as GetDemands, but with no merchandise type argument; which demands
        /// come back is decided by the operation, not by this wrapper.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>> GetDemandsByCompany(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>>("GetDemandsByCompany", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>> GetDemandsByCompanyAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Demand>>>("GetDemandsByCompany", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Returns DiscordWebhookSetting items inside the envelope. GetDiscordWebhookTypes below
        /// has the same arguments and differs only in operation name and item type.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookSetting>> GetDiscordWebhookSettings(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookSetting>>>("GetDiscordWebhookSettings", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookSetting>>> GetDiscordWebhookSettingsAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookSetting>>>("GetDiscordWebhookSettings", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Asks for the list of DiscordWebhookType items with the same access and companyId pair
        /// used by GetDiscordWebhookSettings.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookType>> GetDiscordWebhookTypes(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookType>>>("GetDiscordWebhookTypes", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookType>>> GetDiscordWebhookTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.DiscordWebhookType>>>("GetDiscordWebhookTypes", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Takes only a documentId, with no AccessParams or company id, and asks for a bare byte
        /// array. The bytes are returned as Call gives them, with no decoding or length check here.
        /// </summary>
        public byte[] GetDocumentBytes(System.Guid documentId)
        {
            return this.Call<byte[]>("GetDocumentBytes", new { documentId = documentId });
        }

        public Task<byte[]> GetDocumentBytesAsync(System.Guid documentId)
        {
            // A bare byte[] with no envelope, so there is no result wrapper for a caller to test
            // before using the bytes.
            return this.CallAsync<byte[]>("GetDocumentBytes", new { documentId = documentId });
        }

        /// <summary>
        /// Also takes no AccessParams and returns a bare List&lt;WSDocument&gt;, keyed only by
        /// aircraftTypeId.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.WSDocument> GetDocumentsByAircraftTypeId(System.Guid aircraftTypeId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.WSDocument>>("GetDocumentsByAircraftTypeId", new { aircraftTypeId = aircraftTypeId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.WSDocument>> GetDocumentsByAircraftTypeIdAsync(System.Guid aircraftTypeId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.WSDocument>>("GetDocumentsByAircraftTypeId", new { aircraftTypeId = aircraftTypeId });
        }

        /// <summary>
        /// tag is the only string key among these calls. It is forwarded as given, so a null or
        /// empty tag reaches Call unchanged, since nothing here checks it.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.ExtraPackage> GetExtraPackage(BrariTec.Api.AccessParams access, System.Guid companyId, string tag)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.ExtraPackage>>("GetExtraPackage", new { access = access, companyId = companyId, tag = tag });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.ExtraPackage>> GetExtraPackageAsync(BrariTec.Api.AccessParams access, System.Guid companyId, string tag)
        {
            // Passes the same string tag through unchanged, under the property name tag.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.ExtraPackage>>("GetExtraPackage", new { access = access, companyId = companyId, tag = tag });
        }

        /// <summary>
        /// Same arguments as GetExtraPackage minus the tag, asking for a list of ExtraPackage items
        /// in place of a single one.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.ExtraPackage>> GetExtraPackages(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.ExtraPackage>>>("GetExtraPackages", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.ExtraPackage>>> GetExtraPackagesAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.ExtraPackage>>>("GetExtraPackages", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Like the other id-only lookups, this passes a single property named "id" and returns the
        /// FBO directly, not inside a WSBrariTecResult.
        /// </summary>
        public BrariTec.Api.FBO GetFBO(System.Guid id)
        {
            return this.Call<BrariTec.Api.FBO>("GetFBO", new { id = id });
        }

        /// <summary>
        /// Same operation name and lone id property as GetFBO, returning a bare FBO Task.
        /// </summary>
        public Task<BrariTec.Api.FBO> GetFBOAsync(System.Guid id)
        {
            return this.CallAsync<BrariTec.Api.FBO>("GetFBO", new { id = id });
        }

        /// <summary>
        /// Returns a bare list even though it takes access and companyId like the enveloped calls.
        /// Whether an AccessParams argument is present does not tell you whether the result is
        /// wrapped.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.FBOLogisticQuery> GetFBOLogisticQueries(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.FBOLogisticQuery>>("GetFBOLogisticQueries", new { access = access, companyId = companyId, fboId = fboId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.FBOLogisticQuery>> GetFBOLogisticQueriesAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.FBOLogisticQuery>>("GetFBOLogisticQueries", new { access = access, companyId = companyId, fboId = fboId });
        }

        /// <summary>
        /// The third parameter and its property are spelled fboid, all lower case, while
        /// GetFBOLogisticQueries and GetFBOWorkshopDetails send fboId. The names go out as written,
        /// so this spelling is part of what this operation receives.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<decimal> GetFBOWeeklyOwnership(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboid)
        {
            // The payload is a decimal wrapped in WSBrariTecResult. Changing the type argument to
            // double or float would change what Call is asked to produce.
            return this.Call<BrariTec.Api.WSBrariTecResult<decimal>>("GetFBOWeeklyOwnership", new { access = access, companyId = companyId, fboid = fboid });
        }

        public Task<BrariTec.Api.WSBrariTecResult<decimal>> GetFBOWeeklyOwnershipAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboid)
        {
            // Keeps the decimal envelope and the fboid spelling of the synchronous version.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<decimal>>("GetFBOWeeklyOwnership", new { access = access, companyId = companyId, fboid = fboid });
        }

        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.FBOWorkshopDetails> GetFBOWorkshopDetails(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FBOWorkshopDetails>>("GetFBOWorkshopDetails", new { access = access, companyId = companyId, fboId = fboId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FBOWorkshopDetails>> GetFBOWorkshopDetailsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid fboId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FBOWorkshopDetails>>("GetFBOWorkshopDetails", new { access = access, companyId = companyId, fboId = fboId });
        }

        /// <summary>
        /// Takes no AccessParams. The property name airportID ends in capital ID, unlike airportId
        /// in GetFactoriesAtAirport, and each is passed exactly as spelled.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.FBO> GetFBOsAtAirport(System.Guid airportID)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetFBOsAtAirport", new { airportID = airportID });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.FBO>> GetFBOsAtAirportAsync(System.Guid airportID)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetFBOsAtAirport", new { airportID = airportID });
        }

        /// <summary>
        /// Asks for raw bytes inside the envelope keyed by airlineId. This wrapper does not
        /// interpret them, so any decoding is left to the caller.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<byte[]> GetFR24AirlineRoutes(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airlineId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFR24AirlineRoutes", new { access = access, companyId = companyId, airlineId = airlineId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<byte[]>> GetFR24AirlineRoutesAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airlineId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFR24AirlineRoutes", new { access = access, companyId = companyId, airlineId = airlineId });
        }

        /// <summary>
        /// Takes only access and companyId and returns FR24Airline items inside the envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FR24Airline>> GetFR24Airlines(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FR24Airline>>>("GetFR24Airlines", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FR24Airline>>> GetFR24AirlinesAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FR24Airline>>>("GetFR24Airlines", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// includeOtherPlayers is a plain bool passed under the same name. Whether it is true or
        /// false, the same operation and return type are used; only the value sent differs.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>> GetFactories(BrariTec.Api.AccessParams access, System.Guid companyId, bool includeOtherPlayers)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>>("GetFactories", new { access = access, companyId = companyId, includeOtherPlayers = includeOtherPlayers });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>> GetFactoriesAsync(BrariTec.Api.AccessParams access, System.Guid companyId, bool includeOtherPlayers)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>>("GetFactories", new { access = access, companyId = companyId, includeOtherPlayers = includeOtherPlayers });
        }

        /// <summary>
        /// airportId here ends in a lower-case d. This request sends no includeOtherPlayers flag,
        /// unlike GetFactories, and returns the same List&lt;Factory&gt; envelope type.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>> GetFactoriesAtAirport(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>>("GetFactoriesAtAirport", new { access = access, companyId = companyId, airportId = airportId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>> GetFactoriesAtAirportAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Factory>>>("GetFactoriesAtAirport", new { access = access, companyId = companyId, airportId = airportId });
        }

        /// <summary>
        /// Fetches one Factory by factoryId, inside the envelope, with the same access and
        /// companyId as the list calls.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.Factory> GetFactory(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid factoryId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Factory>>("GetFactory", new { access = access, companyId = companyId, factoryId = factoryId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Factory>> GetFactoryAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid factoryId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Factory>>("GetFactory", new { access = access, companyId = companyId, factoryId = factoryId });
        }

        /// <summary>
        /// Asks for FactoryCategory items with only access and companyId.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FactoryCategory>> GetFactoryCategories(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FactoryCategory>>>("GetFactoryCategories", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FactoryCategory>>> GetFactoryCategoriesAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FactoryCategory>>>("GetFactoryCategories", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Declares flightId before companyId, the reverse of most methods here, and the anonymous
        /// object keeps that order. Positional callers must match it, because swapping two Guid
        /// arguments still compiles.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight> GetFlightById(BrariTec.Api.AccessParams access, System.Guid flightId, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>>("GetFlightById", new { access = access, flightId = flightId, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>> GetFlightByIdAsync(BrariTec.Api.AccessParams access, System.Guid flightId, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>>("GetFlightById", new { access = access, flightId = flightId, companyId = companyId });
        }

        /// <summary>
        /// Takes no companyId, only access and flightId, and asks for raw bytes in the envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<byte[]> GetFlightData(BrariTec.Api.AccessParams access, System.Guid flightId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightData", new { access = access, flightId = flightId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<byte[]>> GetFlightDataAsync(BrariTec.Api.AccessParams access, System.Guid flightId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightData", new { access = access, flightId = flightId });
        }

        /// <summary>
        /// Same byte-array envelope as GetFlightData, but with companyId before flightId; the two
        /// are separate operations despite the shared return type.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<byte[]> GetFlightPlanData(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightPlanData", new { access = access, companyId = companyId, flightId = flightId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<byte[]>> GetFlightPlanDataAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightPlanData", new { access = access, companyId = companyId, flightId = flightId });
        }

        /// <summary>
        /// Returns Mission items for one flightId, using the same envelope type as
        /// GetCurrentWorldEventCompletedMissions.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>> GetFlightRelatedJobs(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetFlightRelatedJobs", new { access = access, companyId = companyId, flightId = flightId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>> GetFlightRelatedJobsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetFlightRelatedJobs", new { access = access, companyId = companyId, flightId = flightId });
        }

        /// <summary>
        /// Another byte-array envelope keyed by companyId and flightId; the bytes are passed back
        /// without interpretation.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<byte[]> GetFlightScoreBytes(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightScoreBytes", new { access = access, companyId = companyId, flightId = flightId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<byte[]>> GetFlightScoreBytesAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid flightId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<byte[]>>("GetFlightScoreBytes", new { access = access, companyId = companyId, flightId = flightId });
        }

        /// <summary>
        /// Keyed by aircraftTypeId, not flightId; returns FlightScoringException items in the
        /// envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FlightScoringException>> GetFlightScoringExceptions(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid aircraftTypeId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FlightScoringException>>>("GetFlightScoringExceptions", new { access = access, companyId = companyId, aircraftTypeId = aircraftTypeId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FlightScoringException>>> GetFlightScoringExceptionsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid aircraftTypeId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FlightScoringException>>>("GetFlightScoringExceptions", new { access = access, companyId = companyId, aircraftTypeId = aircraftTypeId });
        }

        /// <summary>
        /// Takes no AccessParams and returns a bare list. aircraftID ends in capital ID while
        /// companyId does not, and both names are sent as written.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetFlightsByAircraftID(System.Guid aircraftID, System.Guid companyId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByAircraftID", new { aircraftID = aircraftID, companyId = companyId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsByAircraftIDAsync(System.Guid aircraftID, System.Guid companyId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByAircraftID", new { aircraftID = aircraftID, companyId = companyId });
        }

        /// <summary>
        /// Same bare List&lt;Flight&gt; shape as GetFlightsByAircraftID, keyed by airportID plus
        /// companyId.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetFlightsByAirportID(System.Guid airportID, System.Guid companyId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByAirportID", new { airportID = airportID, companyId = companyId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsByAirportIDAsync(System.Guid airportID, System.Guid companyId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByAirportID", new { airportID = airportID, companyId = companyId });
        }

        /// <summary>
        /// Only this method has optional parameters: startIndex defaults to 0 and limit to null.
        /// Both are still placed in the anonymous object, so the call always receives them; for
        /// example, a six-argument call sends startIndex 0 and limit null. Nothing here checks that
        /// minDate precedes maxDate or that startIndex is non-negative.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetFlightsByCompanyID(System.Guid companyID, System.Guid askingCompanyId, bool onlyActives, System.DateTime minDate, System.DateTime maxDate, System.Nullable<System.Guid> aircraftId, int startIndex = 0, System.Nullable<int> limit = null)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByCompanyID", new { companyID = companyID, askingCompanyId = askingCompanyId, onlyActives = onlyActives, minDate = minDate, maxDate = maxDate, aircraftId = aircraftId, startIndex = startIndex, limit = limit });
        }

        /// <summary>
        /// This Async method declares startIndex and limit without defaults. A call that leaves
        /// them out compiles against the synchronous method but not against this one.
        /// </summary>
        public Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsByCompanyIDAsync(System.Guid companyID, System.Guid askingCompanyId, bool onlyActives, System.DateTime minDate, System.DateTime maxDate, System.Nullable<System.Guid> aircraftId, int startIndex, System.Nullable<int> limit)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByCompanyID", new { companyID = companyID, askingCompanyId = askingCompanyId, onlyActives = onlyActives, minDate = minDate, maxDate = maxDate, aircraftId = aircraftId, startIndex = startIndex, limit = limit });
        }

        /// <summary>
        /// Keyed by peopleID with capital ID, plus companyId, returning a bare list of flights.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetFlightsByPeopleID(System.Guid peopleID, System.Guid companyId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByPeopleID", new { peopleID = peopleID, companyId = companyId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsByPeopleIDAsync(System.Guid peopleID, System.Guid companyId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsByPeopleID", new { peopleID = peopleID, companyId = companyId });
        }

        /// <summary>
        /// The envelope has two type arguments, both List&lt;Flight&gt;. Because they share a type,
        /// the compiler cannot catch code that reads one list where it meant the other.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>, System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsDeparturesAndArrivalsAtAirport(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>, System.Collections.Generic.List<BrariTec.Api.Flight>>>("GetFlightsDeparturesAndArrivalsAtAirport", new { access = access, companyId = companyId, airportId = airportId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>, System.Collections.Generic.List<BrariTec.Api.Flight>>> GetFlightsDeparturesAndArrivalsAtAirportAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>, System.Collections.Generic.List<BrariTec.Api.Flight>>>("GetFlightsDeparturesAndArrivalsAtAirport", new { access = access, companyId = companyId, airportId = airportId });
        }

        /// <summary>
        /// Takes a userRankId and a date window. minDate and maxDate are passed unchecked, so an
        /// inverted range reaches Call as given.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsForUserRank(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid userRankId, System.DateTime minDate, System.DateTime maxDate)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>>>("GetFlightsForUserRank", new { access = access, companyId = companyId, userRankId = userRankId, minDate = minDate, maxDate = maxDate });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>>> GetFlightsForUserRankAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid userRankId, System.DateTime minDate, System.DateTime maxDate)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Flight>>>("GetFlightsForUserRank", new { access = access, companyId = companyId, userRankId = userRankId, minDate = minDate, maxDate = maxDate });
        }

        /// <summary>
        /// The parameter and property are both named aircraftTyepeID, spelled as written. That
        /// exact string is what the call receives, so changing the spelling changes the name
        /// passed.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetFlightsNoAIByAircraftTypeID(System.Guid aircraftTyepeID, System.Guid askingCompanyId)
        {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsNoAIByAircraftTypeID", new { aircraftTyepeID = aircraftTyepeID, askingCompanyId = askingCompanyId });
        }

        public Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetFlightsNoAIByAircraftTypeIDAsync(System.Guid aircraftTyepeID, System.Guid askingCompanyId)
        {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetFlightsNoAIByAircraftTypeID", new { aircraftTyepeID = aircraftTyepeID, askingCompanyId = askingCompanyId });
        }

        /// <summary>
        /// Takes only mailId, with no AccessParams, and returns a bare Mission with no envelope.
        /// </summary>
        public BrariTec.Api.Mission GetFreelanceMailMission(System.Guid mailId)
        {
            return this.Call<BrariTec.Api.Mission>("GetFreelanceMailMission", new { mailId = mailId });
        }

        public Task<BrariTec.Api.Mission> GetFreelanceMailMissionAsync(System.Guid mailId)
        {
            return this.CallAsync<BrariTec.Api.Mission>("GetFreelanceMailMission", new { mailId = mailId });
        }

        /// <summary>
        /// Asks for one AircraftType inside the envelope using only access and companyId; no
        /// schedule id is passed.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.AircraftType> GetFreelanceRouteLastScheduleAircraftType(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.AircraftType>>("GetFreelanceRouteLastScheduleAircraftType", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.AircraftType>> GetFreelanceRouteLastScheduleAircraftTypeAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.AircraftType>>("GetFreelanceRouteLastScheduleAircraftType", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// Returns FreelanceRouteRank items inside the envelope for the given company.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteRank>> GetFreelanceRouteRanks(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteRank>>>("GetFreelanceRouteRanks", new { access = access, companyId = companyId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteRank>>> GetFreelanceRouteRanksAsync(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteRank>>>("GetFreelanceRouteRanks", new { access = access, companyId = companyId });
        }

        /// <summary>
        /// scheduleId selects one FreelanceRouteSchedule, which is returned inside the envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.FreelanceRouteSchedule> GetFreelanceRouteSchedule(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid scheduleId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FreelanceRouteSchedule>>("GetFreelanceRouteSchedule", new { access = access, companyId = companyId, scheduleId = scheduleId });
        }

        public Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FreelanceRouteSchedule>> GetFreelanceRouteScheduleAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid scheduleId)
        {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.FreelanceRouteSchedule>>("GetFreelanceRouteSchedule", new { access = access, companyId = companyId, scheduleId = scheduleId });
        }

        /// <summary>
        /// Takes access and companyId and, through the synchronous Call, asks for
        /// FreelanceRouteLeaderboardEntry items inside the envelope.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>> GetFreelanceRoutesLeaderboardCredits(BrariTec.Api.AccessParams access, System.Guid companyId)
        {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>>("GetFreelanceRoutesLeaderboardCredits", new { access = access, companyId = companyId });
        }
    }
}
