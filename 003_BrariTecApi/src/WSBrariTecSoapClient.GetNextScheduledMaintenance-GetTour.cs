/*
 * Exposes the service's remote operations as methods on a partial client class, most of them as
 * pairs with one blocking form and one form that returns a Task. Each method packs its arguments
 * into an anonymous object and passes it to Call<T> or CallAsync<T>, together with the operation
 * name as a string. The generic type argument sets the type the result comes back as. Operations
 * that take no arguments pass null instead of an object. The methods keep no state and need no
 * call order among themselves, and each paired form uses the same name string and the same
 * argument shape as its twin.
 */
namespace BrariTec.Api
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    
    public partial class WSBrariTecSoapClient : RestShimBase
    {
        /// <summary>
        /// Only the Task form of this operation is declared here. With no arguments, null is passed
        /// as the argument object. The result type is a bare List&lt;News&gt; with no
        /// WSBrariTecResult wrapper, so the caller gets the list directly.
        /// </summary>
        public Task<System.Collections.Generic.List<News>> GetNewsAsync() => CallAsync<System.Collections.Generic.List<News>>("GetNews", null);

        /// <summary>
        /// C# names each member of an anonymous object after the variable that supplies it, so {
        /// access } has one member called access. Renaming the parameter renames the member that
        /// Call receives.
        /// </summary>
        public WSBrariTecResult<ScheduledMaintenance> GetNextScheduledMaintenance(AccessParams access) => Call<WSBrariTecResult<ScheduledMaintenance>>("GetNextScheduledMaintenance", new { access });

        /// <summary>
        /// The operation name string must stay identical to the one in the blocking form above, or
        /// the two forms of GetNextScheduledMaintenance would reach different operations.
        /// </summary>
        public Task<WSBrariTecResult<ScheduledMaintenance>> GetNextScheduledMaintenanceAsync(AccessParams access) => CallAsync<WSBrariTecResult<ScheduledMaintenance>>("GetNextScheduledMaintenance", new { access });

        /// <summary>
        /// The object gets two members, access and companyId, in that order. Guid is a value type,
        /// so companyId can never be null, though Guid.Empty is still accepted and forwarded
        /// unchecked.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<FBO>> GetNotConfiguredFBOs(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<System.Collections.Generic.List<FBO>>>("GetNotConfiguredFBOs", new { access, companyId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<FBO>>> GetNotConfiguredFBOsAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<FBO>>>("GetNotConfiguredFBOs", new { access, companyId });

        /// <summary>
        /// category is a Nullable&lt;LogCategory&gt;. When it is null, the anonymous object still
        /// has a category member holding null, so the member is present rather than absent. Unlike
        /// the pair above, the result is a bare list with no WSBrariTecResult wrapper.
        /// </summary>
        public System.Collections.Generic.List<Log> GetNotificationsForCompany(AccessParams access, System.Guid companyId, System.Nullable<LogCategory> category) => Call<System.Collections.Generic.List<Log>>("GetNotificationsForCompany", new { access, companyId, category });

        public Task<System.Collections.Generic.List<Log>> GetNotificationsForCompanyAsync(AccessParams access, System.Guid companyId, System.Nullable<LogCategory> category) => CallAsync<System.Collections.Generic.List<Log>>("GetNotificationsForCompany", new { access, companyId, category });

        /// <summary>
        /// Returns a bare List&lt;Mission&gt;, whereas GetServerMissionsAtAirport further down
        /// wraps its list in WSBrariTecResult. Callers handle the two results differently even
        /// though the element type is the same.
        /// </summary>
        public System.Collections.Generic.List<Mission> GetOutsourceMissions(AccessParams access, System.Guid companyId) => Call<System.Collections.Generic.List<Mission>>("GetOutsourceMissions", new { access, companyId });

        public Task<System.Collections.Generic.List<Mission>> GetOutsourceMissionsAsync(AccessParams access, System.Guid companyId) => CallAsync<System.Collections.Generic.List<Mission>>("GetOutsourceMissions", new { access, companyId });

        /// <summary>
        /// The parameter is named accessParams, so the member that Call receives is accessParams,
        /// not access as in most methods here. Call&lt;decimal&gt; yields a plain value type, so
        /// there is no wrapper to inspect.
        /// </summary>
        public decimal GetOutsourcedJobsExpenses(AccessParams accessParams, System.Guid companyId) => Call<decimal>("GetOutsourcedJobsExpenses", new { accessParams, companyId });

        public Task<decimal> GetOutsourcedJobsExpensesAsync(AccessParams accessParams, System.Guid companyId) => CallAsync<decimal>("GetOutsourcedJobsExpenses", new { accessParams, companyId });

        public WSBrariTecResult<System.Collections.Generic.List<Airport>> GetOwnedAirports(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<System.Collections.Generic.List<Airport>>>("GetOwnedAirports", new { access, companyId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<Airport>>> GetOwnedAirportsAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<Airport>>>("GetOwnedAirports", new { access, companyId });

        /// <summary>
        /// airportId and shortId default to null. A call such as GetOwnedMerchandises(a, id)
        /// therefore passes an object with four members, the last two holding null.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Merchandise>> GetOwnedMerchandises(AccessParams access, System.Guid companyId, System.Nullable<System.Guid> airportId = null, System.Nullable<MerchandiseTypeShortId> shortId = null) => Call<WSBrariTecResult<System.Collections.Generic.List<Merchandise>>>("GetOwnedMerchandises", new { access, companyId, airportId, shortId });

        /// <summary>
        /// This form declares no defaults, so callers must supply airportId and shortId themselves.
        /// For example, GetOwnedMerchandisesAsync(a, id, null, null) matches the two-argument
        /// blocking call above.
        /// </summary>
        public Task<WSBrariTecResult<System.Collections.Generic.List<Merchandise>>> GetOwnedMerchandisesAsync(AccessParams access, System.Guid companyId, System.Nullable<System.Guid> airportId, System.Nullable<MerchandiseTypeShortId> shortId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<Merchandise>>>("GetOwnedMerchandises", new { access, companyId, airportId, shortId });

        /// <summary>
        /// WSBrariTecResult is used here with two type arguments, one for the cargo list and one
        /// for the charter list. Both arrive in a single result from one operation.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Cargo>, System.Collections.Generic.List<Charter>> GetOwnedMerchandisesCargosAndCharters(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<System.Collections.Generic.List<Cargo>, System.Collections.Generic.List<Charter>>>("GetOwnedMerchandisesCargosAndCharters", new { access, companyId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<Cargo>, System.Collections.Generic.List<Charter>>> GetOwnedMerchandisesCargosAndChartersAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<Cargo>, System.Collections.Generic.List<Charter>>>("GetOwnedMerchandisesCargosAndCharters", new { access, companyId });

        /// <summary>
        /// Takes no arguments and passes null. The payload is returned as a byte array inside the
        /// result wrapper, with no conversion in this method.
        /// </summary>
        public WSBrariTecResult<byte[]> GetPOIsBytes() => Call<WSBrariTecResult<byte[]>>("GetPOIsBytes", null);

        public Task<WSBrariTecResult<byte[]>> GetPOIsBytesAsync() => CallAsync<WSBrariTecResult<byte[]>>("GetPOIsBytes", null);

        /// <summary>
        /// A separate call from GetPOIsBytes that returns an int inside the wrapper. Nothing in
        /// this class ties the version to any bytes fetched earlier.
        /// </summary>
        public WSBrariTecResult<int> GetPOIsVersion() => Call<WSBrariTecResult<int>>("GetPOIsVersion", null);

        public Task<WSBrariTecResult<int>> GetPOIsVersionAsync() => CallAsync<WSBrariTecResult<int>>("GetPOIsVersion", null);

        /// <summary>
        /// The companyIds list is placed in the object as-is. An empty or null list is forwarded
        /// without any check here.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<CompanyPartnerTag>> GetPartnerTags(AccessParams access, System.Collections.Generic.List<System.Guid> companyIds) => Call<WSBrariTecResult<System.Collections.Generic.List<CompanyPartnerTag>>>("GetPartnerTags", new { access, companyIds });

        public Task<WSBrariTecResult<System.Collections.Generic.List<CompanyPartnerTag>>> GetPartnerTagsAsync(AccessParams access, System.Collections.Generic.List<System.Guid> companyIds) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<CompanyPartnerTag>>>("GetPartnerTags", new { access, companyIds });

        /// <summary>
        /// Takes no AccessParams, only peopleID, which sets it apart from most operations in this
        /// class. The member name keeps the parameter's casing, peopleID.
        /// </summary>
        public WSPeople GetPeopleByID(System.Guid peopleID) => Call<WSPeople>("GetPeopleByID", new { peopleID });

        public Task<WSPeople> GetPeopleByIDAsync(System.Guid peopleID) => CallAsync<WSPeople>("GetPeopleByID", new { peopleID });

        /// <summary>
        /// Three identifiers go into the object: access, companyId and aircraftId. The result is a
        /// wrapped list of People.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<People>> GetPeopleOnAircraft(AccessParams access, System.Guid companyId, System.Guid aircraftId) => Call<WSBrariTecResult<System.Collections.Generic.List<People>>>("GetPeopleOnAircraft", new { access, companyId, aircraftId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<People>>> GetPeopleOnAircraftAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<People>>>("GetPeopleOnAircraft", new { access, companyId, aircraftId });

        /// <summary>
        /// Returns a bare double and, like GetPlayerHours below, names its access member
        /// accessParams.
        /// </summary>
        public double GetPlayerCruiseHours(AccessParams accessParams, System.Guid companyId) => Call<double>("GetPlayerCruiseHours", new { accessParams, companyId });

        public Task<double> GetPlayerCruiseHoursAsync(AccessParams accessParams, System.Guid companyId) => CallAsync<double>("GetPlayerCruiseHours", new { accessParams, companyId });

        /// <summary>
        /// Shaped like GetPlayerCruiseHours. Only the operation name string differs, so a change to
        /// either name string must stay on the right method.
        /// </summary>
        public double GetPlayerHours(AccessParams accessParams, System.Guid companyId) => Call<double>("GetPlayerHours", new { accessParams, companyId });

        public Task<double> GetPlayerHoursAsync(AccessParams accessParams, System.Guid companyId) => CallAsync<double>("GetPlayerHours", new { accessParams, companyId });

        /// <summary>
        /// Takes only access, with no companyId. The tag comes back as a string inside the wrapper.
        /// </summary>
        public WSBrariTecResult<string> GetPlayerPartnerTag(AccessParams access) => Call<WSBrariTecResult<string>>("GetPlayerPartnerTag", new { access });

        public Task<WSBrariTecResult<string>> GetPlayerPartnerTagAsync(AccessParams access) => CallAsync<WSBrariTecResult<string>>("GetPlayerPartnerTag", new { access });

        /// <summary>
        /// date is a DateTime, a value type placed in the object as the caller gave it. worldId
        /// sits alongside companyId as a separate member.
        /// </summary>
        public System.Collections.Generic.List<PlayerStats> GetPlayerStats(AccessParams accessParams, System.Guid companyId, System.Guid worldId, DateTime date) => Call<System.Collections.Generic.List<PlayerStats>>("GetPlayerStats", new { accessParams, companyId, worldId, date });

        public Task<System.Collections.Generic.List<PlayerStats>> GetPlayerStatsAsync(AccessParams accessParams, System.Guid companyId, System.Guid worldId, DateTime date) => CallAsync<System.Collections.Generic.List<PlayerStats>>("GetPlayerStats", new { accessParams, companyId, worldId, date });

        /// <summary>
        /// Returns a bare list of Aircraft with no wrapper. An empty list and a failure cannot be
        /// told apart through a WSBrariTecResult here.
        /// </summary>
        public System.Collections.Generic.List<Aircraft> GetPlayersAircraftsAtAirport(AccessParams access, System.Guid companyId, System.Guid airportId) => Call<System.Collections.Generic.List<Aircraft>>("GetPlayersAircraftsAtAirport", new { access, companyId, airportId });

        public Task<System.Collections.Generic.List<Aircraft>> GetPlayersAircraftsAtAirportAsync(AccessParams access, System.Guid companyId, System.Guid airportId) => CallAsync<System.Collections.Generic.List<Aircraft>>("GetPlayersAircraftsAtAirport", new { access, companyId, airportId });

        /// <summary>
        /// index is an int that is forwarded unchecked, so negative or out-of-range values reach
        /// Call unchanged.
        /// </summary>
        public WSBrariTecResult<WSQuizQuestion> GetQuizQuestion(AccessParams access, System.Guid companyId, System.Guid sessionId, int index) => Call<WSBrariTecResult<WSQuizQuestion>>("GetQuizQuestion", new { access, companyId, sessionId, index });

        public Task<WSBrariTecResult<WSQuizQuestion>> GetQuizQuestionAsync(AccessParams access, System.Guid companyId, System.Guid sessionId, int index) => CallAsync<WSBrariTecResult<WSQuizQuestion>>("GetQuizQuestion", new { access, companyId, sessionId, index });

        /// <summary>
        /// Uses the same companyId and sessionId as GetQuizQuestion above, without the index. The
        /// state comes back wrapped.
        /// </summary>
        public WSBrariTecResult<WSQuizSessionState> GetQuizSession(AccessParams access, System.Guid companyId, System.Guid sessionId) => Call<WSBrariTecResult<WSQuizSessionState>>("GetQuizSession", new { access, companyId, sessionId });

        public Task<WSBrariTecResult<WSQuizSessionState>> GetQuizSessionAsync(AccessParams access, System.Guid companyId, System.Guid sessionId) => CallAsync<WSBrariTecResult<WSQuizSessionState>>("GetQuizSession", new { access, companyId, sessionId });

        /// <summary>
        /// userId is a third identifier alongside companyId and is passed as its own member.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<UserRank>> GetRanks(AccessParams access, System.Guid companyId, System.Guid userId) => Call<WSBrariTecResult<System.Collections.Generic.List<UserRank>>>("GetRanks", new { access, companyId, userId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<UserRank>>> GetRanksAsync(AccessParams access, System.Guid companyId, System.Guid userId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<UserRank>>>("GetRanks", new { access, companyId, userId });

        /// <summary>
        /// The two refuel percentages and the proceedToRefuel flag travel in one object to one
        /// operation name. This client makes no distinction between asking for a quotation and
        /// going ahead; it simply forwards the flag.
        /// </summary>
        public WSBrariTecResult<FBORefuelQuotation> GetRefuelFBOsQuotation(AccessParams access, System.Guid companyId, double fuel100LLRefuelPercent, double fuelJetRefuelPercent, bool proceedToRefuel) => Call<WSBrariTecResult<FBORefuelQuotation>>("GetRefuelFBOsQuotation", new { access, companyId, fuel100LLRefuelPercent, fuelJetRefuelPercent, proceedToRefuel });

        public Task<WSBrariTecResult<FBORefuelQuotation>> GetRefuelFBOsQuotationAsync(AccessParams access, System.Guid companyId, double fuel100LLRefuelPercent, double fuelJetRefuelPercent, bool proceedToRefuel) => CallAsync<WSBrariTecResult<FBORefuelQuotation>>("GetRefuelFBOsQuotation", new { access, companyId, fuel100LLRefuelPercent, fuelJetRefuelPercent, proceedToRefuel });

        /// <summary>
        /// Fetches one route by routeId, inside the result wrapper.
        /// </summary>
        public WSBrariTecResult<RegularRoute> GetRegularRoute(AccessParams access, System.Guid companyId, System.Guid routeId) => Call<WSBrariTecResult<RegularRoute>>("GetRegularRoute", new { access, companyId, routeId });

        public Task<WSBrariTecResult<RegularRoute>> GetRegularRouteAsync(AccessParams access, System.Guid companyId, System.Guid routeId) => CallAsync<WSBrariTecResult<RegularRoute>>("GetRegularRoute", new { access, companyId, routeId });

        /// <summary>
        /// route is a whole RegularRoute placed in the anonymous object, which holds a reference to
        /// the caller's instance.
        /// </summary>
        public WSBrariTecResult<RegularRouteFillRateComputation> GetRegularRouteFillRateComputation(AccessParams access, System.Guid companyId, RegularRoute route) => Call<WSBrariTecResult<RegularRouteFillRateComputation>>("GetRegularRouteFillRateComputation", new { access, companyId, route });

        public Task<WSBrariTecResult<RegularRouteFillRateComputation>> GetRegularRouteFillRateComputationAsync(AccessParams access, System.Guid companyId, RegularRoute route) => CallAsync<WSBrariTecResult<RegularRouteFillRateComputation>>("GetRegularRouteFillRateComputation", new { access, companyId, route });

        /// <summary>
        /// Has the same arguments and return type as GetRegularRouteLeaderboardLandings below. The
        /// two differ only in the operation name string.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<RegularRoute>> GetRegularRouteLeaderboardCredits(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRouteLeaderboardCredits", new { access, companyId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>> GetRegularRouteLeaderboardCreditsAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRouteLeaderboardCredits", new { access, companyId });

        /// <summary>
        /// Only the name string separates this pair from the credits leaderboard above, so a
        /// mismatched string would silently swap the two.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<RegularRoute>> GetRegularRouteLeaderboardLandings(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRouteLeaderboardLandings", new { access, companyId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>> GetRegularRouteLeaderboardLandingsAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRouteLeaderboardLandings", new { access, companyId });

        /// <summary>
        /// Takes a whole RegularRoute, like GetRegularRouteFillRateComputation, and returns the
        /// reference prices wrapped.
        /// </summary>
        public WSBrariTecResult<RegularRouteRefPrices> GetRegularRouteRefPrices(AccessParams access, System.Guid companyId, RegularRoute route) => Call<WSBrariTecResult<RegularRouteRefPrices>>("GetRegularRouteRefPrices", new { access, companyId, route });

        public Task<WSBrariTecResult<RegularRouteRefPrices>> GetRegularRouteRefPricesAsync(AccessParams access, System.Guid companyId, RegularRoute route) => CallAsync<WSBrariTecResult<RegularRouteRefPrices>>("GetRegularRouteRefPrices", new { access, companyId, route });

        /// <summary>
        /// status defaults to null in this blocking form. The Task form below requires it, so an
        /// async call with no filter passes null explicitly.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<RegularRoute>> GetRegularRoutes(AccessParams access, System.Guid companyId, System.Nullable<RegularRouteFlightStatus> status = null) => Call<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRoutes", new { access, companyId, status });

        public Task<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>> GetRegularRoutesAsync(AccessParams access, System.Guid companyId, System.Nullable<RegularRouteFlightStatus> status) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<RegularRoute>>>("GetRegularRoutes", new { access, companyId, status });

        /// <summary>
        /// The member names keep the parameters' ID casing, peopleID and homeAirportID. The
        /// duration comes back as a bare double.
        /// </summary>
        public double GetRelocateDuration(AccessParams access, System.Guid peopleID, System.Guid homeAirportID) => Call<double>("GetRelocateDuration", new { access, peopleID, homeAirportID });

        public Task<double> GetRelocateDurationAsync(AccessParams access, System.Guid peopleID, System.Guid homeAirportID) => CallAsync<double>("GetRelocateDuration", new { access, peopleID, homeAirportID });

        /// <summary>
        /// Returns a bare RentInfos and uses the accessParams member name.
        /// </summary>
        public RentInfos GetRentInfos(AccessParams accessParams, System.Guid companyId, System.Guid aircraftId) => Call<RentInfos>("GetRentInfos", new { accessParams, companyId, aircraftId });

        public Task<RentInfos> GetRentInfosAsync(AccessParams accessParams, System.Guid companyId, System.Guid aircraftId) => CallAsync<RentInfos>("GetRentInfos", new { accessParams, companyId, aircraftId });

        /// <summary>
        /// loanId identifies the loan within companyId. The quotation comes back wrapped.
        /// </summary>
        public WSBrariTecResult<RepayLoanQuotation> GetRepayLoanQuotation(AccessParams access, System.Guid companyId, System.Guid loanId) => Call<WSBrariTecResult<RepayLoanQuotation>>("GetRepayLoanQuotation", new { access, companyId, loanId });

        public Task<WSBrariTecResult<RepayLoanQuotation>> GetRepayLoanQuotationAsync(AccessParams access, System.Guid companyId, System.Guid loanId) => CallAsync<WSBrariTecResult<RepayLoanQuotation>>("GetRepayLoanQuotation", new { access, companyId, loanId });

        /// <summary>
        /// Wraps a decimal, unlike GetOutsourcedJobsExpenses, which returns a decimal directly.
        /// </summary>
        public WSBrariTecResult<decimal> GetRespecSkillTreeCost(AccessParams access, System.Guid companyId) => Call<WSBrariTecResult<decimal>>("GetRespecSkillTreeCost", new { access, companyId });

        public Task<WSBrariTecResult<decimal>> GetRespecSkillTreeCostAsync(AccessParams access, System.Guid companyId) => CallAsync<WSBrariTecResult<decimal>>("GetRespecSkillTreeCost", new { access, companyId });

        /// <summary>
        /// Two Guid lists travel as separate members, cargoIds and charterIds. Either list may be
        /// empty or null and is forwarded as given.
        /// </summary>
        public WSBrariTecResult<RoadTransportQuotation> GetRoadTransportQuotation(AccessParams access, System.Guid companyId, System.Collections.Generic.List<System.Guid> cargoIds, System.Collections.Generic.List<System.Guid> charterIds) => Call<WSBrariTecResult<RoadTransportQuotation>>("GetRoadTransportQuotation", new { access, companyId, cargoIds, charterIds });

        public Task<WSBrariTecResult<RoadTransportQuotation>> GetRoadTransportQuotationAsync(AccessParams access, System.Guid companyId, System.Collections.Generic.List<System.Guid> cargoIds, System.Collections.Generic.List<System.Guid> charterIds) => CallAsync<WSBrariTecResult<RoadTransportQuotation>>("GetRoadTransportQuotation", new { access, companyId, cargoIds, charterIds });

        /// <summary>
        /// Returns a bare list, while GetServerMissionsAtAirport, which takes the same three
        /// arguments, returns a wrapped one.
        /// </summary>
        public System.Collections.Generic.List<Mission> GetSecondaryMissionsAtAirport(AccessParams access, System.Guid companyId, System.Guid airportId) => Call<System.Collections.Generic.List<Mission>>("GetSecondaryMissionsAtAirport", new { access, companyId, airportId });

        public Task<System.Collections.Generic.List<Mission>> GetSecondaryMissionsAtAirportAsync(AccessParams access, System.Guid companyId, System.Guid airportId) => CallAsync<System.Collections.Generic.List<Mission>>("GetSecondaryMissionsAtAirport", new { access, companyId, airportId });

        /// <summary>
        /// The arguments match GetSecondaryMissionsAtAirport exactly, so only the name string and
        /// the wrapper tell the two operations apart.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Mission>> GetServerMissionsAtAirport(AccessParams access, System.Guid companyId, System.Guid airportId) => Call<WSBrariTecResult<System.Collections.Generic.List<Mission>>>("GetServerMissionsAtAirport", new { access, companyId, airportId });

        public Task<WSBrariTecResult<System.Collections.Generic.List<Mission>>> GetServerMissionsAtAirportAsync(AccessParams access, System.Guid companyId, System.Guid airportId) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<Mission>>>("GetServerMissionsAtAirport", new { access, companyId, airportId });

        /// <summary>
        /// latitude, longitude and radiusNm are doubles forwarded unchecked. No range or sign check
        /// happens in this method.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>> GetSim3DModelsAround(AccessParams access, System.Guid companyId, double latitude, double longitude, double radiusNm) => Call<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>>("GetSim3DModelsAround", new { access, companyId, latitude, longitude, radiusNm });

        public Task<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>> GetSim3DModelsAroundAsync(AccessParams access, System.Guid companyId, double latitude, double longitude, double radiusNm) => CallAsync<WSBrariTecResult<System.Collections.Generic.List<Sim3DModel>>>("GetSim3DModelsAround", new { access, companyId, latitude, longitude, radiusNm });

        /// <summary>
        /// Takes no arguments, passes null, and returns a bare list.
        /// </summary>
        public System.Collections.Generic.List<WSSimulatorVersion> GetSimulatorVersions() => Call<System.Collections.Generic.List<WSSimulatorVersion>>("GetSimulatorVersions", null);

        public Task<System.Collections.Generic.List<WSSimulatorVersion>> GetSimulatorVersionsAsync() => CallAsync<System.Collections.Generic.List<WSSimulatorVersion>>("GetSimulatorVersions", null);

        /// <summary>
        /// Returns WSGetSkillTreeResult, its own result type, rather than a WSBrariTecResult
        /// wrapper.
        /// </summary>
        public WSGetSkillTreeResult GetSkillTree(AccessParams access, System.Guid companyId) => Call<WSGetSkillTreeResult>("GetSkillTree", new { access, companyId });

        public Task<WSGetSkillTreeResult> GetSkillTreeAsync(AccessParams access, System.Guid companyId) => CallAsync<WSGetSkillTreeResult>("GetSkillTree", new { access, companyId });

        /// <summary>
        /// Has the same shape as GetRelocateDuration, with destinationAirportID in place of
        /// homeAirportID as the second identifier.
        /// </summary>
        public double GetStartTransportDuration(AccessParams access, System.Guid peopleID, System.Guid destinationAirportID) => Call<double>("GetStartTransportDuration", new { access, peopleID, destinationAirportID });

        public Task<double> GetStartTransportDurationAsync(AccessParams access, System.Guid peopleID, System.Guid destinationAirportID) => CallAsync<double>("GetStartTransportDuration", new { access, peopleID, destinationAirportID });

        /// <summary>
        /// Takes companyId and returns a wrapped quotation, whereas GetStopRentAircraftQuotation
        /// below takes no companyId and returns a bare one.
        /// </summary>
        public WSBrariTecResult<AircraftLeaseStopQuotation> GetStopLeaseQuotation(AccessParams access, System.Guid companyId, System.Guid aircraftId) => Call<WSBrariTecResult<AircraftLeaseStopQuotation>>("GetStopLeaseQuotation", new { access, companyId, aircraftId });

        public Task<WSBrariTecResult<AircraftLeaseStopQuotation>> GetStopLeaseQuotationAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) => CallAsync<WSBrariTecResult<AircraftLeaseStopQuotation>>("GetStopLeaseQuotation", new { access, companyId, aircraftId });

        /// <summary>
        /// Only access and aircraftId go into the object.
        /// </summary>
        public StopRentAircraftQuotation GetStopRentAircraftQuotation(AccessParams access, System.Guid aircraftId) => Call<StopRentAircraftQuotation>("GetStopRentAircraftQuotation", new { access, aircraftId });

        public Task<StopRentAircraftQuotation> GetStopRentAircraftQuotationAsync(AccessParams access, System.Guid aircraftId) => CallAsync<StopRentAircraftQuotation>("GetStopRentAircraftQuotation", new { access, aircraftId });

        /// <summary>
        /// aircraftAddon is an AircraftAddon object placed by reference into the arguments, next to
        /// the identifier of the aircraft to swap.
        /// </summary>
        public WSBrariTecResult<SwAircraftQuotation> GetSwAircraftQuotation(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon) => Call<WSBrariTecResult<SwAircraftQuotation>>("GetSwAircraftQuotation", new { access, companyId, aircraftToSwapId, aircraftAddon });

        public Task<WSBrariTecResult<SwAircraftQuotation>> GetSwAircraftQuotationAsync(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon) => CallAsync<WSBrariTecResult<SwAircraftQuotation>>("GetSwAircraftQuotation", new { access, companyId, aircraftToSwapId, aircraftAddon });

        /// <summary>
        /// Takes the same arguments and returns the same type as GetSwAircraftQuotation. Only the
        /// operation name string selects the in-flight variant.
        /// </summary>
        public WSBrariTecResult<SwAircraftQuotation> GetSwAircraftQuotationInFlight(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon) => Call<WSBrariTecResult<SwAircraftQuotation>>("GetSwAircraftQuotationInFlight", new { access, companyId, aircraftToSwapId, aircraftAddon });

        public Task<WSBrariTecResult<SwAircraftQuotation>> GetSwAircraftQuotationInFlightAsync(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon) => CallAsync<WSBrariTecResult<SwAircraftQuotation>>("GetSwAircraftQuotationInFlight", new { access, companyId, aircraftToSwapId, aircraftAddon });

        /// <summary>
        /// Takes no arguments, passes null, and returns a TafsResult with no wrapper.
        /// </summary>
        public TafsResult GetTafs() => Call<TafsResult>("GetTafs", null);

        public Task<TafsResult> GetTafsAsync() => CallAsync<TafsResult>("GetTafs", null);

        /// <summary>
        /// includeRatings is a bool forwarded as its own member, and it is set explicitly on every
        /// call since it has no default.
        /// </summary>
        public WSBrariTecResult<Tour> GetTour(AccessParams access, System.Guid companyId, System.Guid tourId, bool includeRatings) => Call<WSBrariTecResult<Tour>>("GetTour", new { access, companyId, tourId, includeRatings });

        /// <summary>
        /// The Task form of GetTour must keep the same name string and member set as the blocking
        /// form above.
        /// </summary>
        public Task<WSBrariTecResult<Tour>> GetTourAsync(AccessParams access, System.Guid companyId, System.Guid tourId, bool includeRatings) => CallAsync<WSBrariTecResult<Tour>>("GetTour", new { access, companyId, tourId, includeRatings });
    }
}
