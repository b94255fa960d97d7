/*
 * Turns each remote operation into a matching pair of methods. The synchronous method passes an
 * operation name and an anonymous object of its arguments to Call. Its Async twin passes the
 * identical pair to CallAsync and returns that task. No method here holds state, checks an
 * argument or looks inside a reply, so sending, converting and failure handling all happen inside
 * Call and CallAsync. The type argument given to those calls alone picks the reply shape: a
 * WSBrariTecResult wrapper, a bare list, an entity, a number or a byte array.
 */
#pragma warning disable 1591

namespace BrariTec.Api {

    public partial class WSBrariTecSoapClient : RestShimBase {

        /// <summary>
        /// The anonymous object takes its member names from the parameter names, here access,
        /// companyId and routeSetName. Renaming a parameter therefore also renames the member that
        /// Call receives. The operation string must stay identical to the one in the Async twin
        /// below.
        /// </summary>
        public WSBrariTecResult<bool> DeleteRegularRouteSet(AccessParams access, System.Guid companyId, string routeSetName) {
            return this.Call<WSBrariTecResult<bool>>("DeleteRegularRouteSet", new { access, companyId, routeSetName });
        }

        /// <summary>
        /// Returns the task from CallAsync directly instead of awaiting it. If CallAsync throws
        /// before it produces a task, the exception reaches the caller at this call, not later when
        /// the task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> DeleteRegularRouteSetAsync(AccessParams access, System.Guid companyId, string routeSetName) {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteRegularRouteSet", new { access, companyId, routeSetName });
        }

        /// <summary>
        /// Only access and tourId are sent, with no company id, unlike the neighbouring delete
        /// operations.
        /// </summary>
        public WSBrariTecResult<bool> DeleteTour(AccessParams access, System.Guid tourId) {
            return this.Call<WSBrariTecResult<bool>>("DeleteTour", new { access, tourId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> DeleteTourAsync(AccessParams access, System.Guid tourId) {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteTour", new { access, tourId });
        }

        /// <summary>
        /// companyId and roleId are both Guid, so a call site that swaps them still compiles and
        /// sends the ids under the wrong member names.
        /// </summary>
        public WSBrariTecResult<bool> DeleteVARole(AccessParams access, System.Guid companyId, System.Guid roleId) {
            return this.Call<WSBrariTecResult<bool>>("DeleteVARole", new { access, companyId, roleId });
        }

        /// <summary>
        /// The member order and names match the synchronous DeleteVARole, so both methods hand Call
        /// and CallAsync the same payload.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> DeleteVARoleAsync(AccessParams access, System.Guid companyId, System.Guid roleId) {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteVARole", new { access, companyId, roleId });
        }

        /// <summary>
        /// The reply payload is typed as Factory rather than bool, so the caller gets a Factory
        /// object back inside the wrapper.
        /// </summary>
        public WSBrariTecResult<Factory> DowngradeFactory(AccessParams access, System.Guid companyId, System.Guid factoryId) {
            return this.Call<WSBrariTecResult<Factory>>("DowngradeFactory", new { access, companyId, factoryId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<Factory>> DowngradeFactoryAsync(AccessParams access, System.Guid companyId, System.Guid factoryId) {
            return this.CallAsync<WSBrariTecResult<Factory>>("DowngradeFactory", new { access, companyId, factoryId });
        }

        /// <summary>
        /// The wrapper's payload type is RegularRoute, so the reply is read as a route object
        /// rather than as a success flag.
        /// </summary>
        public WSBrariTecResult<RegularRoute> DuplicateRegularRoute(AccessParams access, System.Guid companyId, System.Guid routeId) {
            return this.Call<WSBrariTecResult<RegularRoute>>("DuplicateRegularRoute", new { access, companyId, routeId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<RegularRoute>> DuplicateRegularRouteAsync(AccessParams access, System.Guid companyId, System.Guid routeId) {
            return this.CallAsync<WSBrariTecResult<RegularRoute>>("DuplicateRegularRoute", new { access, companyId, routeId });
        }

        /// <summary>
        /// This method returns nothing. Whatever Call yields is not passed on, so only an exception
        /// thrown by Call can tell the caller that something failed.
        /// </summary>
        public void FBOLogisticQueriesUpdate(AccessParams access, System.Guid companyId, System.Collections.Generic.List<FBOLogisticQuery> queries) {
            // The queries list is placed into the anonymous object as a single member named
            // queries. An empty or null list is forwarded without any check here.
            this.Call("FBOLogisticQueriesUpdate", new { access, companyId, queries });
        }

        /// <summary>
        /// Returns the untyped Task from CallAsync, so awaiting it produces no value, only
        /// completion or an exception.
        /// </summary>
        public System.Threading.Tasks.Task FBOLogisticQueriesUpdateAsync(AccessParams access, System.Guid companyId, System.Collections.Generic.List<FBOLogisticQuery> queries) {
            return this.CallAsync("FBOLogisticQueriesUpdate", new { access, companyId, queries });
        }

        /// <summary>
        /// The reply is a bare FBOLogisticQuery with no WSBrariTecResult envelope. simConnector is
        /// sent as an enum member named simConnector.
        /// </summary>
        public FBOLogisticQuery FBOLogisticQueryGenerateMissions(AccessParams access, System.Guid companyId, System.Guid queryId, SimConnectorEnum simConnector) {
            return this.Call<FBOLogisticQuery>("FBOLogisticQueryGenerateMissions", new { access, companyId, queryId, simConnector });
        }

        public System.Threading.Tasks.Task<FBOLogisticQuery> FBOLogisticQueryGenerateMissionsAsync(AccessParams access, System.Guid companyId, System.Guid queryId, SimConnectorEnum simConnector) {
            return this.CallAsync<FBOLogisticQuery>("FBOLogisticQueryGenerateMissions", new { access, companyId, queryId, simConnector });
        }

        /// <summary>
        /// This returns the bare list, not a WSBrariTecResult wrapper, so there is no result envelope
        /// to inspect here.
        /// </summary>
        public System.Collections.Generic.List<Mission> FBOLogisticQueryGetMissions(AccessParams access, System.Guid companyId, System.Guid queryId) {
            return this.Call<System.Collections.Generic.List<Mission>>("FBOLogisticQueryGetMissions", new { access, companyId, queryId });
        }

        /// <summary>
        /// Uses the same bare List of Mission type argument as the synchronous twin. Changing one
        /// type argument without the other would make the two methods read the reply differently.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Mission>> FBOLogisticQueryGetMissionsAsync(AccessParams access, System.Guid companyId, System.Guid queryId) {
            return this.CallAsync<System.Collections.Generic.List<Mission>>("FBOLogisticQueryGetMissions", new { access, companyId, queryId });
        }

        /// <summary>
        /// Sends the whole Mission object under the member name mission, whereas FavoritesRemove
        /// below sends only a missionId.
        /// </summary>
        public void FavoritesAdd(AccessParams access, System.Guid companyId, Mission mission) {
            this.Call("FavoritesAdd", new { access, companyId, mission });
        }

        public System.Threading.Tasks.Task FavoritesAddAsync(AccessParams access, System.Guid companyId, Mission mission) {
            return this.CallAsync("FavoritesAdd", new { access, companyId, mission });
        }

        /// <summary>
        /// Returns a bare list with no envelope, so the caller has no status wrapper to check.
        /// </summary>
        public System.Collections.Generic.List<Mission> FavoritesGetMissions(AccessParams access, System.Guid companyId) {
            return this.Call<System.Collections.Generic.List<Mission>>("FavoritesGetMissions", new { access, companyId });
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Mission>> FavoritesGetMissionsAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<System.Collections.Generic.List<Mission>>("FavoritesGetMissions", new { access, companyId });
        }

        /// <summary>
        /// Removal is keyed by missionId alone together with companyId. Nothing is returned, so the
        /// caller cannot see from here whether a mission was actually removed.
        /// </summary>
        public void FavoritesRemove(AccessParams access, System.Guid companyId, System.Guid missionId) {
            this.Call("FavoritesRemove", new { access, companyId, missionId });
        }

        public System.Threading.Tasks.Task FavoritesRemoveAsync(AccessParams access, System.Guid companyId, System.Guid missionId) {
            return this.CallAsync("FavoritesRemove", new { access, companyId, missionId });
        }

        /// <summary>
        /// isBatch is forwarded as a plain bool member. This method gives no different handling to
        /// true and false.
        /// </summary>
        public WSBrariTecResult<bool> FirePeople(AccessParams access, System.Guid companyId, System.Guid peopleId, bool isBatch) {
            return this.Call<WSBrariTecResult<bool>>("FirePeople", new { access, companyId, peopleId, isBatch });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> FirePeopleAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, bool isBatch) {
            return this.CallAsync<WSBrariTecResult<bool>>("FirePeople", new { access, companyId, peopleId, isBatch });
        }

        /// <summary>
        /// The anonymous members here are named accessParams, companyID, peopleID and
        /// homeAirportID. They differ from the access and companyId spelling used by most methods,
        /// because each member name comes from its parameter. hours is forwarded unchecked, so zero
        /// or a negative value is sent as is.
        /// </summary>
        public WSBrariTecResult FreelanceStart(AccessParams accessParams, System.Guid companyID, System.Guid peopleID, System.Guid homeAirportID, int hours) {
            // The non-generic WSBrariTecResult carries no payload type, unlike the WSBrariTecResult<T>
            // used elsewhere.
            return this.Call<WSBrariTecResult>("FreelanceStart", new { accessParams, companyID, peopleID, homeAirportID, hours });
        }

        /// <summary>
        /// Mirrors FreelanceStart, including the accessParams and ID-cased member names. Keeping
        /// the parameter names identical keeps both payloads identical.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult> FreelanceStartAsync(AccessParams accessParams, System.Guid companyID, System.Guid peopleID, System.Guid homeAirportID, int hours) {
            return this.CallAsync<WSBrariTecResult>("FreelanceStart", new { accessParams, companyID, peopleID, homeAirportID, hours });
        }

        /// <summary>
        /// requestJson is forwarded as an opaque string. This method neither builds nor parses it,
        /// so an empty or malformed string is left to the remote operation to reject.
        /// </summary>
        public WSBrariTecResult<BusinessReviewResult> GenerateBusinessReview(AccessParams access, string requestJson) {
            return this.Call<WSBrariTecResult<BusinessReviewResult>>("GenerateBusinessReview", new { access, requestJson });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<BusinessReviewResult>> GenerateBusinessReviewAsync(AccessParams access, string requestJson) {
            return this.CallAsync<WSBrariTecResult<BusinessReviewResult>>("GenerateBusinessReview", new { access, requestJson });
        }

        /// <summary>
        /// Same shape as GenerateBusinessReview: a JSON string passed through unread. Only the
        /// operation name and the payload type FlightBriefingResult differ.
        /// </summary>
        public WSBrariTecResult<FlightBriefingResult> GenerateFlightBriefing(AccessParams access, string requestJson) {
            return this.Call<WSBrariTecResult<FlightBriefingResult>>("GenerateFlightBriefing", new { access, requestJson });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<FlightBriefingResult>> GenerateFlightBriefingAsync(AccessParams access, string requestJson) {
            return this.CallAsync<WSBrariTecResult<FlightBriefingResult>>("GenerateFlightBriefing", new { access, requestJson });
        }

        /// <summary>
        /// The string member is named jobJson here, not requestJson, because the member name
        /// follows the parameter name.
        /// </summary>
        public WSBrariTecResult<BriefingResult> GenerateMissionBriefing(AccessParams access, string jobJson) {
            return this.Call<WSBrariTecResult<BriefingResult>>("GenerateMissionBriefing", new { access, jobJson });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<BriefingResult>> GenerateMissionBriefingAsync(AccessParams access, string jobJson) {
            return this.CallAsync<WSBrariTecResult<BriefingResult>>("GenerateMissionBriefing", new { access, jobJson });
        }

        /// <summary>
        /// Shares the BriefingResult payload type and the jobJson member with
        /// GenerateMissionBriefing and differs only in the operation name string.
        /// </summary>
        public WSBrariTecResult<BriefingResult> GenerateMissionFailureText(AccessParams access, string jobJson) {
            return this.Call<WSBrariTecResult<BriefingResult>>("GenerateMissionFailureText", new { access, jobJson });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<BriefingResult>> GenerateMissionFailureTextAsync(AccessParams access, string jobJson) {
            return this.CallAsync<WSBrariTecResult<BriefingResult>>("GenerateMissionFailureText", new { access, jobJson });
        }

        /// <summary>
        /// peopleId and aircraftId are both Guid after companyId. Their order in the signature sets
        /// which value lands in which member.
        /// </summary>
        public WSBrariTecResult<Mission> GenerateStandardJobTowardsBase(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid aircraftId) {
            return this.Call<WSBrariTecResult<Mission>>("GenerateStandardJobTowardsBase", new { access, companyId, peopleId, aircraftId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<Mission>> GenerateStandardJobTowardsBaseAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid aircraftId) {
            return this.CallAsync<WSBrariTecResult<Mission>>("GenerateStandardJobTowardsBase", new { access, companyId, peopleId, aircraftId });
        }

        /// <summary>
        /// Identical to GenerateStandardJobTowardsBase except that the last Guid is sent as
        /// workOrderId instead of aircraftId. Passing an aircraft id here compiles but sends it
        /// under the work-order member.
        /// </summary>
        public WSBrariTecResult<Mission> GenerateStandardJobTowardsBaseForWorkOrder(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid workOrderId) {
            return this.Call<WSBrariTecResult<Mission>>("GenerateStandardJobTowardsBaseForWorkOrder", new { access, companyId, peopleId, workOrderId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<Mission>> GenerateStandardJobTowardsBaseForWorkOrderAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid workOrderId) {
            return this.CallAsync<WSBrariTecResult<Mission>>("GenerateStandardJobTowardsBaseForWorkOrder", new { access, companyId, peopleId, workOrderId });
        }

        /// <summary>
        /// Although the operation generates missions, the declared result type is
        /// WSBrariTecResult&lt;Aircraft&gt;. The type parameter decides how Call maps the reply, so it
        /// must match what the operation returns.
        /// </summary>
        public WSBrariTecResult<Aircraft> GenerateTourMissions(AccessParams access, System.Guid companyId, System.Guid tourId, System.Guid aircraftTypeId) {
            return this.Call<WSBrariTecResult<Aircraft>>("GenerateTourMissions", new { access, companyId, tourId, aircraftTypeId });
        }

        /// <summary>
        /// The Async twin uses the same Aircraft payload type as the synchronous method, so both
        /// read the reply the same way.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<Aircraft>> GenerateTourMissionsAsync(AccessParams access, System.Guid companyId, System.Guid tourId, System.Guid aircraftTypeId) {
            return this.CallAsync<WSBrariTecResult<Aircraft>>("GenerateTourMissions", new { access, companyId, tourId, aircraftTypeId });
        }

        /// <summary>
        /// archiveFile is passed as a string under the member archiveFile. The returned byte[]
        /// payload is handed back without being read or interpreted here.
        /// </summary>
        public WSBrariTecResult<byte[]> GetAccountEntriesArchiveBytes(AccessParams access, System.Guid companyId, string archiveFile) {
            return this.Call<WSBrariTecResult<byte[]>>("GetAccountEntriesArchiveBytes", new { access, companyId, archiveFile });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<byte[]>> GetAccountEntriesArchiveBytesAsync(AccessParams access, System.Guid companyId, string archiveFile) {
            return this.CallAsync<WSBrariTecResult<byte[]>>("GetAccountEntriesArchiveBytes", new { access, companyId, archiveFile });
        }

        /// <summary>
        /// The payload is a list of strings inside the wrapper. This method does not filter or sort
        /// it.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<string>> GetAccountEntriesArchives(AccessParams access, System.Guid companyId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<string>>>("GetAccountEntriesArchives", new { access, companyId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<string>>> GetAccountEntriesArchivesAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<string>>>("GetAccountEntriesArchives", new { access, companyId });
        }

        /// <summary>
        /// After access come three Guids: companyId, airportId and worldId. They are sent under
        /// their parameter names, so the call-site order only matters for which value each name
        /// receives.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<AirportBoost>> GetActiveBoosts(AccessParams access, System.Guid companyId, System.Guid airportId, System.Guid worldId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<AirportBoost>>>("GetActiveBoosts", new { access, companyId, airportId, worldId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<AirportBoost>>> GetActiveBoostsAsync(AccessParams access, System.Guid companyId, System.Guid airportId, System.Guid worldId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<AirportBoost>>>("GetActiveBoosts", new { access, companyId, airportId, worldId });
        }

        /// <summary>
        /// Only the company id and access are sent. The result wraps a list of Sim3DModel.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>> GetActiveSim3DModels(AccessParams access, System.Guid companyId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>>("GetActiveSim3DModels", new { access, companyId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>> GetActiveSim3DModelsAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>>("GetActiveSim3DModels", new { access, companyId });
        }

        /// <summary>
        /// The two-type-argument WSBrariTecResult carries tours and races together in one reply.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Tour>, System.Collections.Generic.List<Race>> GetActivities(AccessParams access, System.Guid companyId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<Tour>, System.Collections.Generic.List<Race>>>("GetActivities", new { access, companyId });
        }

        /// <summary>
        /// Carries the same two type arguments as GetActivities. Both lists come back in one result
        /// object.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<Tour>, System.Collections.Generic.List<Race>>> GetActivitiesAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<Tour>, System.Collections.Generic.List<Race>>>("GetActivities", new { access, companyId });
        }

        /// <summary>
        /// userId is a nullable Guid. When it is null, the anonymous object still has a userId
        /// member whose value is null, so the member is sent as null rather than left out. The
        /// aircraftAddon object itself is sent as a member too.
        /// </summary>
        public WSBrariTecResult<AircraftAddon> GetAircraftAddon(AccessParams access, System.Guid companyId, AircraftAddon aircraftAddon, System.Nullable<System.Guid> userId) {
            return this.Call<WSBrariTecResult<AircraftAddon>>("GetAircraftAddon", new { access, companyId, aircraftAddon, userId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<AircraftAddon>> GetAircraftAddonAsync(AccessParams access, System.Guid companyId, AircraftAddon aircraftAddon, System.Nullable<System.Guid> userId) {
            return this.CallAsync<WSBrariTecResult<AircraftAddon>>("GetAircraftAddon", new { access, companyId, aircraftAddon, userId });
        }

        /// <summary>
        /// Filters by aircraftTypeId only through the remote operation. No filtering happens on the
        /// client side.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<AircraftAddon>> GetAircraftAddonsForType(AccessParams access, System.Guid companyId, System.Guid aircraftTypeId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<AircraftAddon>>>("GetAircraftAddonsForType", new { access, companyId, aircraftTypeId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<AircraftAddon>>> GetAircraftAddonsForTypeAsync(AccessParams access, System.Guid companyId, System.Guid aircraftTypeId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<AircraftAddon>>>("GetAircraftAddonsForType", new { access, companyId, aircraftTypeId });
        }

        /// <summary>
        /// Passes null as the argument object, because this operation takes no parameters. No
        /// access parameters are sent from this method.
        /// </summary>
        public System.Collections.Generic.List<AircraftAddon> GetAircraftAddonsToModerate() {
            return this.Call<System.Collections.Generic.List<AircraftAddon>>("GetAircraftAddonsToModerate", null);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<AircraftAddon>> GetAircraftAddonsToModerateAsync() {
            return this.CallAsync<System.Collections.Generic.List<AircraftAddon>>("GetAircraftAddonsToModerate", null);
        }

        /// <summary>
        /// The member is named iD, exactly as the parameter, and no access parameters accompany it.
        /// </summary>
        public Aircraft GetAircraftByID(System.Guid iD) {
            return this.Call<Aircraft>("GetAircraftByID", new { iD });
        }

        public System.Threading.Tasks.Task<Aircraft> GetAircraftByIDAsync(System.Guid iD) {
            return this.CallAsync<Aircraft>("GetAircraftByID", new { iD });
        }

        /// <summary>
        /// Takes no arguments and sends null. The bare list reply has no status wrapper.
        /// </summary>
        public System.Collections.Generic.List<AircraftClass> GetAircraftClasses() {
            return this.Call<System.Collections.Generic.List<AircraftClass>>("GetAircraftClasses", null);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<AircraftClass>> GetAircraftClassesAsync() {
            return this.CallAsync<System.Collections.Generic.List<AircraftClass>>("GetAircraftClasses", null);
        }

        /// <summary>
        /// Sends a single member named peopleID.
        /// </summary>
        public System.Collections.Generic.List<AircraftClass> GetAircraftClassesAvailable(System.Guid peopleID) {
            return this.Call<System.Collections.Generic.List<AircraftClass>>("GetAircraftClassesAvailable", new { peopleID });
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<AircraftClass>> GetAircraftClassesAvailableAsync(System.Guid peopleID) {
            return this.CallAsync<System.Collections.Generic.List<AircraftClass>>("GetAircraftClassesAvailable", new { peopleID });
        }

        /// <summary>
        /// The reply is read directly as an AircraftTree object, with no wrapper.
        /// </summary>
        public AircraftTree GetAircraftClassesForTree() {
            return this.Call<AircraftTree>("GetAircraftClassesForTree", null);
        }

        public System.Threading.Tasks.Task<AircraftTree> GetAircraftClassesForTreeAsync() {
            return this.CallAsync<AircraftTree>("GetAircraftClassesForTree", null);
        }

        /// <summary>
        /// The reply is a bare Flight with no envelope. This method adds nothing to it.
        /// </summary>
        public Flight GetAircraftCurrentFlight(AccessParams access, System.Guid aircraftId) {
            return this.Call<Flight>("GetAircraftCurrentFlight", new { access, aircraftId });
        }

        public System.Threading.Tasks.Task<Flight> GetAircraftCurrentFlightAsync(AccessParams access, System.Guid aircraftId) {
            return this.CallAsync<Flight>("GetAircraftCurrentFlight", new { access, aircraftId });
        }

        /// <summary>
        /// decimal is a value type, so this method always returns a number. It cannot return null
        /// to signal that a value is missing.
        /// </summary>
        public decimal GetAircraftCurrentValue(System.Guid aircraftID) {
            return this.Call<decimal>("GetAircraftCurrentValue", new { aircraftID });
        }

        public System.Threading.Tasks.Task<decimal> GetAircraftCurrentValueAsync(System.Guid aircraftID) {
            return this.CallAsync<decimal>("GetAircraftCurrentValue", new { aircraftID });
        }

        /// <summary>
        /// The quotation is keyed by aircraftTypeId rather than by a specific aircraft, and comes
        /// back inside a wrapper.
        /// </summary>
        public WSBrariTecResult<AircraftLeaseQuotation> GetAircraftLeaseQuotation(AccessParams access, System.Guid companyId, System.Guid aircraftTypeId) {
            return this.Call<WSBrariTecResult<AircraftLeaseQuotation>>("GetAircraftLeaseQuotation", new { access, companyId, aircraftTypeId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<AircraftLeaseQuotation>> GetAircraftLeaseQuotationAsync(AccessParams access, System.Guid companyId, System.Guid aircraftTypeId) {
            return this.CallAsync<WSBrariTecResult<AircraftLeaseQuotation>>("GetAircraftLeaseQuotation", new { access, companyId, aircraftTypeId });
        }

        /// <summary>
        /// Sends aircraftId without access parameters. The status comes back as a bare
        /// AircraftLoadingStatus.
        /// </summary>
        public AircraftLoadingStatus GetAircraftLoadingStatus(System.Guid aircraftId) {
            return this.Call<AircraftLoadingStatus>("GetAircraftLoadingStatus", new { aircraftId });
        }

        public System.Threading.Tasks.Task<AircraftLoadingStatus> GetAircraftLoadingStatusAsync(System.Guid aircraftId) {
            return this.CallAsync<AircraftLoadingStatus>("GetAircraftLoadingStatus", new { aircraftId });
        }

        /// <summary>
        /// The AircraftMaintenance argument is sent under the member name manifest, taken from the
        /// parameter name.
        /// </summary>
        public WSBrariTecResult<AircraftMaintenanceQuotation> GetAircraftMaintenanceQuotation(AccessParams access, System.Guid companyId, System.Guid aircraftId, AircraftMaintenance manifest) {
            return this.Call<WSBrariTecResult<AircraftMaintenanceQuotation>>("GetAircraftMaintenanceQuotation", new { access, companyId, aircraftId, manifest });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<AircraftMaintenanceQuotation>> GetAircraftMaintenanceQuotationAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId, AircraftMaintenance manifest) {
            return this.CallAsync<WSBrariTecResult<AircraftMaintenanceQuotation>>("GetAircraftMaintenanceQuotation", new { access, companyId, aircraftId, manifest });
        }

        /// <summary>
        /// The whole schedule object is sent under the member schedule, with no separate aircraft
        /// id.
        /// </summary>
        public WSBrariTecResult<AircraftMaintenanceQuotation> GetAircraftMaintenanceScheduleQuotation(AccessParams access, System.Guid companyId, AircraftMaintenanceSchedule schedule) {
            return this.Call<WSBrariTecResult<AircraftMaintenanceQuotation>>("GetAircraftMaintenanceScheduleQuotation", new { access, companyId, schedule });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<AircraftMaintenanceQuotation>> GetAircraftMaintenanceScheduleQuotationAsync(AccessParams access, System.Guid companyId, AircraftMaintenanceSchedule schedule) {
            return this.CallAsync<WSBrariTecResult<AircraftMaintenanceQuotation>>("GetAircraftMaintenanceScheduleQuotation", new { access, companyId, schedule });
        }

        /// <summary>
        /// aircraftId is nullable. A null value is sent as a null aircraftId member while companyId
        /// is still supplied.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<AircraftMaintenanceSchedule>> GetAircraftMaintenanceSchedules(AccessParams access, System.Guid companyId, System.Nullable<System.Guid> aircraftId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<AircraftMaintenanceSchedule>>>("GetAircraftMaintenanceSchedules", new { access, companyId, aircraftId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<AircraftMaintenanceSchedule>>> GetAircraftMaintenanceSchedulesAsync(AccessParams access, System.Guid companyId, System.Nullable<System.Guid> aircraftId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<AircraftMaintenanceSchedule>>>("GetAircraftMaintenanceSchedules", new { access, companyId, aircraftId });
        }

        /// <summary>
        /// Returns a non-nullable decimal, so the method has no way to report an absent price
        /// except through an exception.
        /// </summary>
        public decimal GetAircraftRentCautionPrice(System.Guid aircraftId) {
            return this.Call<decimal>("GetAircraftRentCautionPrice", new { aircraftId });
        }

        public System.Threading.Tasks.Task<decimal> GetAircraftRentCautionPriceAsync(System.Guid aircraftId) {
            return this.CallAsync<decimal>("GetAircraftRentCautionPrice", new { aircraftId });
        }

        /// <summary>
        /// The ratio comes back as a bare double, with no wrapper and no range check in this
        /// method.
        /// </summary>
        public double GetAircraftRentMinFlightTimeRatio(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<double>("GetAircraftRentMinFlightTimeRatio", new { access, companyId, aircraftId });
        }

        public System.Threading.Tasks.Task<double> GetAircraftRentMinFlightTimeRatioAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<double>("GetAircraftRentMinFlightTimeRatio", new { access, companyId, aircraftId });
        }

        /// <summary>
        /// The member name is aircrafId exactly as the parameter is spelled, and that spelling is
        /// what Call receives.
        /// </summary>
        public decimal GetAircraftSystemSellPrice(System.Guid aircrafId) {
            return this.Call<decimal>("GetAircraftSystemSellPrice", new { aircrafId });
        }

        public System.Threading.Tasks.Task<decimal> GetAircraftSystemSellPriceAsync(System.Guid aircrafId) {
            return this.CallAsync<decimal>("GetAircraftSystemSellPrice", new { aircrafId });
        }

        /// <summary>
        /// worldId and aircraftTypeId are both Guid. Swapping them at a call site compiles and
        /// sends each value under the other name.
        /// </summary>
        public WSBrariTecResult<string> GetAircraftTypeBalanceText(AccessParams access, System.Guid companyId, System.Guid worldId, System.Guid aircraftTypeId) {
            return this.Call<WSBrariTecResult<string>>("GetAircraftTypeBalanceText", new { access, companyId, worldId, aircraftTypeId });
        }

        public System.Threading.Tasks.Task<WSBrariTecResult<string>> GetAircraftTypeBalanceTextAsync(AccessParams access, System.Guid companyId, System.Guid worldId, System.Guid aircraftTypeId) {
            return this.CallAsync<WSBrariTecResult<string>>("GetAircraftTypeBalanceText", new { access, companyId, worldId, aircraftTypeId });
        }

        /// <summary>
        /// Keyed only by aircraftTypeId. The reply is a bare AircraftTypeStat.
        /// </summary>
        public AircraftTypeStat GetAircraftTypeStats(System.Guid aircraftTypeId) {
            return this.Call<AircraftTypeStat>("GetAircraftTypeStats", new { aircraftTypeId });
        }

        public System.Threading.Tasks.Task<AircraftTypeStat> GetAircraftTypeStatsAsync(System.Guid aircraftTypeId) {
            return this.CallAsync<AircraftTypeStat>("GetAircraftTypeStats", new { aircraftTypeId });
        }

        /// <summary>
        /// Takes no arguments and returns the raw byte array from Call. This method does not parse
        /// or decode the bytes.
        /// </summary>
        public byte[] GetAircraftTypes() {
            return this.Call<byte[]>("GetAircraftTypes", null);
        }

        public System.Threading.Tasks.Task<byte[]> GetAircraftTypesAsync() {
            return this.CallAsync<byte[]>("GetAircraftTypes", null);
        }

        /// <summary>
        /// Sends its access argument under the member name accessParams, unlike access in most
        /// methods.
        /// </summary>
        public System.Collections.Generic.List<Aircraft> GetAircraftsAtAirport(AccessParams accessParams, System.Guid companyId, System.Guid airportId) {
            return this.Call<System.Collections.Generic.List<Aircraft>>("GetAircraftsAtAirport", new { accessParams, companyId, airportId });
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Aircraft>> GetAircraftsAtAirportAsync(AccessParams accessParams, System.Guid companyId, System.Guid airportId) {
            return this.CallAsync<System.Collections.Generic.List<Aircraft>>("GetAircraftsAtAirport", new { accessParams, companyId, airportId });
        }

        /// <summary>
        /// Sends no access parameters and uses the members companyID and airportID. It calls a
        /// different operation from GetAircraftsAtAirport even though both take a company and an
        /// airport.
        /// </summary>
        public System.Collections.Generic.List<Aircraft> GetAircraftsByAirportID(System.Guid companyID, System.Guid airportID) {
            return this.Call<System.Collections.Generic.List<Aircraft>>("GetAircraftsByAirportID", new { companyID, airportID });
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Aircraft>> GetAircraftsByAirportIDAsync(System.Guid companyID, System.Guid airportID) {
            return this.CallAsync<System.Collections.Generic.List<Aircraft>>("GetAircraftsByAirportID", new { companyID, airportID });
        }

        /// <summary>
        /// includeLiveData is forwarded as a plain bool. The reply is read as a list of
        /// WOExtendedAircraft, not Aircraft.
        /// </summary>
        public System.Collections.Generic.List<WOExtendedAircraft> GetAircraftsByCompanyID(AccessParams accessParams, System.Guid companyID, bool includeLiveData) {
            return this.Call<System.Collections.Generic.List<WOExtendedAircraft>>("GetAircraftsByCompanyID", new { accessParams, companyID, includeLiveData });
        }

        /// <summary>
        /// Uses the same accessParams, companyID and includeLiveData member names as the
        /// synchronous method, so both send the same payload.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WOExtendedAircraft>> GetAircraftsByCompanyIDAsync(AccessParams accessParams, System.Guid companyID, bool includeLiveData) {
            return this.CallAsync<System.Collections.Generic.List<WOExtendedAircraft>>("GetAircraftsByCompanyID", new { accessParams, companyID, includeLiveData });
        }
    }
}
#pragma warning restore 1591
