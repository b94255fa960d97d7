/*
 * Wraps a block of remote operations, from renting aircraft through splitting cargo to starting a
 * merchandise transport, as thin members of the partial client class. Every method packs its
 * arguments into an anonymous object and passes it to Call or CallAsync, which come from
 * RestShimBase. The operation name travels with it as a string. Each operation here has a blocking
 * and a Task-returning form with the same name string and payload shape, except
 * StartMerchandiseTransport, which has only the blocking form. Results come back as
 * WSBrariTecResult, WSBrariTecResult<T>, a bare list, or nothing when the non-generic Call is
 * used. None of these members keeps state between calls.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;

namespace BrariTec.Api
{
	public partial class WSBrariTecSoapClient : RestShimBase
	{
		/// <summary>
		/// Sends the company, the aircraft, the teleport flag and three separate seat counts for
		/// economy, business and first. The result is typed as an Aircraft wrapper. StartLease
		/// sends the same shape with durationInWeeks added after aircraftId.
		/// </summary>
		public WSBrariTecResult<Aircraft> RentAircraftWithSeatsConfiguration(AccessParams access, Guid companyId, Guid aircraftId, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats)
		{
			return Call<WSBrariTecResult<Aircraft>>("RentAircraftWithSeatsConfiguration", new { access, companyId, aircraftId, tpToAircraft, ecoSeats, busSeats, firstSeats });
		}

		/// <summary>
		/// Returns CallAsync's task directly instead of awaiting it, so no async state machine is
		/// built here. An exception thrown by CallAsync before it hands back a task surfaces at
		/// this call site.
		/// </summary>
		public Task<WSBrariTecResult<Aircraft>> RentAircraftWithSeatsConfigurationAsync(AccessParams access, Guid companyId, Guid aircraftId, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats)
		{
			return CallAsync<WSBrariTecResult<Aircraft>>("RentAircraftWithSeatsConfiguration", new { access, companyId, aircraftId, tpToAircraft, ecoSeats, busSeats, firstSeats });
		}

		/// <summary>
		/// The parameter is named accessParams, not access as in many neighbouring methods, so the
		/// member handed to Call is also called accessParams. The names differ across methods, and
		/// each must stay as it is.
		/// </summary>
		public WSBrariTecResult RepayLoan(AccessParams accessParams, Guid loanId)
		{
			return Call<WSBrariTecResult>("RepayLoan", new { accessParams, loanId });
		}

		public Task<WSBrariTecResult> RepayLoanAsync(AccessParams accessParams, Guid loanId)
		{
			return CallAsync<WSBrariTecResult>("RepayLoan", new { accessParams, loanId });
		}

		/// <summary>
		/// Takes the machine, the workgroup definition and a payForTruckReturnJob flag. It returns
		/// the same WSReplaceWorkGroupResult type as StartAutomaticRelieve, which sends the same
		/// ids without the flag.
		/// </summary>
		public WSBrariTecResult<WSReplaceWorkGroupResult> ReplaceWorkGroup(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId, bool payForTruckReturnJob)
		{
			return Call<WSBrariTecResult<WSReplaceWorkGroupResult>>("ReplaceWorkGroup", new { access, companyId, machineId, workgroupDefinitionId, payForTruckReturnJob });
		}

		public Task<WSBrariTecResult<WSReplaceWorkGroupResult>> ReplaceWorkGroupAsync(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId, bool payForTruckReturnJob)
		{
			return CallAsync<WSBrariTecResult<WSReplaceWorkGroupResult>>("ReplaceWorkGroup", new { access, companyId, machineId, workgroupDefinitionId, payForTruckReturnJob });
		}

		/// <summary>
		/// Takes no AccessParams and wraps the error under a member named e. The non-generic Call
		/// is used, so nothing from the reply reaches the caller.
		/// </summary>
		public void ReportError(ReportedClientError e)
		{
			Call("ReportError", new { e });
		}

		public Task ReportErrorAsync(ReportedClientError e)
		{
			return CallAsync("ReportError", new { e });
		}

		/// <summary>
		/// The level is passed through as given; nothing on this side checks its range.
		/// </summary>
		public void ResetCompanyLevels(AccessParams access, Guid companyId, int level)
		{
			Call("ResetCompanyLevels", new { access, companyId, level });
		}

		public Task ResetCompanyLevelsAsync(AccessParams access, Guid companyId, int level)
		{
			return CallAsync("ResetCompanyLevels", new { access, companyId, level });
		}

		/// <summary>
		/// ResetUserRanks and RespecSkillTree send the identical access and companyId payload and
		/// return the same bool wrapper. Only the operation string tells them apart, so a copied
		/// method must have its string changed.
		/// </summary>
		public WSBrariTecResult<bool> ResetUserRanks(AccessParams access, Guid companyId)
		{
			return Call<WSBrariTecResult<bool>>("ResetUserRanks", new { access, companyId });
		}

		public Task<WSBrariTecResult<bool>> ResetUserRanksAsync(AccessParams access, Guid companyId)
		{
			return CallAsync<WSBrariTecResult<bool>>("ResetUserRanks", new { access, companyId });
		}

		public WSBrariTecResult<bool> RespecSkillTree(AccessParams access, Guid companyId)
		{
			return Call<WSBrariTecResult<bool>>("RespecSkillTree", new { access, companyId });
		}

		public Task<WSBrariTecResult<bool>> RespecSkillTreeAsync(AccessParams access, Guid companyId)
		{
			return CallAsync<WSBrariTecResult<bool>>("RespecSkillTree", new { access, companyId });
		}

		/// <summary>
		/// Identified by flightId alongside the company.
		/// </summary>
		public WSBrariTecResult<bool> RestFlightCrew(AccessParams access, Guid companyId, Guid flightId)
		{
			return Call<WSBrariTecResult<bool>>("RestFlightCrew", new { access, companyId, flightId });
		}

		public Task<WSBrariTecResult<bool>> RestFlightCrewAsync(AccessParams access, Guid companyId, Guid flightId)
		{
			return CallAsync<WSBrariTecResult<bool>>("RestFlightCrew", new { access, companyId, flightId });
		}

		/// <summary>
		/// Returns a double inside the wrapper. The parameter peopleID keeps its capital ID, and
		/// the payload member uses that exact spelling.
		/// </summary>
		public WSBrariTecResult<double> RestNow(AccessParams access, Guid companyId, Guid peopleID)
		{
			return Call<WSBrariTecResult<double>>("RestNow", new { access, companyId, peopleID });
		}

		public Task<WSBrariTecResult<double>> RestNowAsync(AccessParams access, Guid companyId, Guid peopleID)
		{
			return CallAsync<WSBrariTecResult<double>>("RestNow", new { access, companyId, peopleID });
		}

		/// <summary>
		/// The identifier string is forwarded unchanged, with no trimming or length check on the
		/// client side.
		/// </summary>
		public WSBrariTecResult SaveAircraftIdentifier(AccessParams access, Guid companyId, Guid aircraftId, string identifier)
		{
			return Call<WSBrariTecResult>("SaveAircraftIdentifier", new { access, companyId, aircraftId, identifier });
		}

		public Task<WSBrariTecResult> SaveAircraftIdentifierAsync(AccessParams access, Guid companyId, Guid aircraftId, string identifier)
		{
			return CallAsync<WSBrariTecResult>("SaveAircraftIdentifier", new { access, companyId, aircraftId, identifier });
		}

		/// <summary>
		/// The schedule object goes in whole under the member schedule. The result is typed as the
		/// same schedule type.
		/// </summary>
		public WSBrariTecResult<AircraftMaintenanceSchedule> SaveAircraftMaintenanceSchedule(AccessParams access, Guid companyId, AircraftMaintenanceSchedule schedule)
		{
			return Call<WSBrariTecResult<AircraftMaintenanceSchedule>>("SaveAircraftMaintenanceSchedule", new { access, companyId, schedule });
		}

		public Task<WSBrariTecResult<AircraftMaintenanceSchedule>> SaveAircraftMaintenanceScheduleAsync(AccessParams access, Guid companyId, AircraftMaintenanceSchedule schedule)
		{
			return CallAsync<WSBrariTecResult<AircraftMaintenanceSchedule>>("SaveAircraftMaintenanceSchedule", new { access, companyId, schedule });
		}

		/// <summary>
		/// The byte array is forwarded exactly as given. Nothing in this method compresses,
		/// decompresses or inspects it, whatever its name suggests.
		/// </summary>
		public WSBrariTecResult<bool> SaveFlightPlanFile(AccessParams access, Guid companyId, Guid flightId, byte[] flightPlanZippedFile)
		{
			return Call<WSBrariTecResult<bool>>("SaveFlightPlanFile", new { access, companyId, flightId, flightPlanZippedFile });
		}

		public Task<WSBrariTecResult<bool>> SaveFlightPlanFileAsync(AccessParams access, Guid companyId, Guid flightId, byte[] flightPlanZippedFile)
		{
			return CallAsync<WSBrariTecResult<bool>>("SaveFlightPlanFile", new { access, companyId, flightId, flightPlanZippedFile });
		}

		/// <summary>
		/// Sends the tour object, three separate image byte arrays and a publish flag, in that
		/// member order. The result wraps a Guid.
		/// </summary>
		public WSBrariTecResult<Guid> SaveTour(AccessParams access, Tour tour, byte[] thumbnailBytes, byte[] iconBytes, byte[] badgeBytes, bool publish)
		{
			return Call<WSBrariTecResult<Guid>>("SaveTour", new { access, tour, thumbnailBytes, iconBytes, badgeBytes, publish });
		}

		public Task<WSBrariTecResult<Guid>> SaveTourAsync(AccessParams access, Tour tour, byte[] thumbnailBytes, byte[] iconBytes, byte[] badgeBytes, bool publish)
		{
			return CallAsync<WSBrariTecResult<Guid>>("SaveTour", new { access, tour, thumbnailBytes, iconBytes, badgeBytes, publish });
		}

		/// <summary>
		/// No AccessParams is passed here, and the list comes back directly rather than wrapped in
		/// a WSBrariTecResult.
		/// </summary>
		public List<Airport> SearchAirports(string searchString, int minsize, int maxsize)
		{
			// minsize and maxsize are passed through unchecked, so a minimum larger than the
			// maximum reaches Call unchanged.
			return Call<List<Airport>>("SearchAirports", new { searchString, minsize, maxsize });
		}

		public Task<List<Airport>> SearchAirportsAsync(string searchString, int minsize, int maxsize)
		{
			return CallAsync<List<Airport>>("SearchAirports", new { searchString, minsize, maxsize });
		}

		/// <summary>
		/// aircraftId comes before companyId here, the reverse of most methods in this class. Both
		/// are Guid, so swapped positional arguments still compile; named arguments avoid that.
		/// </summary>
		public WSBrariTecResult SellAircraftToSystem(AccessParams accessParams, Guid aircraftId, Guid companyId)
		{
			return Call<WSBrariTecResult>("SellAircraftToSystem", new { accessParams, aircraftId, companyId });
		}

		public Task<WSBrariTecResult> SellAircraftToSystemAsync(AccessParams accessParams, Guid aircraftId, Guid companyId)
		{
			return CallAsync<WSBrariTecResult>("SellAircraftToSystem", new { accessParams, aircraftId, companyId });
		}

		/// <summary>
		/// The recipient is addressed by the toCompanyCode string within worldId, not by a company
		/// Guid.
		/// </summary>
		public WSBrariTecResult SendMail(AccessParams accessParams, Guid worldId, Mail mail, string toCompanyCode)
		{
			return Call<WSBrariTecResult>("SendMail", new { accessParams, worldId, mail, toCompanyCode });
		}

		public Task<WSBrariTecResult> SendMailAsync(AccessParams accessParams, Guid worldId, Mail mail, string toCompanyCode)
		{
			return CallAsync<WSBrariTecResult>("SendMail", new { accessParams, worldId, mail, toCompanyCode });
		}

		/// <summary>
		/// Uses the non-generic Call, so the caller gets no result.
		/// </summary>
		public void SendMailInvitation(AccessParams access, Guid companyId, string email, string message)
		{
			Call("SendMailInvitation", new { access, companyId, email, message });
		}

		public Task SendMailInvitationAsync(AccessParams access, Guid companyId, string email, string message)
		{
			return CallAsync("SendMailInvitation", new { access, companyId, email, message });
		}

		/// <summary>
		/// fromCompanyId and toCompanyId are both Guid, so swapping them compiles silently. The
		/// decimal amount is forwarded with no sign or range check here.
		/// </summary>
		public WSBrariTecResult SendMoneyToCompany(AccessParams accessParams, Guid fromCompanyId, Guid toCompanyId, string description, decimal amount)
		{
			return Call<WSBrariTecResult>("SendMoneyToCompany", new { accessParams, fromCompanyId, toCompanyId, description, amount });
		}

		public Task<WSBrariTecResult> SendMoneyToCompanyAsync(AccessParams accessParams, Guid fromCompanyId, Guid toCompanyId, string description, decimal amount)
		{
			return CallAsync<WSBrariTecResult>("SendMoneyToCompany", new { accessParams, fromCompanyId, toCompanyId, description, amount });
		}

		/// <summary>
		/// Takes no companyId; only the aircraft and the nickname string are sent.
		/// </summary>
		public void SetAircraftNickname(AccessParams accessParams, Guid aircraftId, string nickname)
		{
			Call("SetAircraftNickname", new { accessParams, aircraftId, nickname });
		}

		public Task SetAircraftNicknameAsync(AccessParams accessParams, Guid aircraftId, string nickname)
		{
			return CallAsync("SetAircraftNickname", new { accessParams, aircraftId, nickname });
		}

		/// <summary>
		/// The parameter aircraftID uses a capital ID, and the payload member keeps that spelling.
		/// The only value set is seatsReservedForEmployees.
		/// </summary>
		public void SetAircraftPayloads(AccessParams accessParams, Guid aircraftID, int seatsReservedForEmployees)
		{
			Call("SetAircraftPayloads", new { accessParams, aircraftID, seatsReservedForEmployees });
		}

		public Task SetAircraftPayloadsAsync(AccessParams accessParams, Guid aircraftID, int seatsReservedForEmployees)
		{
			return CallAsync("SetAircraftPayloads", new { accessParams, aircraftID, seatsReservedForEmployees });
		}

		/// <summary>
		/// The whole parameter object is forwarded as a single member named p.
		/// </summary>
		public WSBrariTecResult SetAircraftSellAndRentParameters(AccessParams accessParams, Guid companyId, WSSetAircraftSellAndRentParams p)
		{
			return Call<WSBrariTecResult>("SetAircraftSellAndRentParameters", new { accessParams, companyId, p });
		}

		public Task<WSBrariTecResult> SetAircraftSellAndRentParametersAsync(AccessParams accessParams, Guid companyId, WSSetAircraftSellAndRentParams p)
		{
			return CallAsync<WSBrariTecResult>("SetAircraftSellAndRentParameters", new { accessParams, companyId, p });
		}

		/// <summary>
		/// Key and data are both free strings, forwarded unchanged.
		/// </summary>
		public WSBrariTecResult<bool> SetCompanionData(AccessParams access, Guid companyId, string key, string data)
		{
			return Call<WSBrariTecResult<bool>>("SetCompanionData", new { access, companyId, key, data });
		}

		public Task<WSBrariTecResult<bool>> SetCompanionDataAsync(AccessParams access, Guid companyId, string key, string data)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetCompanionData", new { access, companyId, key, data });
		}

		/// <summary>
		/// badgeId is nullable. A null value is still placed in the payload as a member holding
		/// null, not left out.
		/// </summary>
		public WSBrariTecResult<bool> SetCompanyCurrentBadge(AccessParams access, Guid companyId, Guid? badgeId)
		{
			return Call<WSBrariTecResult<bool>>("SetCompanyCurrentBadge", new { access, companyId, badgeId });
		}

		public Task<WSBrariTecResult<bool>> SetCompanyCurrentBadgeAsync(AccessParams access, Guid companyId, Guid? badgeId)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetCompanyCurrentBadge", new { access, companyId, badgeId });
		}

		/// <summary>
		/// No date is sent. Only the company, under the capitalised member companyID, and the
		/// client type go to Call.
		/// </summary>
		public void SetCompanyLastConnectionDate(AccessParams accessParams, Guid companyID, ClientType clientType)
		{
			Call("SetCompanyLastConnectionDate", new { accessParams, companyID, clientType });
		}

		public Task SetCompanyLastConnectionDateAsync(AccessParams accessParams, Guid companyID, ClientType clientType)
		{
			return CallAsync("SetCompanyLastConnectionDate", new { accessParams, companyID, clientType });
		}

		/// <summary>
		/// The webhook list is forwarded as one member. An empty list and a null list are both
		/// passed through as given.
		/// </summary>
		public WSBrariTecResult<bool> SetDiscordWebhooks(AccessParams access, Guid companyId, List<DiscordWebhookSetting> webhooks)
		{
			return Call<WSBrariTecResult<bool>>("SetDiscordWebhooks", new { access, companyId, webhooks });
		}

		public Task<WSBrariTecResult<bool>> SetDiscordWebhooksAsync(AccessParams access, Guid companyId, List<DiscordWebhookSetting> webhooks)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetDiscordWebhooks", new { access, companyId, webhooks });
		}

		/// <summary>
		/// The DateTime is forwarded as given, so its Kind is whatever the caller supplied.
		/// </summary>
		public WSBrariTecResult<bool> SetFlightOffset(AccessParams access, Guid companyId, Guid flightId, DateTime simStartTrackDate)
		{
			return Call<WSBrariTecResult<bool>>("SetFlightOffset", new { access, companyId, flightId, simStartTrackDate });
		}

		public Task<WSBrariTecResult<bool>> SetFlightOffsetAsync(AccessParams access, Guid companyId, Guid flightId, DateTime simStartTrackDate)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetFlightOffset", new { access, companyId, flightId, simStartTrackDate });
		}

		public WSBrariTecResult<bool> SetFlightSimulator(AccessParams access, Guid companyId, Guid flightId, FlightSimulator flightsim)
		{
			return Call<WSBrariTecResult<bool>>("SetFlightSimulator", new { access, companyId, flightId, flightsim });
		}

		public Task<WSBrariTecResult<bool>> SetFlightSimulatorAsync(AccessParams access, Guid companyId, Guid flightId, FlightSimulator flightsim)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetFlightSimulator", new { access, companyId, flightId, flightsim });
		}

		/// <summary>
		/// All four times are nullable, so any subset can be null. Each one still appears as a
		/// member of the payload.
		/// </summary>
		public WSBrariTecResult<bool> SetFlightTimes(AccessParams access, Guid companyId, Guid flightId, DateTime? engineOn, DateTime? airborne, DateTime? landed, DateTime? engineOff)
		{
			return Call<WSBrariTecResult<bool>>("SetFlightTimes", new { access, companyId, flightId, engineOn, airborne, landed, engineOff });
		}

		public Task<WSBrariTecResult<bool>> SetFlightTimesAsync(AccessParams access, Guid companyId, Guid flightId, DateTime? engineOn, DateTime? airborne, DateTime? landed, DateTime? engineOff)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetFlightTimes", new { access, companyId, flightId, engineOn, airborne, landed, engineOff });
		}

		public WSBrariTecResult<bool> SetMailRead(AccessParams access, Guid companyId, Guid mailId)
		{
			return Call<WSBrariTecResult<bool>>("SetMailRead", new { access, companyId, mailId });
		}

		public Task<WSBrariTecResult<bool>> SetMailReadAsync(AccessParams access, Guid companyId, Guid mailId)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetMailRead", new { access, companyId, mailId });
		}

		/// <summary>
		/// Marks one notification by id and has no companyId. SetNotificationsRead below is a
		/// separate operation taking a list, not a loop over this one.
		/// </summary>
		public void SetNotificationRead(AccessParams access, Guid id)
		{
			Call("SetNotificationRead", new { access, id });
		}

		public Task SetNotificationReadAsync(AccessParams access, Guid id)
		{
			return CallAsync("SetNotificationRead", new { access, id });
		}

		/// <summary>
		/// The whole id list goes out in one call under the member ids.
		/// </summary>
		public void SetNotificationsRead(AccessParams access, List<Guid> ids)
		{
			Call("SetNotificationsRead", new { access, ids });
		}

		public Task SetNotificationsReadAsync(AccessParams access, List<Guid> ids)
		{
			return CallAsync("SetNotificationsRead", new { access, ids });
		}

		/// <summary>
		/// Takes only access and the tag string; there is no company argument.
		/// </summary>
		public WSBrariTecResult SetPlayerPartnerTag(AccessParams access, string partnerTag)
		{
			return Call<WSBrariTecResult>("SetPlayerPartnerTag", new { access, partnerTag });
		}

		public Task<WSBrariTecResult> SetPlayerPartnerTagAsync(AccessParams access, string partnerTag)
		{
			return CallAsync<WSBrariTecResult>("SetPlayerPartnerTag", new { access, partnerTag });
		}

		/// <summary>
		/// The key string is forwarded unchanged.
		/// </summary>
		public WSBrariTecResult SetSayIntentionsPilotKey(AccessParams access, Guid companyId, string key)
		{
			return Call<WSBrariTecResult>("SetSayIntentionsPilotKey", new { access, companyId, key });
		}

		public Task<WSBrariTecResult> SetSayIntentionsPilotKeyAsync(AccessParams access, Guid companyId, string key)
		{
			return CallAsync<WSBrariTecResult>("SetSayIntentionsPilotKey", new { access, companyId, key });
		}

		/// <summary>
		/// The full skill list is sent as one member. The result says only true or false, not which
		/// skills were accepted.
		/// </summary>
		public WSBrariTecResult<bool> SetSkillTree(AccessParams access, Guid companyId, List<CompanySkill> skills)
		{
			return Call<WSBrariTecResult<bool>>("SetSkillTree", new { access, companyId, skills });
		}

		public Task<WSBrariTecResult<bool>> SetSkillTreeAsync(AccessParams access, Guid companyId, List<CompanySkill> skills)
		{
			return CallAsync<WSBrariTecResult<bool>>("SetSkillTree", new { access, companyId, skills });
		}

		/// <summary>
		/// Both this and SetWorkOrderStatus return the work order in the wrapper, so a caller can
		/// read back the updated record without a separate fetch.
		/// </summary>
		public WSBrariTecResult<WorkOrder> SetWorkOrderName(AccessParams access, Guid companyId, Guid workOrderId, string name)
		{
			return Call<WSBrariTecResult<WorkOrder>>("SetWorkOrderName", new { access, companyId, workOrderId, name });
		}

		public Task<WSBrariTecResult<WorkOrder>> SetWorkOrderNameAsync(AccessParams access, Guid companyId, Guid workOrderId, string name)
		{
			return CallAsync<WSBrariTecResult<WorkOrder>>("SetWorkOrderName", new { access, companyId, workOrderId, name });
		}

		public WSBrariTecResult<WorkOrder> SetWorkOrderStatus(AccessParams access, Guid companyId, Guid workOrderId, WorkOrderStatus status)
		{
			return Call<WSBrariTecResult<WorkOrder>>("SetWorkOrderStatus", new { access, companyId, workOrderId, status });
		}

		public Task<WSBrariTecResult<WorkOrder>> SetWorkOrderStatusAsync(AccessParams access, Guid companyId, Guid workOrderId, WorkOrderStatus status)
		{
			return CallAsync<WSBrariTecResult<WorkOrder>>("SetWorkOrderStatus", new { access, companyId, workOrderId, status });
		}

		/// <summary>
		/// Sends two separate id lists, for cargo and charters, plus the quoted amount. The result
		/// is a road transport quotation.
		/// </summary>
		public WSBrariTecResult<RoadTransportQuotation> ShipByRoad(AccessParams access, Guid companyId, List<Guid> cargoIds, List<Guid> charterIds, decimal quotedAmount)
		{
			return Call<WSBrariTecResult<RoadTransportQuotation>>("ShipByRoad", new { access, companyId, cargoIds, charterIds, quotedAmount });
		}

		public Task<WSBrariTecResult<RoadTransportQuotation>> ShipByRoadAsync(AccessParams access, Guid companyId, List<Guid> cargoIds, List<Guid> charterIds, decimal quotedAmount)
		{
			return CallAsync<WSBrariTecResult<RoadTransportQuotation>>("ShipByRoad", new { access, companyId, cargoIds, charterIds, quotedAmount });
		}

		/// <summary>
		/// Names one factory by factoryId within the company. The result is only a bool in the
		/// wrapper.
		/// </summary>
		public WSBrariTecResult<bool> SingleTickFactory(AccessParams access, Guid companyId, Guid factoryId)
		{
			return Call<WSBrariTecResult<bool>>("SingleTickFactory", new { access, companyId, factoryId });
		}

		public Task<WSBrariTecResult<bool>> SingleTickFactoryAsync(AccessParams access, Guid companyId, Guid factoryId)
		{
			return CallAsync<WSBrariTecResult<bool>>("SingleTickFactory", new { access, companyId, factoryId });
		}

		/// <summary>
		/// Sends the freelance route flight id under that exact member name.
		/// </summary>
		public WSBrariTecResult<bool> SkipFreelanceRouteFlight(AccessParams access, Guid companyId, Guid freelanceRouteFlightId)
		{
			return Call<WSBrariTecResult<bool>>("SkipFreelanceRouteFlight", new { access, companyId, freelanceRouteFlightId });
		}

		public Task<WSBrariTecResult<bool>> SkipFreelanceRouteFlightAsync(AccessParams access, Guid companyId, Guid freelanceRouteFlightId)
		{
			return CallAsync<WSBrariTecResult<bool>>("SkipFreelanceRouteFlight", new { access, companyId, freelanceRouteFlightId });
		}

		/// <summary>
		/// Returns the cargo list directly rather than a WSBrariTecResult. The weight is a double,
		/// and the result is whatever list the server sends back.
		/// </summary>
		public List<Cargo> SplitCargo(AccessParams accessParams, Guid companyId, Guid cargoId, double weight)
		{
			// The list is taken directly as Call's typed result. With no wrapper, there is no
			// status field here for the caller to check.
			return Call<List<Cargo>>("SplitCargo", new { accessParams, companyId, cargoId, weight });
		}

		public Task<List<Cargo>> SplitCargoAsync(AccessParams accessParams, Guid companyId, Guid cargoId, double weight)
		{
			return CallAsync<List<Cargo>>("SplitCargo", new { accessParams, companyId, cargoId, weight });
		}

		/// <summary>
		/// The split size is an int passenger count, whereas SplitCargo takes a double weight. The
		/// shapes otherwise match.
		/// </summary>
		public List<Charter> SplitCharter(AccessParams accessParams, Guid companyId, Guid charterId, int passengers)
		{
			return Call<List<Charter>>("SplitCharter", new { accessParams, companyId, charterId, passengers });
		}

		public Task<List<Charter>> SplitCharterAsync(AccessParams accessParams, Guid companyId, Guid charterId, int passengers)
		{
			return CallAsync<List<Charter>>("SplitCharter", new { accessParams, companyId, charterId, passengers });
		}

		/// <summary>
		/// The maintenance object is sent under the member name manifest, not under its type's
		/// name.
		/// </summary>
		public WSBrariTecResult<bool> StartAircraftMaintenance(AccessParams access, Guid companyId, Guid aircraftId, AircraftMaintenance manifest)
		{
			return Call<WSBrariTecResult<bool>>("StartAircraftMaintenance", new { access, companyId, aircraftId, manifest });
		}

		public Task<WSBrariTecResult<bool>> StartAircraftMaintenanceAsync(AccessParams access, Guid companyId, Guid aircraftId, AircraftMaintenance manifest)
		{
			return CallAsync<WSBrariTecResult<bool>>("StartAircraftMaintenance", new { access, companyId, aircraftId, manifest });
		}

		/// <summary>
		/// Sends the same ids as ReplaceWorkGroup minus payForTruckReturnJob, and returns the same
		/// result type.
		/// </summary>
		public WSBrariTecResult<WSReplaceWorkGroupResult> StartAutomaticRelieve(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId)
		{
			return Call<WSBrariTecResult<WSReplaceWorkGroupResult>>("StartAutomaticRelieve", new { access, companyId, machineId, workgroupDefinitionId });
		}

		public Task<WSBrariTecResult<WSReplaceWorkGroupResult>> StartAutomaticRelieveAsync(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId)
		{
			return CallAsync<WSBrariTecResult<WSReplaceWorkGroupResult>>("StartAutomaticRelieve", new { access, companyId, machineId, workgroupDefinitionId });
		}

		/// <summary>
		/// Matches RentAircraftWithSeatsConfiguration with durationInWeeks inserted after
		/// aircraftId. The seat counts are forwarded unchecked.
		/// </summary>
		public WSBrariTecResult<Aircraft> StartLease(AccessParams access, Guid companyId, Guid aircraftId, int durationInWeeks, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats)
		{
			return Call<WSBrariTecResult<Aircraft>>("StartLease", new { access, companyId, aircraftId, durationInWeeks, tpToAircraft, ecoSeats, busSeats, firstSeats });
		}

		public Task<WSBrariTecResult<Aircraft>> StartLeaseAsync(AccessParams access, Guid companyId, Guid aircraftId, int durationInWeeks, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats)
		{
			return CallAsync<WSBrariTecResult<Aircraft>>("StartLease", new { access, companyId, aircraftId, durationInWeeks, tpToAircraft, ecoSeats, busSeats, firstSeats });
		}

		/// <summary>
		/// Sends the transport object and the transported merchandise id as separate members. Only
		/// the blocking form exists here, with no Task-returning twin beside it.
		/// </summary>
		public WSBrariTecResult<MerchandiseTransport> StartMerchandiseTransport(AccessParams access, Guid companyId, MerchandiseTransport transport, Guid transportedMerchandiseId)
		{
			return Call<WSBrariTecResult<MerchandiseTransport>>("StartMerchandiseTransport", new { access, companyId, transport, transportedMerchandiseId });
		}
	}
}
