/*
 * Turns a set of named operations into typed C# methods on the partial WSBrariTecSoapClient, each
 * a one-line forwarder to the inherited Call or CallAsync. Each operation appears as a pair: a
 * blocking method that returns what Call yields, and an Async twin that hands back the Task from
 * CallAsync. Both members of a pair pass the same operation name string and an anonymous payload
 * built the same way. The payload's member names are inferred from the parameter names, so those
 * names are part of what Call receives. This part of the class declares no fields and keeps no
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace BrariTec.Api
{
    public partial class WSBrariTecSoapClient: RestShimBase
    {
        /// <summary>
        /// Payload members are access, companyId and mailId, named after the parameters, so
        /// renaming a parameter also renames the member that reaches Call. The generic argument
        /// WSBrariTecResult&lt;ChristmasAirliftGift&gt; is the type Call is asked to produce, and
        /// it must match the declared return type.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftGift> ChristmasAirliftOpenGift(AccessParams access, Guid companyId, Guid mailId)
        {
            return this.Call<WSBrariTecResult<ChristmasAirliftGift>>("ChristmasAirliftOpenGift", new { access, companyId, mailId });
        }

        /// <summary>
        /// Returns the Task from CallAsync directly instead of awaiting it, so there is no async
        /// state machine. Any exception CallAsync throws before producing its Task propagates
        /// straight out of this method rather than being stored in the returned Task.
        /// </summary>
        public Task<WSBrariTecResult<ChristmasAirliftGift>> ChristmasAirliftOpenGiftAsync(AccessParams access, Guid companyId, Guid mailId)
        {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftGift>>("ChristmasAirliftOpenGift", new { access, companyId, mailId });
        }

        /// <summary>
        /// Sends the same three identifiers as ChristmasAirliftOpenGift plus the card and message
        /// strings, and expects the same WSBrariTecResult&lt;ChristmasAirliftGift&gt;. Null strings
        /// are placed in the payload as they are, since nothing here checks them.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftGift> ChristmasAirliftSayThanks(AccessParams access, Guid companyId, Guid mailId, string card, string message)
        {
            return this.Call<WSBrariTecResult<ChristmasAirliftGift>>("ChristmasAirliftSayThanks", new { access, companyId, mailId, card, message });
        }

        /// <summary>
        /// Operation name and payload must stay identical to the blocking
        /// ChristmasAirliftSayThanks; editing one without the other would make the two paths send
        /// different requests.
        /// </summary>
        public Task<WSBrariTecResult<ChristmasAirliftGift>> ChristmasAirliftSayThanksAsync(AccessParams access, Guid companyId, Guid mailId, string card, string message)
        {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftGift>>("ChristmasAirliftSayThanks", new { access, companyId, mailId, card, message });
        }

        /// <summary>
        /// Sends a required aircraftTypeId, while ChristmasAirliftTakeHubDelivery and
        /// ChristmasAirliftTakeWorkshopRun take an optional freelanceAircraftTypeId. All three are
        /// typed to return WSBrariTecResult&lt;ChristmasAirliftTake&gt;.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftTake> ChristmasAirliftSecretSantaFreelanceAircraft(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return this.Call<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftSecretSantaFreelanceAircraft", new { access, companyId, aircraftTypeId });
        }

        public Task<WSBrariTecResult<ChristmasAirliftTake>> ChristmasAirliftSecretSantaFreelanceAircraftAsync(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftSecretSantaFreelanceAircraft", new { access, companyId, aircraftTypeId });
        }

        /// <summary>
        /// Forwards a ChristmasAirliftSecretSantaFilters object and a hubIcao string, and expects
        /// an int inside the result wrapper. The filters object goes into the payload as given, so
        /// a null filters value reaches Call unchanged.
        /// </summary>
        public WSBrariTecResult<int> ChristmasAirliftSecretSantaPool(AccessParams access, Guid companyId, ChristmasAirliftSecretSantaFilters filters, string hubIcao)
        {
            return this.Call<WSBrariTecResult<int>>("ChristmasAirliftSecretSantaPool", new { access, companyId, filters, hubIcao });
        }

        public Task<WSBrariTecResult<int>> ChristmasAirliftSecretSantaPoolAsync(AccessParams access, Guid companyId, ChristmasAirliftSecretSantaFilters filters, string hubIcao)
        {
            return this.CallAsync<WSBrariTecResult<int>>("ChristmasAirliftSecretSantaPool", new { access, companyId, filters, hubIcao });
        }

        /// <summary>
        /// Needs only access and companyId, and is typed to return a Guid inside the result wrapper
        /// rather than a ChristmasAirliftTake.
        /// </summary>
        public WSBrariTecResult<Guid> ChristmasAirliftSecretSantaReturn(AccessParams access, Guid companyId)
        {
            return this.Call<WSBrariTecResult<Guid>>("ChristmasAirliftSecretSantaReturn", new { access, companyId });
        }

        public Task<WSBrariTecResult<Guid>> ChristmasAirliftSecretSantaReturnAsync(AccessParams access, Guid companyId)
        {
            return this.CallAsync<WSBrariTecResult<Guid>>("ChristmasAirliftSecretSantaReturn", new { access, companyId });
        }

        /// <summary>
        /// freelanceAircraftTypeId is a nullable Guid. When it is null, the anonymous object still
        /// has that member, holding null; how Call encodes the null is decided there. withReturn is
        /// sent as a plain bool.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftTake> ChristmasAirliftTakeHubDelivery(AccessParams access, Guid companyId, Guid airportId, Guid? freelanceAircraftTypeId, bool withReturn)
        {
            return this.Call<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftTakeHubDelivery", new { access, companyId, airportId, freelanceAircraftTypeId, withReturn });
        }

        public Task<WSBrariTecResult<ChristmasAirliftTake>> ChristmasAirliftTakeHubDeliveryAsync(AccessParams access, Guid companyId, Guid airportId, Guid? freelanceAircraftTypeId, bool withReturn)
        {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftTakeHubDelivery", new { access, companyId, airportId, freelanceAircraftTypeId, withReturn });
        }

        /// <summary>
        /// Differs from ChristmasAirliftTakeHubDelivery only in taking a hubIcao string in place of
        /// an airportId Guid. The other payload members and the return type are the same.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftTake> ChristmasAirliftTakeWorkshopRun(AccessParams access, Guid companyId, string hubIcao, Guid? freelanceAircraftTypeId, bool withReturn)
        {
            return this.Call<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftTakeWorkshopRun", new { access, companyId, hubIcao, freelanceAircraftTypeId, withReturn });
        }

        public Task<WSBrariTecResult<ChristmasAirliftTake>> ChristmasAirliftTakeWorkshopRunAsync(AccessParams access, Guid companyId, string hubIcao, Guid? freelanceAircraftTypeId, bool withReturn)
        {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftTake>>("ChristmasAirliftTakeWorkshopRun", new { access, companyId, hubIcao, freelanceAircraftTypeId, withReturn });
        }

        /// <summary>
        /// peopleIds is put into the payload as the caller's List&lt;Guid&gt;. An empty or null
        /// list is forwarded without any check here.
        /// </summary>
        public WSBrariTecResult<bool> ChristmasAirliftTeleport(AccessParams access, Guid companyId, Guid aircraftId, Guid destinationAirportId, List<Guid> peopleIds)
        {
            return this.Call<WSBrariTecResult<bool>>("ChristmasAirliftTeleport", new { access, companyId, aircraftId, destinationAirportId, peopleIds });
        }

        public Task<WSBrariTecResult<bool>> ChristmasAirliftTeleportAsync(AccessParams access, Guid companyId, Guid aircraftId, Guid destinationAirportId, List<Guid> peopleIds)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("ChristmasAirliftTeleport", new { access, companyId, aircraftId, destinationAirportId, peopleIds });
        }

        /// <summary>
        /// count is passed as an int with no range check, so zero or negative values reach Call as
        /// given.
        /// </summary>
        public WSBrariTecResult<bool> ClaimMerchandise(AccessParams access, Guid companyId, Guid merchandiseId, int count)
        {
            return this.Call<WSBrariTecResult<bool>>("ClaimMerchandise", new { access, companyId, merchandiseId, count });
        }

        public Task<WSBrariTecResult<bool>> ClaimMerchandiseAsync(AccessParams access, Guid companyId, Guid merchandiseId, int count)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("ClaimMerchandise", new { access, companyId, merchandiseId, count });
        }

        /// <summary>
        /// Unlike most calls in this file, these two pause-related calls return the non-generic
        /// WSBrariTecResult. No typed payload comes back.
        /// </summary>
        public WSBrariTecResult CompanyGetPausedCost(AccessParams access, Guid companyId)
        {
            return this.Call<WSBrariTecResult>("CompanyGetPausedCost", new { access, companyId });
        }

        public Task<WSBrariTecResult> CompanyGetPausedCostAsync(AccessParams access, Guid companyId)
        {
            return this.CallAsync<WSBrariTecResult>("CompanyGetPausedCost", new { access, companyId });
        }

        /// <summary>
        /// Sends exactly the same payload as CompanyGetPausedCost, access and companyId. Only the
        /// operation name string tells the two apart, so that string must be exact.
        /// </summary>
        public WSBrariTecResult CompanySetPaused(AccessParams access, Guid companyId)
        {
            return this.Call<WSBrariTecResult>("CompanySetPaused", new { access, companyId });
        }

        public Task<WSBrariTecResult> CompanySetPausedAsync(AccessParams access, Guid companyId)
        {
            return this.CallAsync<WSBrariTecResult>("CompanySetPaused", new { access, companyId });
        }

        /// <summary>
        /// Sends a whole Company object and no separate companyId, unlike most calls here. The
        /// result is a bool inside the wrapper.
        /// </summary>
        public WSBrariTecResult<bool> CompanyUpdateSettings(AccessParams access, Company company)
        {
            return this.Call<WSBrariTecResult<bool>>("CompanyUpdateSettings", new { access, company });
        }

        public Task<WSBrariTecResult<bool>> CompanyUpdateSettingsAsync(AccessParams access, Company company)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("CompanyUpdateSettings", new { access, company });
        }

        /// <summary>
        /// Takes no AccessParams and asks Call for a bare string, with no result wrapper. The
        /// payload holds only the aircraftAddon member.
        /// </summary>
        public string ComputeAircraftAddonHash(AircraftAddon aircraftAddon)
        {
            return this.Call<string>("ComputeAircraftAddonHash", new { aircraftAddon });
        }

        public Task<string> ComputeAircraftAddonHashAsync(AircraftAddon aircraftAddon)
        {
            return this.CallAsync<string>("ComputeAircraftAddonHash", new { aircraftAddon });
        }

        /// <summary>
        /// This returns WSCompanyData directly rather than wrapped in WSBrariTecResult. No result
        /// envelope is available to check.
        /// </summary>
        public WSCompanyData ComputeCompanyData(Guid companyId)
        {
            // Payload carries companyId alone, with no AccessParams, as ComputeImmediatePay and
            // ComputeSeverancePay also omit them.
            return this.Call<WSCompanyData>("ComputeCompanyData", new { companyId });
        }

        public Task<WSCompanyData> ComputeCompanyDataAsync(Guid companyId)
        {
            return this.CallAsync<WSCompanyData>("ComputeCompanyData", new { companyId });
        }

        /// <summary>
        /// Sends a FreelanceRouteSchedule and expects a FreelanceRouteSchedule back inside the
        /// result wrapper, the same type it sends.
        /// </summary>
        public WSBrariTecResult<FreelanceRouteSchedule> ComputeFreelanceRouteSchedulePayAndXP(AccessParams access, Guid companyId, FreelanceRouteSchedule schedule)
        {
            return this.Call<WSBrariTecResult<FreelanceRouteSchedule>>("ComputeFreelanceRouteSchedulePayAndXP", new { access, companyId, schedule });
        }

        public Task<WSBrariTecResult<FreelanceRouteSchedule>> ComputeFreelanceRouteSchedulePayAndXPAsync(AccessParams access, Guid companyId, FreelanceRouteSchedule schedule)
        {
            return this.CallAsync<WSBrariTecResult<FreelanceRouteSchedule>>("ComputeFreelanceRouteSchedulePayAndXP", new { access, companyId, schedule });
        }

        /// <summary>
        /// Asks Call for a raw decimal, with no result wrapper and no AccessParams. The payload
        /// member is spelled peopleID with a capital ID, and that spelling is what Call sees.
        /// </summary>
        public decimal ComputeImmediatePay(Guid peopleID)
        {
            return this.Call<decimal>("ComputeImmediatePay", new { peopleID });
        }

        public Task<decimal> ComputeImmediatePayAsync(Guid peopleID)
        {
            return this.CallAsync<decimal>("ComputeImmediatePay", new { peopleID });
        }

        /// <summary>
        /// assignedWorkId is optional, and a null value goes into the payload as a null member.
        /// DeclineMission sends the same missionID and assignedWorkId pair.
        /// </summary>
        public decimal ComputePenalyForMissionDecline(Guid missionID, Guid? assignedWorkId)
        {
            return this.Call<decimal>("ComputePenalyForMissionDecline", new { missionID, assignedWorkId });
        }

        public Task<decimal> ComputePenalyForMissionDeclineAsync(Guid missionID, Guid? assignedWorkId)
        {
            return this.CallAsync<decimal>("ComputePenalyForMissionDecline", new { missionID, assignedWorkId });
        }

        public decimal ComputeSeverancePay(Guid peopleID)
        {
            return this.Call<decimal>("ComputeSeverancePay", new { peopleID });
        }

        public Task<decimal> ComputeSeverancePayAsync(Guid peopleID)
        {
            return this.CallAsync<decimal>("ComputeSeverancePay", new { peopleID });
        }

        /// <summary>
        /// Sends one machineId and expects a bool. CreateMachine, by contrast, takes factoryId and
        /// machineTypeId and expects a Machine.
        /// </summary>
        public WSBrariTecResult<bool> ConstructMachine(AccessParams access, Guid companyId, Guid machineId)
        {
            return this.Call<WSBrariTecResult<bool>>("ConstructMachine", new { access, companyId, machineId });
        }

        public Task<WSBrariTecResult<bool>> ConstructMachineAsync(AccessParams access, Guid companyId, Guid machineId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("ConstructMachine", new { access, companyId, machineId });
        }

        /// <summary>
        /// Uses the non-generic Call, so the caller gets no status value back. The payload names
        /// are fromCompany, without an Id suffix, and toCompanyId; ContactDecline uses the same two
        /// names.
        /// </summary>
        public void ContactAccept(AccessParams access, Guid fromCompany, Guid toCompanyId)
        {
            this.Call("ContactAccept", new { access, fromCompany, toCompanyId });
        }

        /// <summary>
        /// Returns the plain Task from CallAsync, so awaiting it yields no value, as with every
        /// void operation's Async twin here.
        /// </summary>
        public Task ContactAcceptAsync(AccessParams access, Guid fromCompany, Guid toCompanyId)
        {
            return this.CallAsync("ContactAccept", new { access, fromCompany, toCompanyId });
        }

        public void ContactDecline(AccessParams access, Guid fromCompany, Guid toCompanyId)
        {
            this.Call("ContactDecline", new { access, fromCompany, toCompanyId });
        }

        public Task ContactDeclineAsync(AccessParams access, Guid fromCompany, Guid toCompanyId)
        {
            return this.CallAsync("ContactDecline", new { access, fromCompany, toCompanyId });
        }

        /// <summary>
        /// Names its two companies myCompanyId and otherCompanyId. Its payload member names
        /// therefore differ from ContactAccept and ContactDecline, even though all three carry two
        /// company Guids.
        /// </summary>
        public void ContactDelete(AccessParams access, Guid myCompanyId, Guid otherCompanyId)
        {
            this.Call("ContactDelete", new { access, myCompanyId, otherCompanyId });
        }

        public Task ContactDeleteAsync(AccessParams access, Guid myCompanyId, Guid otherCompanyId)
        {
            return this.CallAsync("ContactDelete", new { access, myCompanyId, otherCompanyId });
        }

        /// <summary>
        /// ContactInvite identifies the invited company by a string, not a Guid. Unlike the other
        /// contact calls, it returns a WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult ContactInvite(AccessParams access, Guid fromCompany, string invitedCompany, string message)
        {
            return this.Call<WSBrariTecResult>("ContactInvite", new { access, fromCompany, invitedCompany, message });
        }

        public Task<WSBrariTecResult> ContactInviteAsync(AccessParams access, Guid fromCompany, string invitedCompany, string message)
        {
            return this.CallAsync<WSBrariTecResult>("ContactInvite", new { access, fromCompany, invitedCompany, message });
        }

        /// <summary>
        /// Returns the non-generic WSBrariTecResult, so no typed value comes back. CreateCompany2,
        /// by contrast, is typed to return a Guid.
        /// </summary>
        public WSBrariTecResult CreateAssignedWorkForOutsource(AccessParams access, Guid companyId, WSCreateAssignedWorkParameters work)
        {
            return this.Call<WSBrariTecResult>("CreateAssignedWorkForOutsource", new { access, companyId, work });
        }

        public Task<WSBrariTecResult> CreateAssignedWorkForOutsourceAsync(AccessParams access, Guid companyId, WSCreateAssignedWorkParameters work)
        {
            return this.CallAsync<WSBrariTecResult>("CreateAssignedWorkForOutsource", new { access, companyId, work });
        }

        /// <summary>
        /// The parameters object sits under the payload member p, taken from the parameter name;
        /// renaming p changes that member name.
        /// </summary>
        public WSBrariTecResult<Guid> CreateCompany2(AccessParams access, WSCreateCompany2Params p)
        {
            return this.Call<WSBrariTecResult<Guid>>("CreateCompany2", new { access, p });
        }

        public Task<WSBrariTecResult<Guid>> CreateCompany2Async(AccessParams access, WSCreateCompany2Params p)
        {
            return this.CallAsync<WSBrariTecResult<Guid>>("CreateCompany2", new { access, p });
        }

        /// <summary>
        /// Expects a WSFactoryUpdate, while DeleteConnector expects only a bool. DeleteContainer
        /// and DeleteMachine also expect WSFactoryUpdate, whereas DeleteFactory expects a bool.
        /// </summary>
        public WSBrariTecResult<WSFactoryUpdate> CreateConnector(AccessParams access, Guid companyId, Connector connector)
        {
            return this.Call<WSBrariTecResult<WSFactoryUpdate>>("CreateConnector", new { access, companyId, connector });
        }

        public Task<WSBrariTecResult<WSFactoryUpdate>> CreateConnectorAsync(AccessParams access, Guid companyId, Connector connector)
        {
            return this.CallAsync<WSBrariTecResult<WSFactoryUpdate>>("CreateConnector", new { access, companyId, connector });
        }

        /// <summary>
        /// containerLevel is an int passed with no range check. factoryId travels alongside
        /// companyId in the payload.
        /// </summary>
        public WSBrariTecResult<Container> CreateContainer(AccessParams access, Guid companyId, Guid factoryId, int containerLevel)
        {
            return this.Call<WSBrariTecResult<Container>>("CreateContainer", new { access, companyId, factoryId, containerLevel });
        }

        public Task<WSBrariTecResult<Container>> CreateContainerAsync(AccessParams access, Guid companyId, Guid factoryId, int containerLevel)
        {
            return this.CallAsync<WSBrariTecResult<Container>>("CreateContainer", new { access, companyId, factoryId, containerLevel });
        }

        public WSBrariTecResult<Demand> CreateDemand(AccessParams access, Guid companyId, Demand demand)
        {
            return this.Call<WSBrariTecResult<Demand>>("CreateDemand", new { access, companyId, demand });
        }

        public Task<WSBrariTecResult<Demand>> CreateDemandAsync(AccessParams access, Guid companyId, Demand demand)
        {
            return this.CallAsync<WSBrariTecResult<Demand>>("CreateDemand", new { access, companyId, demand });
        }

        public WSBrariTecResult<Factory> CreateFactory(AccessParams access, Guid companyId, Factory factory)
        {
            return this.Call<WSBrariTecResult<Factory>>("CreateFactory", new { access, companyId, factory });
        }

        public Task<WSBrariTecResult<Factory>> CreateFactoryAsync(AccessParams access, Guid companyId, Factory factory)
        {
            return this.CallAsync<WSBrariTecResult<Factory>>("CreateFactory", new { access, companyId, factory });
        }

        /// <summary>
        /// flightPlanZippedFile is a byte array member placed next to the parameters object. The
        /// bytes go into the payload as given, with no compression, size check or null check here.
        /// </summary>
        public WSBrariTecResult<CreateFlightResult> CreateFlight(AccessParams access, Guid companyId, WSCreateFlightParameters parameters, byte[] flightPlanZippedFile)
        {
            return this.Call<WSBrariTecResult<CreateFlightResult>>("CreateFlight", new { access, companyId, parameters, flightPlanZippedFile });
        }

        public Task<WSBrariTecResult<CreateFlightResult>> CreateFlightAsync(AccessParams access, Guid companyId, WSCreateFlightParameters parameters, byte[] flightPlanZippedFile)
        {
            return this.CallAsync<WSBrariTecResult<CreateFlightResult>>("CreateFlight", new { access, companyId, parameters, flightPlanZippedFile });
        }

        public WSBrariTecResult<Machine> CreateMachine(AccessParams access, Guid companyId, Guid factoryId, Guid machineTypeId)
        {
            return this.Call<WSBrariTecResult<Machine>>("CreateMachine", new { access, companyId, factoryId, machineTypeId });
        }

        public Task<WSBrariTecResult<Machine>> CreateMachineAsync(AccessParams access, Guid companyId, Guid factoryId, Guid machineTypeId)
        {
            return this.CallAsync<WSBrariTecResult<Machine>>("CreateMachine", new { access, companyId, factoryId, machineTypeId });
        }

        /// <summary>
        /// Sends the whole List&lt;RegularRoute&gt; as one payload member in a single call, and
        /// expects a bool inside the wrapper.
        /// </summary>
        public WSBrariTecResult<bool> CreateRegularRouteSet(AccessParams access, Guid companyId, List<RegularRoute> routes)
        {
            return this.Call<WSBrariTecResult<bool>>("CreateRegularRouteSet", new { access, companyId, routes });
        }

        public Task<WSBrariTecResult<bool>> CreateRegularRouteSetAsync(AccessParams access, Guid companyId, List<RegularRoute> routes)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("CreateRegularRouteSet", new { access, companyId, routes });
        }

        public WSBrariTecResult<VARole> CreateVARole(AccessParams access, Guid companyId, VARole role)
        {
            return this.Call<WSBrariTecResult<VARole>>("CreateVARole", new { access, companyId, role });
        }

        public Task<WSBrariTecResult<VARole>> CreateVARoleAsync(AccessParams access, Guid companyId, VARole role)
        {
            return this.CallAsync<WSBrariTecResult<VARole>>("CreateVARole", new { access, companyId, role });
        }

        /// <summary>
        /// The payload member is named wo, after the parameter, and the result is typed as a
        /// WorkOrder inside the wrapper.
        /// </summary>
        public WSBrariTecResult<WorkOrder> CreateWorkOrder(AccessParams access, Guid companyId, WorkOrder wo)
        {
            return this.Call<WSBrariTecResult<WorkOrder>>("CreateWorkOrder", new { access, companyId, wo });
        }

        public Task<WSBrariTecResult<WorkOrder>> CreateWorkOrderAsync(AccessParams access, Guid companyId, WorkOrder wo)
        {
            return this.CallAsync<WSBrariTecResult<WorkOrder>>("CreateWorkOrder", new { access, companyId, wo });
        }

        /// <summary>
        /// This method, DeclineMission and DeleteCompany name their access argument accessParams.
        /// Their payload member is therefore accessParams, while most other methods here send
        /// access.
        /// </summary>
        public WSBrariTecResult DeclineFreelanceMail(AccessParams accessParams, Mail mail)
        {
            return this.Call<WSBrariTecResult>("DeclineFreelanceMail", new { accessParams, mail });
        }

        public Task<WSBrariTecResult> DeclineFreelanceMailAsync(AccessParams accessParams, Mail mail)
        {
            return this.CallAsync<WSBrariTecResult>("DeclineFreelanceMail", new { accessParams, mail });
        }

        /// <summary>
        /// Uses the non-generic Call, so nothing is returned. It sends peopleID, companyID and
        /// missionID with capital ID spellings, plus the optional assignedWorkId.
        /// </summary>
        public void DeclineMission(AccessParams accessParams, Guid peopleID, Guid companyID, Guid missionID, Guid? assignedWorkId)
        {
            this.Call("DeclineMission", new { accessParams, peopleID, companyID, missionID, assignedWorkId });
        }

        public Task DeclineMissionAsync(AccessParams accessParams, Guid peopleID, Guid companyID, Guid missionID, Guid? assignedWorkId)
        {
            return this.CallAsync("DeclineMission", new { accessParams, peopleID, companyID, missionID, assignedWorkId });
        }

        /// <summary>
        /// Among the Delete methods, most expect WSBrariTecResult&lt;bool&gt;. DeleteContainer and
        /// DeleteMachine instead expect WSFactoryUpdate, and DeleteCompany expects the non-generic
        /// WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<bool> DeleteAircraftMaintenanceSchedule(AccessParams access, Guid companyId, Guid scheduleId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteAircraftMaintenanceSchedule", new { access, companyId, scheduleId });
        }

        public Task<WSBrariTecResult<bool>> DeleteAircraftMaintenanceScheduleAsync(AccessParams access, Guid companyId, Guid scheduleId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteAircraftMaintenanceSchedule", new { access, companyId, scheduleId });
        }

        public WSBrariTecResult<bool> DeleteBaseCamp(AccessParams access, Guid companyId, Guid basecampId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteBaseCamp", new { access, companyId, basecampId });
        }

        public Task<WSBrariTecResult<bool>> DeleteBaseCampAsync(AccessParams access, Guid companyId, Guid basecampId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteBaseCamp", new { access, companyId, basecampId });
        }

        /// <summary>
        /// Sends companyID with a capital ID together with accessParams, so both member names
        /// differ from the access and companyId used by the other Delete methods.
        /// </summary>
        public WSBrariTecResult DeleteCompany(AccessParams accessParams, Guid companyID)
        {
            return this.Call<WSBrariTecResult>("DeleteCompany", new { accessParams, companyID });
        }

        public Task<WSBrariTecResult> DeleteCompanyAsync(AccessParams accessParams, Guid companyID)
        {
            return this.CallAsync<WSBrariTecResult>("DeleteCompany", new { accessParams, companyID });
        }

        /// <summary>
        /// The payload names no work order, only access and companyId, so the company identifier is
        /// the only selector it sends.
        /// </summary>
        public WSBrariTecResult<bool> DeleteCompletedWorkOrders(AccessParams access, Guid companyId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteCompletedWorkOrders", new { access, companyId });
        }

        public Task<WSBrariTecResult<bool>> DeleteCompletedWorkOrdersAsync(AccessParams access, Guid companyId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteCompletedWorkOrders", new { access, companyId });
        }

        public WSBrariTecResult<bool> DeleteConnector(AccessParams access, Guid companyId, Guid connectorId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteConnector", new { access, companyId, connectorId });
        }

        public Task<WSBrariTecResult<bool>> DeleteConnectorAsync(AccessParams access, Guid companyId, Guid connectorId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteConnector", new { access, companyId, connectorId });
        }

        public WSBrariTecResult<WSFactoryUpdate> DeleteContainer(AccessParams access, Guid companyId, Guid containerId)
        {
            return this.Call<WSBrariTecResult<WSFactoryUpdate>>("DeleteContainer", new { access, companyId, containerId });
        }

        public Task<WSBrariTecResult<WSFactoryUpdate>> DeleteContainerAsync(AccessParams access, Guid companyId, Guid containerId)
        {
            return this.CallAsync<WSBrariTecResult<WSFactoryUpdate>>("DeleteContainer", new { access, companyId, containerId });
        }

        public WSBrariTecResult<bool> DeleteFBO(AccessParams access, Guid companyId, Guid fboId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteFBO", new { access, companyId, fboId });
        }

        public Task<WSBrariTecResult<bool>> DeleteFBOAsync(AccessParams access, Guid companyId, Guid fboId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteFBO", new { access, companyId, fboId });
        }

        public WSBrariTecResult<bool> DeleteFactory(AccessParams access, Guid companyId, Guid factoryId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteFactory", new { access, companyId, factoryId });
        }

        public Task<WSBrariTecResult<bool>> DeleteFactoryAsync(AccessParams access, Guid companyId, Guid factoryId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteFactory", new { access, companyId, factoryId });
        }

        /// <summary>
        /// The identifier parameter is named cargoId, so the payload member is cargoId rather than
        /// a name containing container.
        /// </summary>
        public WSBrariTecResult<bool> DeleteFuelContainer(AccessParams access, Guid companyId, Guid cargoId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteFuelContainer", new { access, companyId, cargoId });
        }

        public Task<WSBrariTecResult<bool>> DeleteFuelContainerAsync(AccessParams access, Guid companyId, Guid cargoId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteFuelContainer", new { access, companyId, cargoId });
        }

        /// <summary>
        /// Expects a WSFactoryUpdate like DeleteContainer, unlike DeleteFactory and
        /// DeleteConnector, which expect bool.
        /// </summary>
        public WSBrariTecResult<WSFactoryUpdate> DeleteMachine(AccessParams access, Guid companyId, Guid machineId)
        {
            return this.Call<WSBrariTecResult<WSFactoryUpdate>>("DeleteMachine", new { access, companyId, machineId });
        }

        public Task<WSBrariTecResult<WSFactoryUpdate>> DeleteMachineAsync(AccessParams access, Guid companyId, Guid machineId)
        {
            return this.CallAsync<WSBrariTecResult<WSFactoryUpdate>>("DeleteMachine", new { access, companyId, machineId });
        }

        /// <summary>
        /// Identifies the item by merchandiseId, the same member name ClaimMerchandise uses, but
        /// sends no count.
        /// </summary>
        public WSBrariTecResult<bool> DeleteMerchandise(AccessParams access, Guid companyId, Guid merchandiseId)
        {
            return this.Call<WSBrariTecResult<bool>>("DeleteMerchandise", new { access, companyId, merchandiseId });
        }

        /// <summary>
        /// Operation name and payload must match the blocking DeleteMerchandise exactly, as every
        /// Async twin in this class does.
        /// </summary>
        public Task<WSBrariTecResult<bool>> DeleteMerchandiseAsync(AccessParams access, Guid companyId, Guid merchandiseId)
        {
            return this.CallAsync<WSBrariTecResult<bool>>("DeleteMerchandise", new { access, companyId, merchandiseId });
        }
    }
}
