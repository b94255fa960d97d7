/*
 * Exposes remote service operations as pairs of blocking and Task-returning methods on the partial
 * WSBrariTecSoapClient class, and each method forwards to Call or CallAsync from the base class.
 * Every method passes two things: a string literal that names the operation, which matches the
 * method's own name without any Async suffix, and an anonymous object built from its arguments.
 * That object's member names are the parameter names exactly as spelled. No method here reads
 * fields, checks its input or depends on an earlier call. Beyond packing the arguments, all
 * behaviour lives in Call and CallAsync, whose result is returned as the type argument each method
 * chooses.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Net.Http;
using System.Xml.Serialization;
using XmlDictionaryReader = System.Xml.XmlDictionaryReader;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json;

namespace BrariTec.Api
{
	public partial class WSBrariTecSoapClient : RestShimBase
	{
		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<MerchandiseTransport>> StartMerchandiseTransportAsync(AccessParams access, System.Guid companyId, MerchandiseTransport transport, System.Guid transportedMerchandiseId)
		{
			// The task from CallAsync is returned directly, without async or await. As a result,
			// nothing in this method runs after the call starts, and an exception thrown while
			// CallAsync builds its task reaches the caller at once rather than through the task.
			// The transport object is one member of the payload, and transportedMerchandiseId sits
			// beside it as a separate member.
			return CallAsync<WSBrariTecResult<MerchandiseTransport>>("StartMerchandiseTransport", new { access, companyId, transport, transportedMerchandiseId });
		}

		/// <remarks/>
		public WSBrariTecResult<WSQuizSessionStart> StartQuizSession(AccessParams access, System.Guid companyId, int difficultyLevel, string lang, QuizPurpose purpose)
		{
			// A projection initializer takes each member's name from its variable, so the payload
			// has members access, companyId, difficultyLevel, lang and purpose. Renaming a
			// parameter therefore renames the member that Call receives. No value is checked: a
			// difficultyLevel of 0 or a null lang reaches Call unchanged.
			return Call<WSBrariTecResult<WSQuizSessionStart>>("StartQuizSession", new { access, companyId, difficultyLevel, lang, purpose });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<WSQuizSessionStart>> StartQuizSessionAsync(AccessParams access, System.Guid companyId, int difficultyLevel, string lang, QuizPurpose purpose)
		{
			// This uses the same operation string and member set as StartQuizSession, so the two
			// forms reach one operation and their literals have to change together.
			return CallAsync<WSBrariTecResult<WSQuizSessionStart>>("StartQuizSession", new { access, companyId, difficultyLevel, lang, purpose });
		}

		/// <remarks/>
		public WSBrariTecResult<Mission> StartRegularRouteFlight(AccessParams access, System.Guid companyId, System.Guid routeFlightId)
		{
			// Whatever Call yields as WSBrariTecResult<Mission> is handed back without any
			// inspection here, so the caller is the first code to look at it.
			return Call<WSBrariTecResult<Mission>>("StartRegularRouteFlight", new { access, companyId, routeFlightId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Mission>> StartRegularRouteFlightAsync(AccessParams access, System.Guid companyId, System.Guid routeFlightId)
		{
			// The only difference from the blocking form is the CallAsync route; routeFlightId is
			// sent under that exact member name.
			return CallAsync<WSBrariTecResult<Mission>>("StartRegularRouteFlight", new { access, companyId, routeFlightId });
		}

		/// <remarks/>
		public WSBrariTecResult<People> StartSkillsTraining(AccessParams access, System.Guid companyId, System.Guid peopleId, bool isBatch)
		{
			// isBatch travels as a plain bool member. The method makes exactly one Call per
			// invocation whichever value it has, and it does no batching of its own.
			return Call<WSBrariTecResult<People>>("StartSkillsTraining", new { access, companyId, peopleId, isBatch });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<People>> StartSkillsTrainingAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, bool isBatch)
		{
			// The member list matches StartSkillsTraining exactly, so one payload shape serves
			// both forms.
			return CallAsync<WSBrariTecResult<People>>("StartSkillsTraining", new { access, companyId, peopleId, isBatch });
		}

		/// <remarks/>
		public WSBrariTecResult<double> StartTraining(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid aircraftClassId, bool isBatch)
		{
			// The result payload is typed as double rather than People. Because the type argument
			// decides how Call's result is typed, changing it has to match what the operation
			// returns.
			return Call<WSBrariTecResult<double>>("StartTraining", new { access, companyId, peopleId, aircraftClassId, isBatch });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<double>> StartTrainingAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid aircraftClassId, bool isBatch)
		{
			// aircraftClassId is sent beside peopleId; both are Guid values, and an all-zero Guid
			// would pass through unchecked.
			return CallAsync<WSBrariTecResult<double>>("StartTraining", new { access, companyId, peopleId, aircraftClassId, isBatch });
		}

		/// <remarks/>
		public WSBrariTecResult<double> StartTransport(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid destinationAirportId, bool isBatch)
		{
			// This has the same shape as StartTraining, but the fourth member is named
			// destinationAirportId, so the two payloads differ by that name alone.
			return Call<WSBrariTecResult<double>>("StartTransport", new { access, companyId, peopleId, destinationAirportId, isBatch });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<double>> StartTransportAsync(AccessParams access, System.Guid companyId, System.Guid peopleId, System.Guid destinationAirportId, bool isBatch)
		{
			// The async form repeats the operation string and member names of StartTransport,
			// which must stay in step with it.
			return CallAsync<WSBrariTecResult<double>>("StartTransport", new { access, companyId, peopleId, destinationAirportId, isBatch });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> StopLease(AccessParams access, System.Guid companyId, System.Guid aircraftId)
		{
			// The result is a WSBrariTecResult<bool>. Only companyId and aircraftId identify the
			// target alongside access.
			return Call<WSBrariTecResult<bool>>("StopLease", new { access, companyId, aircraftId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> StopLeaseAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId)
		{
			// This is the task form of StopLease, with the same three members.
			return CallAsync<WSBrariTecResult<bool>>("StopLease", new { access, companyId, aircraftId });
		}

		/// <remarks/>
		public void StopRentAircraft(AccessParams access, System.Guid aircraftId)
		{
			// Here the non-generic Call is used and nothing is returned, so the caller gets no
			// result value. Unlike most operations here, the payload carries no companyId, only
			// access and aircraftId.
			Call("StopRentAircraft", new { access, aircraftId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task StopRentAircraftAsync(AccessParams access, System.Guid aircraftId)
		{
			// The plain Task returned here carries no value; awaiting it only marks that CallAsync
			// has completed.
			return CallAsync("StopRentAircraft", new { access, aircraftId });
		}

		/// <remarks/>
		public WSBrariTecResult<Aircraft> SwapAircraft(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon)
		{
			// aircraftAddon is sent as a whole object next to the Guid of the aircraft to swap,
			// and the typed result is an Aircraft.
			return Call<WSBrariTecResult<Aircraft>>("SwapAircraft", new { access, companyId, aircraftToSwapId, aircraftAddon });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Aircraft>> SwapAircraftAsync(AccessParams access, System.Guid companyId, System.Guid aircraftToSwapId, AircraftAddon aircraftAddon)
		{
			// This has the same operation string and members as SwapAircraft.
			return CallAsync<WSBrariTecResult<Aircraft>>("SwapAircraft", new { access, companyId, aircraftToSwapId, aircraftAddon });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> SwitchToClassicMode(AccessParams access, System.Guid companyId)
		{
			// The operation is keyed by companyId. Compare SwitchVAToClassicMode, which sends a
			// vaId instead and takes no companyId.
			return Call<WSBrariTecResult<bool>>("SwitchToClassicMode", new { access, companyId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> SwitchToClassicModeAsync(AccessParams access, System.Guid companyId)
		{
			// This is the task form of SwitchToClassicMode, with members access and companyId.
			return CallAsync<WSBrariTecResult<bool>>("SwitchToClassicMode", new { access, companyId });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> SwitchVAToClassicMode(AccessParams access, System.Guid vaId)
		{
			// The only identifier sent is vaId. The operation string differs from
			// SwitchToClassicMode by the VA prefix, so the two are not interchangeable.
			return Call<WSBrariTecResult<bool>>("SwitchVAToClassicMode", new { access, vaId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> SwitchVAToClassicModeAsync(AccessParams access, System.Guid vaId)
		{
			// This is the task form of SwitchVAToClassicMode.
			return CallAsync<WSBrariTecResult<bool>>("SwitchVAToClassicMode", new { access, vaId });
		}

		/// <remarks/>
		public WSBrariTecResult<AirportOwnership> TakeAirportOwnership(AccessParams access, System.Guid companyId, System.Guid airportId)
		{
			// The result is typed as AirportOwnership; both Guid arguments are sent unchanged
			// under their parameter names.
			return Call<WSBrariTecResult<AirportOwnership>>("TakeAirportOwnership", new { access, companyId, airportId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<AirportOwnership>> TakeAirportOwnershipAsync(AccessParams access, System.Guid companyId, System.Guid airportId)
		{
			// This has the same operation string and members as TakeAirportOwnership.
			return CallAsync<WSBrariTecResult<AirportOwnership>>("TakeAirportOwnership", new { access, companyId, airportId });
		}

		/// <remarks/>
		public WSBrariTecResult<Contract, Demand> TakeContract(AccessParams access, System.Guid companyId, System.Guid demandId, int quantity)
		{
			// This uses the two-argument result type WSBrariTecResult<Contract, Demand>. quantity
			// is an int passed unchanged: zero or negative values are not checked here.
			return Call<WSBrariTecResult<Contract, Demand>>("TakeContract", new { access, companyId, demandId, quantity });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Contract, Demand>> TakeContractAsync(AccessParams access, System.Guid companyId, System.Guid demandId, int quantity)
		{
			// The task yields the two-argument result WSBrariTecResult<Contract, Demand> as it
			// comes, and no part of it is unpacked here.
			return CallAsync<WSBrariTecResult<Contract, Demand>>("TakeContract", new { access, companyId, demandId, quantity });
		}

		/// <remarks/>
		public WSBrariTecResult TakeLoan(AccessParams accessParams, System.Guid companyID, int durationinWeeks, decimal principal)
		{
			// The members come out as accessParams, companyID, durationinWeeks and principal,
			// spelled exactly as the parameters are. principal stays a decimal, so a value such as
			// 2500.50 keeps its scale up to the Call instead of turning into a double.
			return Call<WSBrariTecResult>("TakeLoan", new { accessParams, companyID, durationinWeeks, principal });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> TakeLoanAsync(AccessParams accessParams, System.Guid companyID, int durationinWeeks, decimal principal)
		{
			// This has the same member names as TakeLoan, including accessParams and companyID.
			return CallAsync<WSBrariTecResult>("TakeLoan", new { accessParams, companyID, durationinWeeks, principal });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> TestDiscordWebhook(AccessParams access, System.Guid companyId, DiscordWebhookSetting webhook)
		{
			// The webhook setting object is sent as one member. The typed result is a bool wrapped
			// in WSBrariTecResult.
			return Call<WSBrariTecResult<bool>>("TestDiscordWebhook", new { access, companyId, webhook });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> TestDiscordWebhookAsync(AccessParams access, System.Guid companyId, DiscordWebhookSetting webhook)
		{
			// This is the task form of TestDiscordWebhook.
			return CallAsync<WSBrariTecResult<bool>>("TestDiscordWebhook", new { access, companyId, webhook });
		}

		/// <remarks/>
		public WSBrariTecResult<Cargo> TransferFuelContainerToFBO(AccessParams access, System.Guid companyId, System.Guid cargoId)
		{
			// The result is the Cargo identified by cargoId, typed as WSBrariTecResult<Cargo>.
			return Call<WSBrariTecResult<Cargo>>("TransferFuelContainerToFBO", new { access, companyId, cargoId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Cargo>> TransferFuelContainerToFBOAsync(AccessParams access, System.Guid companyId, System.Guid cargoId)
		{
			// This is the task form of TransferFuelContainerToFBO, with members access, companyId
			// and cargoId.
			return CallAsync<WSBrariTecResult<Cargo>>("TransferFuelContainerToFBO", new { access, companyId, cargoId });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> TransportAircraft(AccessParams access, System.Guid companyId, System.Guid aircraftId, System.Guid airportId, System.Guid peopleId)
		{
			// Three Guid values name the aircraft, airport and person. Since all three share one
			// type, swapping two arguments at a call site would still compile and would send the
			// wrong ids under the right names.
			return Call<WSBrariTecResult<bool>>("TransportAircraft", new { access, companyId, aircraftId, airportId, peopleId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> TransportAircraftAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId, System.Guid airportId, System.Guid peopleId)
		{
			// The member order and names match TransportAircraft.
			return CallAsync<WSBrariTecResult<bool>>("TransportAircraft", new { access, companyId, aircraftId, airportId, peopleId });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UnloadMerchandise(AccessParams access, System.Guid companyId, System.Guid merchandiseId)
		{
			// Only merchandiseId identifies the target, and the result is reduced to a bool.
			return Call<WSBrariTecResult<bool>>("UnloadMerchandise", new { access, companyId, merchandiseId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UnloadMerchandiseAsync(AccessParams access, System.Guid companyId, System.Guid merchandiseId)
		{
			// This is the task form of UnloadMerchandise.
			return CallAsync<WSBrariTecResult<bool>>("UnloadMerchandise", new { access, companyId, merchandiseId });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UnlockAdvancedManagementMode(AccessParams access, System.Guid companyId, bool airliner, bool fromCompanion)
		{
			// Two bool flags are sent side by side. Both are positional parameters of the same
			// type, so their order at the call site matters.
			return Call<WSBrariTecResult<bool>>("UnlockAdvancedManagementMode", new { access, companyId, airliner, fromCompanion });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UnlockAdvancedManagementModeAsync(AccessParams access, System.Guid companyId, bool airliner, bool fromCompanion)
		{
			// This is the task form of UnlockAdvancedManagementMode.
			return CallAsync<WSBrariTecResult<bool>>("UnlockAdvancedManagementMode", new { access, companyId, airliner, fromCompanion });
		}

		/// <remarks/>
		public WSBrariTecResult<string> UnpublishTour(AccessParams access, System.Guid tourId)
		{
			// The result is typed as WSBrariTecResult<string>. The payload has no companyId, only
			// access and tourId.
			return Call<WSBrariTecResult<string>>("UnpublishTour", new { access, tourId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<string>> UnpublishTourAsync(AccessParams access, System.Guid tourId)
		{
			// This is the task form of UnpublishTour.
			return CallAsync<WSBrariTecResult<string>>("UnpublishTour", new { access, tourId });
		}

		/// <remarks/>
		public WSRegisterFlightResult UpdateAircraftAfterPlayerFlight(AccessParams access, SimAircraftStatus simAircraft, Flight flight, byte[] eventsBytes, byte[] scoreBytes, bool checkridePassed)
		{
			// This returns WSRegisterFlightResult directly, not wrapped in WSBrariTecResult.
			// eventsBytes and scoreBytes are raw arrays handed on as they are; null arrays become
			// null members.
			return Call<WSRegisterFlightResult>("UpdateAircraftAfterPlayerFlight", new { access, simAircraft, flight, eventsBytes, scoreBytes, checkridePassed });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSRegisterFlightResult> UpdateAircraftAfterPlayerFlightAsync(AccessParams access, SimAircraftStatus simAircraft, Flight flight, byte[] eventsBytes, byte[] scoreBytes, bool checkridePassed)
		{
			// This returns WSRegisterFlightResult as the task's value, with the same six members
			// as the blocking form, including the two byte arrays.
			return CallAsync<WSRegisterFlightResult>("UpdateAircraftAfterPlayerFlight", new { access, simAircraft, flight, eventsBytes, scoreBytes, checkridePassed });
		}

		/// <remarks/>
		public WSBrariTecResult UpdateAircraftConfiguration(AccessParams accessParams, AircraftMaintenanceManifest manifest)
		{
			// This uses accessParams, not access, as the member name, so it matches the other
			// non-generic WSBrariTecResult calls only by parameter name.
			return Call<WSBrariTecResult>("UpdateAircraftConfiguration", new { accessParams, manifest });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UpdateAircraftConfigurationAsync(AccessParams accessParams, AircraftMaintenanceManifest manifest)
		{
			// The member names accessParams and manifest match the blocking form exactly.
			return CallAsync<WSBrariTecResult>("UpdateAircraftConfiguration", new { accessParams, manifest });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UpdateCompanyManagementMode(AccessParams access, System.Guid companyId, ManagementMode mode)
		{
			// mode is sent as the ManagementMode value given, with no mapping done here.
			return Call<WSBrariTecResult<bool>>("UpdateCompanyManagementMode", new { access, companyId, mode });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UpdateCompanyManagementModeAsync(AccessParams access, System.Guid companyId, ManagementMode mode)
		{
			// This is the task form of UpdateCompanyManagementMode.
			return CallAsync<WSBrariTecResult<bool>>("UpdateCompanyManagementMode", new { access, companyId, mode });
		}

		/// <remarks/>
		public WSBrariTecResult<Container> UpdateContainer(AccessParams access, System.Guid companyId, Container container, System.Collections.Generic.List<Connector> connectors)
		{
			// connectors is a List<Connector> held as one member. A null or empty list goes
			// through without any check, just like the container object.
			return Call<WSBrariTecResult<Container>>("UpdateContainer", new { access, companyId, container, connectors });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Container>> UpdateContainerAsync(AccessParams access, System.Guid companyId, Container container, System.Collections.Generic.List<Connector> connectors)
		{
			// This is the task form of UpdateContainer.
			return CallAsync<WSBrariTecResult<Container>>("UpdateContainer", new { access, companyId, container, connectors });
		}

		/// <remarks/>
		public WSBrariTecResult<WSFactoryUpdate> UpdateContainerMerchandiseType(AccessParams access, System.Guid companyId, System.Guid containerId, System.Guid merchandiseTypeId)
		{
			// Both ids are sent unchanged, and the result is typed as WSFactoryUpdate rather than
			// Container.
			return Call<WSBrariTecResult<WSFactoryUpdate>>("UpdateContainerMerchandiseType", new { access, companyId, containerId, merchandiseTypeId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<WSFactoryUpdate>> UpdateContainerMerchandiseTypeAsync(AccessParams access, System.Guid companyId, System.Guid containerId, System.Guid merchandiseTypeId)
		{
			// This is the task form of UpdateContainerMerchandiseType.
			return CallAsync<WSBrariTecResult<WSFactoryUpdate>>("UpdateContainerMerchandiseType", new { access, companyId, containerId, merchandiseTypeId });
		}

		/// <remarks/>
		public WSBrariTecResult<WSFactoryUpdate> UpdateContainerPosition(AccessParams access, System.Guid companyId, System.Guid containerId, int posX, int posY)
		{
			// The coordinates are plain ints with no range check here; for example, posX 3 and
			// posY -1 reach Call as 3 and -1.
			return Call<WSBrariTecResult<WSFactoryUpdate>>("UpdateContainerPosition", new { access, companyId, containerId, posX, posY });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<WSFactoryUpdate>> UpdateContainerPositionAsync(AccessParams access, System.Guid companyId, System.Guid containerId, int posX, int posY)
		{
			// This is the task form of UpdateContainerPosition.
			return CallAsync<WSBrariTecResult<WSFactoryUpdate>>("UpdateContainerPosition", new { access, companyId, containerId, posX, posY });
		}

		/// <remarks/>
		public WSBrariTecResult UpdateFBO(AccessParams accessParams, FBO fbo)
		{
			// UpdateFBO sends accessParams and fbo only, whereas UpdateFBOSellParams sends access,
			// companyId and fbo. The payloads therefore differ in both member names and member
			// count.
			return Call<WSBrariTecResult>("UpdateFBO", new { accessParams, fbo });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UpdateFBOAsync(AccessParams accessParams, FBO fbo)
		{
			// This is the task form of UpdateFBO.
			return CallAsync<WSBrariTecResult>("UpdateFBO", new { accessParams, fbo });
		}

		/// <remarks/>
		public WSBrariTecResult UpdateFBOSellParams(AccessParams access, System.Guid companyId, FBO fbo)
		{
			// The non-generic WSBrariTecResult is the return type, although the access member here
			// is named access rather than accessParams.
			return Call<WSBrariTecResult>("UpdateFBOSellParams", new { access, companyId, fbo });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UpdateFBOSellParamsAsync(AccessParams access, System.Guid companyId, FBO fbo)
		{
			return CallAsync<WSBrariTecResult>("UpdateFBOSellParams", new { access, companyId, fbo });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UpdateFactory(AccessParams access, System.Guid companyId, Factory factory)
		{
			// The whole factory object is sent. The typed result is only a bool, so the updated
			// factory does not come back through this method.
			return Call<WSBrariTecResult<bool>>("UpdateFactory", new { access, companyId, factory });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UpdateFactoryAsync(AccessParams access, System.Guid companyId, Factory factory)
		{
			// This is the task form of UpdateFactory.
			return CallAsync<WSBrariTecResult<bool>>("UpdateFactory", new { access, companyId, factory });
		}

		/// <remarks/>
		public WSBrariTecResult<Machine> UpdateMachinePosition(AccessParams access, System.Guid companyId, System.Guid machineId, int posX, int posY)
		{
			// This has the same coordinate members as UpdateContainerPosition, but the result is
			// typed as Machine rather than WSFactoryUpdate.
			return Call<WSBrariTecResult<Machine>>("UpdateMachinePosition", new { access, companyId, machineId, posX, posY });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Machine>> UpdateMachinePositionAsync(AccessParams access, System.Guid companyId, System.Guid machineId, int posX, int posY)
		{
			// This is the task form of UpdateMachinePosition.
			return CallAsync<WSBrariTecResult<Machine>>("UpdateMachinePosition", new { access, companyId, machineId, posX, posY });
		}

		/// <remarks/>
		public WSBrariTecResult<WSFactoryUpdate> UpdateMachineRecipe(AccessParams access, System.Guid companyId, System.Guid machineId, System.Guid recipeId)
		{
			// The recipe is selected by recipeId, and the result is typed as WSFactoryUpdate.
			return Call<WSBrariTecResult<WSFactoryUpdate>>("UpdateMachineRecipe", new { access, companyId, machineId, recipeId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<WSFactoryUpdate>> UpdateMachineRecipeAsync(AccessParams access, System.Guid companyId, System.Guid machineId, System.Guid recipeId)
		{
			// This is the task form of UpdateMachineRecipe.
			return CallAsync<WSBrariTecResult<WSFactoryUpdate>>("UpdateMachineRecipe", new { access, companyId, machineId, recipeId });
		}

		/// <remarks/>
		public WSBrariTecResult<WSFactoryUpdate> UpdateMachineScenery(AccessParams access, System.Guid companyId, System.Collections.Generic.List<Machine> machines)
		{
			// The machines list is sent as one member. Its count, including zero, is not checked
			// here.
			return Call<WSBrariTecResult<WSFactoryUpdate>>("UpdateMachineScenery", new { access, companyId, machines });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<WSFactoryUpdate>> UpdateMachineSceneryAsync(AccessParams access, System.Guid companyId, System.Collections.Generic.List<Machine> machines)
		{
			// This is the task form of UpdateMachineScenery.
			return CallAsync<WSBrariTecResult<WSFactoryUpdate>>("UpdateMachineScenery", new { access, companyId, machines });
		}

		/// <remarks/>
		public WSBrariTecResult<Airport> UpdateOwnedAirport(AccessParams access, System.Guid companyId, Airport airport, AirportOwnership ownership, System.Collections.Generic.List<Machine> machines, System.Collections.Generic.List<Container> containers, byte[] imageBytes)
		{
			// This builds the widest payload in the class, with seven members: two objects, two
			// lists and imageBytes. Any of the reference arguments may be null and would be passed
			// on as null.
			return Call<WSBrariTecResult<Airport>>("UpdateOwnedAirport", new { access, companyId, airport, ownership, machines, containers, imageBytes });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Airport>> UpdateOwnedAirportAsync(AccessParams access, System.Guid companyId, Airport airport, AirportOwnership ownership, System.Collections.Generic.List<Machine> machines, System.Collections.Generic.List<Container> containers, byte[] imageBytes)
		{
			// The member names and order match UpdateOwnedAirport.
			return CallAsync<WSBrariTecResult<Airport>>("UpdateOwnedAirport", new { access, companyId, airport, ownership, machines, containers, imageBytes });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UpdateVARole(AccessParams access, System.Guid companyId, VARole role)
		{
			// role is sent as the VARole object given, and the result is a bool.
			return Call<WSBrariTecResult<bool>>("UpdateVARole", new { access, companyId, role });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UpdateVARoleAsync(AccessParams access, System.Guid companyId, VARole role)
		{
			// This is the task form of UpdateVARole.
			return CallAsync<WSBrariTecResult<bool>>("UpdateVARole", new { access, companyId, role });
		}

		/// <remarks/>
		public WSBrariTecResult UpdateWorkOrders(AccessParams accessParams, System.Guid companyId, System.Collections.Generic.List<WorkOrder> wos)
		{
			// The work orders list is sent under the member name wos, spelled as the parameter is.
			return Call<WSBrariTecResult>("UpdateWorkOrders", new { accessParams, companyId, wos });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UpdateWorkOrdersAsync(AccessParams accessParams, System.Guid companyId, System.Collections.Generic.List<WorkOrder> wos)
		{
			// This is the task form of UpdateWorkOrders.
			return CallAsync<WSBrariTecResult>("UpdateWorkOrders", new { accessParams, companyId, wos });
		}

		/// <remarks/>
		public WSBrariTecResult<Factory> UpgradeFactory(AccessParams access, System.Guid companyId, System.Guid factoryId)
		{
			// Only factoryId is sent, and the typed result is the Factory itself.
			return Call<WSBrariTecResult<Factory>>("UpgradeFactory", new { access, companyId, factoryId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<Factory>> UpgradeFactoryAsync(AccessParams access, System.Guid companyId, System.Guid factoryId)
		{
			// This is the task form of UpgradeFactory.
			return CallAsync<WSBrariTecResult<Factory>>("UpgradeFactory", new { access, companyId, factoryId });
		}

		/// <remarks/>
		public WSBrariTecResult UploadDocument(AccessParams accessParams, Document doc)
		{
			// doc is sent as one Document member next to accessParams.
			return Call<WSBrariTecResult>("UploadDocument", new { accessParams, doc });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UploadDocumentAsync(AccessParams accessParams, Document doc)
		{
			// This is the task form of UploadDocument.
			return CallAsync<WSBrariTecResult>("UploadDocument", new { accessParams, doc });
		}

		/// <remarks/>
		public WSBrariTecResult UseFuelContainer(AccessParams accessParams, System.Guid companyId, System.Guid aircraftId)
		{
			// The members are accessParams, companyId and aircraftId; the non-generic result type
			// is returned.
			return Call<WSBrariTecResult>("UseFuelContainer", new { accessParams, companyId, aircraftId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UseFuelContainerAsync(AccessParams accessParams, System.Guid companyId, System.Guid aircraftId)
		{
			// This is the task form of UseFuelContainer.
			return CallAsync<WSBrariTecResult>("UseFuelContainer", new { accessParams, companyId, aircraftId });
		}

		/// <remarks/>
		public WSBrariTecResult<bool> UseRaceTravelToken(AccessParams access, System.Guid raceId, System.Guid companyId, System.Guid aircraftId, System.Guid peopleId)
		{
			// raceId is declared before companyId here. The member order follows the parameters,
			// while callers must still pass the ids in this order.
			return Call<WSBrariTecResult<bool>>("UseRaceTravelToken", new { access, raceId, companyId, aircraftId, peopleId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult<bool>> UseRaceTravelTokenAsync(AccessParams access, System.Guid raceId, System.Guid companyId, System.Guid aircraftId, System.Guid peopleId)
		{
			// This is the task form of UseRaceTravelToken.
			return CallAsync<WSBrariTecResult<bool>>("UseRaceTravelToken", new { access, raceId, companyId, aircraftId, peopleId });
		}

		/// <remarks/>
		public WSBrariTecResult UseTravelToken(AccessParams access, System.Guid companyId, System.Guid airportId, System.Guid aircraftId, System.Guid peopleId, bool isHalloween)
		{
			// isHalloween is a plain bool member, and both values go to the same operation string.
			return Call<WSBrariTecResult>("UseTravelToken", new { access, companyId, airportId, aircraftId, peopleId, isHalloween });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> UseTravelTokenAsync(AccessParams access, System.Guid companyId, System.Guid airportId, System.Guid aircraftId, System.Guid peopleId, bool isHalloween)
		{
			// This is the task form of UseTravelToken, with six members.
			return CallAsync<WSBrariTecResult>("UseTravelToken", new { access, companyId, airportId, aircraftId, peopleId, isHalloween });
		}

		/// <remarks/>
		public WSBrariTecResult VAAcceptMembershipProposal(AccessParams access, System.Guid companyId, System.Guid vamemberId, bool accept)
		{
			// accept carries both outcomes: true and false go to the same operation under the same
			// member name.
			return Call<WSBrariTecResult>("VAAcceptMembershipProposal", new { access, companyId, vamemberId, accept });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> VAAcceptMembershipProposalAsync(AccessParams access, System.Guid companyId, System.Guid vamemberId, bool accept)
		{
			// This is the task form of VAAcceptMembershipProposal.
			return CallAsync<WSBrariTecResult>("VAAcceptMembershipProposal", new { access, companyId, vamemberId, accept });
		}

		/// <remarks/>
		public WSBrariTecResult VAAcceptOwnerEquity(AccessParams access, System.Guid companyId, System.Guid shareholderId, bool accept)
		{
			// This has the same shape as VAAcceptMembershipProposal, but the id member is
			// shareholderId.
			return Call<WSBrariTecResult>("VAAcceptOwnerEquity", new { access, companyId, shareholderId, accept });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> VAAcceptOwnerEquityAsync(AccessParams access, System.Guid companyId, System.Guid shareholderId, bool accept)
		{
			// This is the task form of VAAcceptOwnerEquity.
			return CallAsync<WSBrariTecResult>("VAAcceptOwnerEquity", new { access, companyId, shareholderId, accept });
		}

		/// <remarks/>
		public WSBrariTecResult VAAssignMission(AccessParams access, System.Guid vaId, System.Guid companyId, System.Nullable<System.Guid> vamemberId, System.Nullable<System.Guid> missionId, System.Collections.Generic.List<System.Guid> cargoIds, System.Collections.Generic.List<System.Guid> charterIds, System.Nullable<System.Guid> outsourcedMissionId)
		{
			// vamemberId, missionId and outsourcedMissionId are nullable Guid values, so an absent
			// id is sent as a null member rather than an all-zero Guid. cargoIds and charterIds
			// are lists that may be null or empty, and none of these cases is told apart here.
			return Call<WSBrariTecResult>("VAAssignMission", new { access, vaId, companyId, vamemberId, missionId, cargoIds, charterIds, outsourcedMissionId });
		}

		/// <remarks/>
		public System.Threading.Tasks.Task<WSBrariTecResult> VAAssignMissionAsync(AccessParams access, System.Guid vaId, System.Guid companyId, System.Nullable<System.Guid> vamemberId, System.Nullable<System.Guid> missionId, System.Collections.Generic.List<System.Guid> cargoIds, System.Collections.Generic.List<System.Guid> charterIds, System.Nullable<System.Guid> outsourcedMissionId)
		{
			// The eight members match VAAssignMission in name and order, including the three
			// nullable ids.
			return CallAsync<WSBrariTecResult>("VAAssignMission", new { access, vaId, companyId, vamemberId, missionId, cargoIds, charterIds, outsourcedMissionId });
		}
	}
}
