/*
 * Exposes each remote BrariTec operation, from GetTourMissions through RentAircraft, as a pair of
 * methods: a blocking one that returns what the inherited Call gives back and an Async one that
 * returns the Task from CallAsync. Both methods of a pair pass the same operation-name string.
 * Each packs its parameters into an anonymous object whose member names are the parameter names
 * exactly as written, in declaration order. No method keeps state or checks its arguments, so
 * every conversion, check and error is left to Call, CallAsync and the service. Result types
 * differ per operation: the generic or non-generic WSBrariTecResult, dedicated result classes,
 * bare lists or plain values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrariTec.Api
{
    public partial class WSBrariTecSoapClient : RestShimBase
    {
        /// <summary>
        /// The operation name equals the method name. companyId and tourId are both Guid, so
        /// swapping them at a call site still compiles and puts each value under the other's member
        /// in the argument object.
        /// </summary>
        public WSBrariTecResult<List<Mission>> GetTourMissions(AccessParams access, Guid companyId, Guid tourId)
        {
            // The result type is a list wrapped in WSBrariTecResult, so the list is reached
            // through the result type, not returned directly.
            return Call<WSBrariTecResult<List<Mission>>>("GetTourMissions", new { access, companyId, tourId });
        }

        /// <summary>
        /// Returns CallAsync's task without awaiting it. Because the method is not marked async,
        /// anything CallAsync throws before producing a task reaches the caller here instead of
        /// being stored in the task.
        /// </summary>
        public Task<WSBrariTecResult<List<Mission>>> GetTourMissionsAsync(AccessParams access, Guid companyId, Guid tourId)
        {
            // The string must stay identical to the one in the blocking variant so both methods
            // address the same operation.
            return CallAsync<WSBrariTecResult<List<Mission>>>("GetTourMissions", new { access, companyId, tourId });
        }

        /// <summary>
        /// Unlike most operations here it takes no AccessParams. The argument object carries only
        /// aircraftClassID, spelled with the capital ID of the parameter, and the cost comes back
        /// as a bare decimal with no result wrapper.
        /// </summary>
        public decimal GetTrainingCost(Guid aircraftClassID)
        {
            return Call<decimal>("GetTrainingCost", new { aircraftClassID });
        }

        /// <summary>
        /// Sends the same single-member argument object as GetTrainingCost; the decimal arrives as
        /// the task's result.
        /// </summary>
        public Task<decimal> GetTrainingCostAsync(Guid aircraftClassID)
        {
            return CallAsync<decimal>("GetTrainingCost", new { aircraftClassID });
        }

        /// <summary>
        /// The three Guid ids travel as separate members companyId, aircraftId and airportId. Since
        /// all three share one type, the compiler cannot catch a mix-up of their order at the call
        /// site.
        /// </summary>
        public WSBrariTecResult<TransportAircraftQuotation> GetTransportAircraftQuotation(AccessParams access, Guid companyId, Guid aircraftId, Guid airportId)
        {
            return Call<WSBrariTecResult<TransportAircraftQuotation>>("GetTransportAircraftQuotation", new { access, companyId, aircraftId, airportId });
        }

        /// <summary>
        /// Its parameter list and anonymous object must match the blocking variant member for
        /// member; otherwise the two methods would send different argument shapes under one
        /// operation name.
        /// </summary>
        public Task<WSBrariTecResult<TransportAircraftQuotation>> GetTransportAircraftQuotationAsync(AccessParams access, Guid companyId, Guid aircraftId, Guid airportId)
        {
            return CallAsync<WSBrariTecResult<TransportAircraftQuotation>>("GetTransportAircraftQuotation", new { access, companyId, aircraftId, airportId });
        }

        /// <summary>
        /// The result is the bare DateTime from Call, with no WSBrariTecResult wrapper around it.
        /// </summary>
        public DateTime GetUTCDateTime(AccessParams access)
        {
            // Only the access member is sent, and nothing in this method adjusts the returned
            // value, so any time-zone handling rests entirely on Call.
            return Call<DateTime>("GetUTCDateTime", new { access });
        }

        public Task<DateTime> GetUTCDateTimeAsync(AccessParams access)
        {
            return CallAsync<DateTime>("GetUTCDateTime", new { access });
        }

        /// <summary>
        /// airliner is one of four bool parameters in this set, with payTruckForReturnJob, isBatch
        /// and tpToAircraft. It travels under its own name beside access and companyId.
        /// </summary>
        public WSBrariTecResult<UnlockAdvancedManagementModeQuotation> GetUnlockAdvancedManagementModeQuotation(AccessParams access, Guid companyId, bool airliner)
        {
            return Call<WSBrariTecResult<UnlockAdvancedManagementModeQuotation>>("GetUnlockAdvancedManagementModeQuotation", new { access, companyId, airliner });
        }

        public Task<WSBrariTecResult<UnlockAdvancedManagementModeQuotation>> GetUnlockAdvancedManagementModeQuotationAsync(AccessParams access, Guid companyId, bool airliner)
        {
            return CallAsync<WSBrariTecResult<UnlockAdvancedManagementModeQuotation>>("GetUnlockAdvancedManagementModeQuotation", new { access, companyId, airliner });
        }

        /// <summary>
        /// The count comes back as WSBrariTecResult&lt;int&gt;, so the caller reads the number
        /// through the result wrapper rather than receiving an int directly.
        /// </summary>
        public WSBrariTecResult<int> GetUnreadMailsCount(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<int>>("GetUnreadMailsCount", new { access, companyId });
        }

        public Task<WSBrariTecResult<int>> GetUnreadMailsCountAsync(AccessParams access, Guid companyId)
        {
            return CallAsync<WSBrariTecResult<int>>("GetUnreadMailsCount", new { access, companyId });
        }

        /// <summary>
        /// Takes the FBO object itself, with no AccessParams or company id, so everything the
        /// estimate uses must already be inside fbo. The quotation comes back bare, with no result
        /// wrapper.
        /// </summary>
        public FBOUpdateQuotation GetUpdateFBOEstimation(FBO fbo)
        {
            return Call<FBOUpdateQuotation>("GetUpdateFBOEstimation", new { fbo });
        }

        public Task<FBOUpdateQuotation> GetUpdateFBOEstimationAsync(FBO fbo)
        {
            return CallAsync<FBOUpdateQuotation>("GetUpdateFBOEstimation", new { fbo });
        }

        /// <summary>
        /// The members are named accessParams and companyID here, not access and companyId as in
        /// most operations, because anonymous member names follow the parameter names. Renaming
        /// either parameter changes the member Call receives.
        /// </summary>
        public People GetUserPeopleByCompanyID(AccessParams accessParams, Guid companyID)
        {
            return Call<People>("GetUserPeopleByCompanyID", new { accessParams, companyID });
        }

        public Task<People> GetUserPeopleByCompanyIDAsync(AccessParams accessParams, Guid companyID)
        {
            return CallAsync<People>("GetUserPeopleByCompanyID", new { accessParams, companyID });
        }

        /// <summary>
        /// vaId and companyId are both Guid and are sent as separate members, so their order at a
        /// call site is not checked by the compiler.
        /// </summary>
        public WSBrariTecResult<VA> GetVAById(AccessParams access, Guid companyId, Guid vaId)
        {
            return Call<WSBrariTecResult<VA>>("GetVAById", new { access, companyId, vaId });
        }

        public Task<WSBrariTecResult<VA>> GetVAByIdAsync(AccessParams access, Guid companyId, Guid vaId)
        {
            return CallAsync<WSBrariTecResult<VA>>("GetVAById", new { access, companyId, vaId });
        }

        /// <summary>
        /// Here vaId comes before companyId, the reverse of GetVAById. Positional callers copying
        /// from the neighbouring method can swap the two Guids without a compile error.
        /// </summary>
        public WSBrariTecResult<VADividendsQuotation> GetVAGetDividendsQuotation(AccessParams access, Guid vaId, Guid companyId)
        {
            return Call<WSBrariTecResult<VADividendsQuotation>>("GetVAGetDividendsQuotation", new { access, vaId, companyId });
        }

        public Task<WSBrariTecResult<VADividendsQuotation>> GetVAGetDividendsQuotationAsync(AccessParams access, Guid vaId, Guid companyId)
        {
            return CallAsync<WSBrariTecResult<VADividendsQuotation>>("GetVAGetDividendsQuotation", new { access, vaId, companyId });
        }

        /// <summary>
        /// Sends only access and vaId, with no company id, and gets the role list wrapped in a
        /// result.
        /// </summary>
        public WSBrariTecResult<List<VARole>> GetVARoles(AccessParams access, Guid vaId)
        {
            return Call<WSBrariTecResult<List<VARole>>>("GetVARoles", new { access, vaId });
        }

        public Task<WSBrariTecResult<List<VARole>>> GetVARolesAsync(AccessParams access, Guid vaId)
        {
            return CallAsync<WSBrariTecResult<List<VARole>>>("GetVARoles", new { access, vaId });
        }

        /// <summary>
        /// The AccessParams parameter is named p, so the argument object's member is p, unlike
        /// access or accessParams elsewhere; renaming the parameter renames that member. The FBO
        /// list comes back bare.
        /// </summary>
        public List<FBO> GetValidFBOsAtCurrentAirport(AccessParams p, Guid companyId, Guid aircraftId)
        {
            return Call<List<FBO>>("GetValidFBOsAtCurrentAirport", new { p, companyId, aircraftId });
        }

        public Task<List<FBO>> GetValidFBOsAtCurrentAirportAsync(AccessParams p, Guid companyId, Guid aircraftId)
        {
            return CallAsync<List<FBO>>("GetValidFBOsAtCurrentAirport", new { p, companyId, aircraftId });
        }

        /// <summary>
        /// Like GetTrainingCost it needs no AccessParams. The value comes back as a bare double
        /// rather than a decimal, so the two cost-like values arrive in different numeric types.
        /// </summary>
        public double GetWeeklyOwnershipForAircraft(Guid companyId, Guid aircraftTypeId)
        {
            return Call<double>("GetWeeklyOwnershipForAircraft", new { companyId, aircraftTypeId });
        }

        public Task<double> GetWeeklyOwnershipForAircraftAsync(Guid companyId, Guid aircraftTypeId)
        {
            return CallAsync<double>("GetWeeklyOwnershipForAircraft", new { companyId, aircraftTypeId });
        }

        /// <summary>
        /// Fetches one work order by id inside WSBrariTecResult, while GetWorkOrders below returns
        /// a bare list.
        /// </summary>
        public WSBrariTecResult<WorkOrder> GetWorkOrder(AccessParams access, Guid companyId, Guid workOrderId)
        {
            return Call<WSBrariTecResult<WorkOrder>>("GetWorkOrder", new { access, companyId, workOrderId });
        }

        public Task<WSBrariTecResult<WorkOrder>> GetWorkOrderAsync(AccessParams access, Guid companyId, Guid workOrderId)
        {
            return CallAsync<WSBrariTecResult<WorkOrder>>("GetWorkOrder", new { access, companyId, workOrderId });
        }

        /// <summary>
        /// aircraftId and peopleId default to null. The argument object still always has four
        /// members; omitted ids are present with null values rather than absent.
        /// </summary>
        public List<WorkOrder> GetWorkOrders(AccessParams accessParams, Guid companyId, Guid? aircraftId = null, Guid? peopleId = null)
        {
            return Call<List<WorkOrder>>("GetWorkOrders", new { accessParams, companyId, aircraftId, peopleId });
        }

        /// <summary>
        /// This async variant declares no defaults for aircraftId and peopleId, so callers must
        /// pass both explicitly, null allowed, even where the blocking call omits them.
        /// </summary>
        public Task<List<WorkOrder>> GetWorkOrdersAsync(AccessParams accessParams, Guid companyId, Guid? aircraftId, Guid? peopleId)
        {
            return CallAsync<List<WorkOrder>>("GetWorkOrders", new { accessParams, companyId, aircraftId, peopleId });
        }

        /// <summary>
        /// GetWorlds and GetWorldsData are separate operations with different result shapes. One
        /// returns a bare list, the other returns a list wrapped in WSBrariTecResult.
        /// </summary>
        public List<World> GetWorlds(AccessParams accessParams)
        {
            // Names its access parameter accessParams while GetWorldsData names it access, so the
            // two operations receive differently named members.
            return Call<List<World>>("GetWorlds", new { accessParams });
        }

        public Task<List<World>> GetWorldsAsync(AccessParams accessParams)
        {
            return CallAsync<List<World>>("GetWorlds", new { accessParams });
        }

        public WSBrariTecResult<List<WorldData>> GetWorldsData(AccessParams access)
        {
            return Call<WSBrariTecResult<List<WorldData>>>("GetWorldsData", new { access });
        }

        public Task<WSBrariTecResult<List<WorldData>>> GetWorldsDataAsync(AccessParams access)
        {
            return CallAsync<WSBrariTecResult<List<WorldData>>>("GetWorldsData", new { access });
        }

        public WSBrariTecResult<bool> GiveSharesBack(AccessParams access, Guid companyId, Guid shareholderId, decimal amount)
        {
            // amount is a decimal passed unchanged; nothing in this method rejects zero, negative
            // or oversized values.
            return Call<WSBrariTecResult<bool>>("GiveSharesBack", new { access, companyId, shareholderId, amount });
        }

        public Task<WSBrariTecResult<bool>> GiveSharesBackAsync(AccessParams access, Guid companyId, Guid shareholderId, decimal amount)
        {
            return CallAsync<WSBrariTecResult<bool>>("GiveSharesBack", new { access, companyId, shareholderId, amount });
        }

        public bool GrantCertification(AccessParams access, Guid peopleId, Guid aircraftId, int howManyPassedAssignements, int howManyAssignements)
        {
            // Both counts are ints passed as given and are not compared here, so a passed count
            // larger than the total reaches the call unchanged. The member name keeps the spelling
            // howManyPassedAssignements; renaming the parameter renames the member Call receives.
            return Call<bool>("GrantCertification", new { access, peopleId, aircraftId, howManyPassedAssignements, howManyAssignements });
        }

        public Task<bool> GrantCertificationAsync(AccessParams access, Guid peopleId, Guid aircraftId, int howManyPassedAssignements, int howManyAssignements)
        {
            return CallAsync<bool>("GrantCertification", new { access, peopleId, aircraftId, howManyPassedAssignements, howManyAssignements });
        }

        public WSBrariTecResult<bool> HasUncompletedLevelMission(AccessParams access, Guid companyId)
        {
            // The bool comes back wrapped in WSBrariTecResult, whereas IsPeopleCertified returns a
            // bare bool.
            return Call<WSBrariTecResult<bool>>("HasUncompletedLevelMission", new { access, companyId });
        }

        public Task<WSBrariTecResult<bool>> HasUncompletedLevelMissionAsync(AccessParams access, Guid companyId)
        {
            return CallAsync<WSBrariTecResult<bool>>("HasUncompletedLevelMission", new { access, companyId });
        }

        /// <summary>
        /// The result is the non-generic WSBrariTecResult, unlike most operations here, which use
        /// the generic form. The id members use the "ID" spelling from the parameters.
        /// </summary>
        public WSBrariTecResult HirePeople(AccessParams accessParams, Guid companyID, Guid peopleID, Guid homeAirportID)
        {
            return Call<WSBrariTecResult>("HirePeople", new { accessParams, companyID, peopleID, homeAirportID });
        }

        /// <summary>
        /// Uses the same four members and operation name as HirePeople, returning the non-generic
        /// result through the task.
        /// </summary>
        public Task<WSBrariTecResult> HirePeopleAsync(AccessParams accessParams, Guid companyID, Guid peopleID, Guid homeAirportID)
        {
            return CallAsync<WSBrariTecResult>("HirePeople", new { accessParams, companyID, peopleID, homeAirportID });
        }

        public WSBrariTecResult<Guid> InstallBaseCamp(AccessParams access, Guid companyId, Guid constructionKitId, Airport airport)
        {
            // The airport is passed as a whole Airport object rather than an id. The Guid produced
            // by the operation comes back inside the result.
            return Call<WSBrariTecResult<Guid>>("InstallBaseCamp", new { access, companyId, constructionKitId, airport });
        }

        public Task<WSBrariTecResult<Guid>> InstallBaseCampAsync(AccessParams access, Guid companyId, Guid constructionKitId, Airport airport)
        {
            return CallAsync<WSBrariTecResult<Guid>>("InstallBaseCamp", new { access, companyId, constructionKitId, airport });
        }

        public bool IsPeopleCertified(AccessParams access, Guid peopleId, Guid aircraftId)
        {
            // Returns a bare bool without a result wrapper, so the return value carries nothing
            // beyond true or false.
            return Call<bool>("IsPeopleCertified", new { access, peopleId, aircraftId });
        }

        public Task<bool> IsPeopleCertifiedAsync(AccessParams access, Guid peopleId, Guid aircraftId)
        {
            return CallAsync<bool>("IsPeopleCertified", new { access, peopleId, aircraftId });
        }

        public WSBrariTecResult<bool> IsUserPartOfVA(AccessParams access)
        {
            // Sends only access, with no company or VA id, so the answer depends solely on what
            // access carries.
            return Call<WSBrariTecResult<bool>>("IsUserPartOfVA", new { access });
        }

        public Task<WSBrariTecResult<bool>> IsUserPartOfVAAsync(AccessParams access)
        {
            return CallAsync<WSBrariTecResult<bool>>("IsUserPartOfVA", new { access });
        }

        /// <summary>
        /// copilotID is a nullable Guid and sits in the object as null when no copilot is given.
        /// crewIDs and paxIDs are passed as the caller's lists, null or empty included, without
        /// checks. Both airports are ICAO strings while the aircraft is a Guid. companyId uses the
        /// Id spelling while the other ids use ID.
        /// </summary>
        public WSBrariTecResult LaunchAIAircraftWithSimplePlan(AccessParams accessParams, Guid pilotID, Guid? copilotID, List<Guid> crewIDs, List<Guid> paxIDs,
                                               Guid aircraftID, string destinationAirportICAO, string alternateAirportICAO, Guid companyId)
        {
            // The members follow the parameter order, with companyId last after the two ICAO
            // strings.
            return Call<WSBrariTecResult>("LaunchAIAircraftWithSimplePlan", new { accessParams, pilotID, copilotID, crewIDs, paxIDs, aircraftID,
                                                                           destinationAirportICAO, alternateAirportICAO, companyId });
        }

        public Task<WSBrariTecResult> LaunchAIAircraftWithSimplePlanAsync(AccessParams accessParams, Guid pilotID, Guid? copilotID, List<Guid> crewIDs, List<Guid> paxIDs,
                                               Guid aircraftID, string destinationAirportICAO, string alternateAirportICAO, Guid companyId)
        {
            // Sends the same nine members as the blocking variant, so any parameter change must be
            // made in both methods.
            return CallAsync<WSBrariTecResult>("LaunchAIAircraftWithSimplePlan", new { accessParams, pilotID, copilotID, crewIDs, paxIDs, aircraftID,
                                                                           destinationAirportICAO, alternateAirportICAO, companyId });
        }

        public WSBrariTecResult LaunchAircraftAgents(AccessParams access, Guid companyId, Guid aircraftId, List<AddAircraftAgentParams> p)
        {
            // The agent list parameter is named p, so that is its member name. It is passed as
            // given, with no check for null or empty.
            return Call<WSBrariTecResult>("LaunchAircraftAgents", new { access, companyId, aircraftId, p });
        }

        public Task<WSBrariTecResult> LaunchAircraftAgentsAsync(AccessParams access, Guid companyId, Guid aircraftId, List<AddAircraftAgentParams> p)
        {
            return CallAsync<WSBrariTecResult>("LaunchAircraftAgents", new { access, companyId, aircraftId, p });
        }

        public WSBrariTecResult<decimal> MakeAssistantWork(AccessParams access, Guid companyId, AssistantType type, string description)
        {
            // type is an AssistantType enum value passed as is, description is a free string, and
            // the decimal outcome comes back wrapped.
            return Call<WSBrariTecResult<decimal>>("MakeAssistantWork", new { access, companyId, type, description });
        }

        public Task<WSBrariTecResult<decimal>> MakeAssistantWorkAsync(AccessParams access, Guid companyId, AssistantType type, string description)
        {
            return CallAsync<WSBrariTecResult<decimal>>("MakeAssistantWork", new { access, companyId, type, description });
        }

        public WSBrariTecResult<string> MergeSimilarRegularRoutes(AccessParams access, Guid companyId)
        {
            // Sends only access and companyId and gets a string back inside the result.
            return Call<WSBrariTecResult<string>>("MergeSimilarRegularRoutes", new { access, companyId });
        }

        public Task<WSBrariTecResult<string>> MergeSimilarRegularRoutesAsync(AccessParams access, Guid companyId)
        {
            return CallAsync<WSBrariTecResult<string>>("MergeSimilarRegularRoutes", new { access, companyId });
        }

        public WSBrariTecResult<bool> MigrateCompany(AccessParams access, Guid companyId, Guid worldId)
        {
            // MigrateCompany and MigrateVA both send the destination under worldId. They name the
            // entity being moved companyId or vaId respectively.
            return Call<WSBrariTecResult<bool>>("MigrateCompany", new { access, companyId, worldId });
        }

        public Task<WSBrariTecResult<bool>> MigrateCompanyAsync(AccessParams access, Guid companyId, Guid worldId)
        {
            return CallAsync<WSBrariTecResult<bool>>("MigrateCompany", new { access, companyId, worldId });
        }

        public WSBrariTecResult<bool> MigrateVA(AccessParams access, Guid vaId, Guid worldId)
        {
            return Call<WSBrariTecResult<bool>>("MigrateVA", new { access, vaId, worldId });
        }

        public Task<WSBrariTecResult<bool>> MigrateVAAsync(AccessParams access, Guid vaId, Guid worldId)
        {
            return CallAsync<WSBrariTecResult<bool>>("MigrateVA", new { access, vaId, worldId });
        }

        public WSBrariTecResult<Factory> MoveFactory(AccessParams access, Guid companyId, Guid factoryId, string destinationICAO)
        {
            // The destination is an ICAO string, not an airport Guid as in Relocate. A Factory
            // comes back inside the result.
            return Call<WSBrariTecResult<Factory>>("MoveFactory", new { access, companyId, factoryId, destinationICAO });
        }

        public Task<WSBrariTecResult<Factory>> MoveFactoryAsync(AccessParams access, Guid companyId, Guid factoryId, string destinationICAO)
        {
            return CallAsync<WSBrariTecResult<Factory>>("MoveFactory", new { access, companyId, factoryId, destinationICAO });
        }

        public WSBrariTecResult<RegularRouteFlight> OverrideRegularRouteFlight(AccessParams access, Guid companyId, RegularRouteFlight routeFlight)
        {
            // Sends the whole RegularRouteFlight under the member routeFlight and receives a
            // RegularRouteFlight in the result.
            return Call<WSBrariTecResult<RegularRouteFlight>>("OverrideRegularRouteFlight", new { access, companyId, routeFlight });
        }

        public Task<WSBrariTecResult<RegularRouteFlight>> OverrideRegularRouteFlightAsync(AccessParams access, Guid companyId, RegularRouteFlight routeFlight)
        {
            return CallAsync<WSBrariTecResult<RegularRouteFlight>>("OverrideRegularRouteFlight", new { access, companyId, routeFlight });
        }

        /// <summary>
        /// The result is WSPrepareAircraftTestFlightResult, not WSBrariTecResult.
        /// </summary>
        public WSPrepareAircraftTestFlightResult PrepareAircraftTestFlight(AccessParams accessParams, Guid companyId, AircraftAddon aircraftAddon, Guid airportId)
        {
            // aircraftAddon is passed as an object next to the airport Guid, under the
            // accessParams naming rather than access.
            return Call<WSPrepareAircraftTestFlightResult>("PrepareAircraftTestFlight", new { accessParams, companyId, aircraftAddon, airportId });
        }

        public Task<WSPrepareAircraftTestFlightResult> PrepareAircraftTestFlightAsync(AccessParams accessParams, Guid companyId, AircraftAddon aircraftAddon, Guid airportId)
        {
            return CallAsync<WSPrepareAircraftTestFlightResult>("PrepareAircraftTestFlight", new { accessParams, companyId, aircraftAddon, airportId });
        }

        public void ProposeAircraftChangeRequest(AccessParams accessParams, AircraftTypeChangeRequest changeRequest, string source)
        {
            // Uses the non-generic Call, so nothing is returned and the method is void. source is
            // a free string sent under that name.
            Call("ProposeAircraftChangeRequest", new { accessParams, changeRequest, source });
        }

        public Task ProposeAircraftChangeRequestAsync(AccessParams accessParams, AircraftTypeChangeRequest changeRequest, string source)
        {
            // Returns the plain Task from the non-generic CallAsync; awaiting it is the only way
            // to observe completion or failure.
            return CallAsync("ProposeAircraftChangeRequest", new { accessParams, changeRequest, source });
        }

        public void ProposeAirportChangeRequest(AccessParams accessParams, AirportChangeRequest airportChangeRequest)
        {
            // Follows the same void pattern as the aircraft request, with the request object under
            // the member airportChangeRequest.
            Call("ProposeAirportChangeRequest", new { accessParams, airportChangeRequest });
        }

        public Task ProposeAirportChangeRequestAsync(AccessParams accessParams, AirportChangeRequest airportChangeRequest)
        {
            return CallAsync("ProposeAirportChangeRequest", new { accessParams, airportChangeRequest });
        }

        public WSBrariTecResult RegenerateLevelMission(AccessParams access, Guid companyId, Guid missionId)
        {
            // Returns the non-generic WSBrariTecResult, so there is no payload beyond the result
            // itself.
            return Call<WSBrariTecResult>("RegenerateLevelMission", new { access, companyId, missionId });
        }

        public Task<WSBrariTecResult> RegenerateLevelMissionAsync(AccessParams access, Guid companyId, Guid missionId)
        {
            return CallAsync<WSBrariTecResult>("RegenerateLevelMission", new { access, companyId, missionId });
        }

        public WSBrariTecResult<Guid> RegisterForRace(AccessParams access, Guid companyId, Guid raceId)
        {
            // The Guid created by the registration comes back inside the result.
            return Call<WSBrariTecResult<Guid>>("RegisterForRace", new { access, companyId, raceId });
        }

        public Task<WSBrariTecResult<Guid>> RegisterForRaceAsync(AccessParams access, Guid companyId, Guid raceId)
        {
            return CallAsync<WSBrariTecResult<Guid>>("RegisterForRace", new { access, companyId, raceId });
        }

        public WSBrariTecResult<bool> RegularRouteActivate(AccessParams access, Guid companyId, Guid routeId)
        {
            // Activate, Deactivate and Delete share the identical argument shape access,
            // companyId, routeId and differ only by the operation-name string. A wrong string
            // would compile and reach another operation.
            return Call<WSBrariTecResult<bool>>("RegularRouteActivate", new { access, companyId, routeId });
        }

        public Task<WSBrariTecResult<bool>> RegularRouteActivateAsync(AccessParams access, Guid companyId, Guid routeId)
        {
            return CallAsync<WSBrariTecResult<bool>>("RegularRouteActivate", new { access, companyId, routeId });
        }

        public WSBrariTecResult<bool> RegularRouteDeactivate(AccessParams access, Guid companyId, Guid routeId)
        {
            return Call<WSBrariTecResult<bool>>("RegularRouteDeactivate", new { access, companyId, routeId });
        }

        public Task<WSBrariTecResult<bool>> RegularRouteDeactivateAsync(AccessParams access, Guid companyId, Guid routeId)
        {
            return CallAsync<WSBrariTecResult<bool>>("RegularRouteDeactivate", new { access, companyId, routeId });
        }

        public WSBrariTecResult<bool> RegularRouteDelete(AccessParams access, Guid companyId, Guid routeId)
        {
            return Call<WSBrariTecResult<bool>>("RegularRouteDelete", new { access, companyId, routeId });
        }

        public Task<WSBrariTecResult<bool>> RegularRouteDeleteAsync(AccessParams access, Guid companyId, Guid routeId)
        {
            return CallAsync<WSBrariTecResult<bool>>("RegularRouteDelete", new { access, companyId, routeId });
        }

        public WSBrariTecResult<Guid> RegularRouteSave(AccessParams access, Guid companyId, RegularRoute route)
        {
            // Sends the RegularRoute object under route and receives a Guid back inside the
            // result.
            return Call<WSBrariTecResult<Guid>>("RegularRouteSave", new { access, companyId, route });
        }

        public Task<WSBrariTecResult<Guid>> RegularRouteSaveAsync(AccessParams access, Guid companyId, RegularRoute route)
        {
            return CallAsync<WSBrariTecResult<Guid>>("RegularRouteSave", new { access, companyId, route });
        }

        public WSBrariTecResult<bool> ReleaseAirportOwnership(AccessParams access, Guid companyId, Guid airportId)
        {
            // Sends companyId and airportId as separate Guid members; order mistakes are not
            // caught by the compiler.
            return Call<WSBrariTecResult<bool>>("ReleaseAirportOwnership", new { access, companyId, airportId });
        }

        public Task<WSBrariTecResult<bool>> ReleaseAirportOwnershipAsync(AccessParams access, Guid companyId, Guid airportId)
        {
            return CallAsync<WSBrariTecResult<bool>>("ReleaseAirportOwnership", new { access, companyId, airportId });
        }

        public WSBrariTecResult<string> RelieveAllFactoryWorkersIfPossible(AccessParams access, Guid companyId, Guid factoryId, double threshold, bool payTruckForReturnJob)
        {
            // threshold is a double passed as is, with no range check here, alongside the bool
            // payTruckForReturnJob; a string comes back inside the result.
            return Call<WSBrariTecResult<string>>("RelieveAllFactoryWorkersIfPossible", new { access, companyId, factoryId, threshold, payTruckForReturnJob });
        }

        public Task<WSBrariTecResult<string>> RelieveAllFactoryWorkersIfPossibleAsync(AccessParams access, Guid companyId, Guid factoryId, double threshold, bool payTruckForReturnJob)
        {
            return CallAsync<WSBrariTecResult<string>>("RelieveAllFactoryWorkersIfPossible", new { access, companyId, factoryId, threshold, payTruckForReturnJob });
        }

        public WSBrariTecResult<double> Relocate(AccessParams access, Guid companyId, Guid peopleId, Guid destinationAirportId, bool isBatch)
        {
            // isBatch is passed as a plain bool, and the outcome arrives as a double inside the
            // result.
            return Call<WSBrariTecResult<double>>("Relocate", new { access, companyId, peopleId, destinationAirportId, isBatch });
        }

        public Task<WSBrariTecResult<double>> RelocateAsync(AccessParams access, Guid companyId, Guid peopleId, Guid destinationAirportId, bool isBatch)
        {
            return CallAsync<WSBrariTecResult<double>>("Relocate", new { access, companyId, peopleId, destinationAirportId, isBatch });
        }

        public WSBrariTecResult<bool> RenamePeople(AccessParams access, Guid companyId, Guid peopleId, string pseudo)
        {
            // pseudo is a free string passed unchanged, null or empty included, under the member
            // name pseudo.
            return Call<WSBrariTecResult<bool>>("RenamePeople", new { access, companyId, peopleId, pseudo });
        }

        public Task<WSBrariTecResult<bool>> RenamePeopleAsync(AccessParams access, Guid companyId, Guid peopleId, string pseudo)
        {
            return CallAsync<WSBrariTecResult<bool>>("RenamePeople", new { access, companyId, peopleId, pseudo });
        }

        /// <summary>
        /// The member is named tpToAircraft after the parameter, so keep the parameter name as it
        /// is. The result is WSRentAircraftResult, not WSBrariTecResult.
        /// </summary>
        public WSRentAircraftResult RentAircraft(AccessParams access, Guid companyId, Guid aircraftId, bool tpToAircraft)
        {
            return Call<WSRentAircraftResult>("RentAircraft", new { access, companyId, aircraftId, tpToAircraft });
        }

        public Task<WSRentAircraftResult> RentAircraftAsync(AccessParams access, Guid companyId, Guid aircraftId, bool tpToAircraft)
        {
            // Sends the same four members as RentAircraft, so the two methods must change
            // together.
            return CallAsync<WSRentAircraftResult>("RentAircraft", new { access, companyId, aircraftId, tpToAircraft });
        }
    }
}
