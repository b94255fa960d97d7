/*
 * Wraps named operations of a remote service as typed C# methods on a partial client class, each
 * body being a single forward to Call<T> or CallAsync<T>. Every operation appears as a blocking
 * method and a Task-returning twin that pass the same methodName string and an anonymous payload
 * built from the parameters, so the two must be edited together. The anonymous object's member
 * names come straight from the parameter identifiers, so renaming a parameter changes what is
 * sent. Nothing here keeps state or needs an order of calls. Transport and result conversion
 * happen inside Call and CallAsync, and the type argument chosen for each call fixes the shape the
 * result is read as.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.ServiceModel;
using Newtonsoft.Json;

namespace BrariTec.Api
{
    public partial class WSBrariTecSoapClient : RestShimBase
    {
        /// <summary>
        /// Returns a bare List&lt;Aircraft&gt; with no WSBrariTecResult wrapper. The credentials
        /// parameter is named accessParams, so its payload member is accessParams rather than the
        /// access used by most sibling calls. identifier is not checked here, so a null string goes
        /// into the payload unchanged.
        /// </summary>
        public List<Aircraft> GetAircraftsByIdentifier(AccessParams accessParams, string identifier) =>
            Call<List<Aircraft>>(
                methodName: "GetAircraftsByIdentifier",
                payload: new
                {
                    accessParams,
                    identifier
                }
            );

        /// <summary>
        /// Async twin of GetAircraftsByIdentifier. It returns CallAsync's Task directly without
        /// awaiting it, so an exception CallAsync throws before it produces a Task reaches the
        /// caller synchronously rather than through the Task.
        /// </summary>
        public Task<List<Aircraft>> GetAircraftsByIdentifierAsync(AccessParams accessParams, string identifier) =>
            CallAsync<List<Aircraft>>(
                methodName: "GetAircraftsByIdentifier",
                payload: new
                {
                    accessParams,
                    identifier
                }
            );

        /// <summary>
        /// Sends the credentials under the member name access together with companyId, and returns
        /// a dedicated result type rather than WSBrariTecResult. Neither argument is checked here;
        /// both go into the payload as given.
        /// </summary>
        public WSGetAircraftsForOutsourceResult GetAircraftsForOutsource(AccessParams access, Guid companyId) =>
    Call<WSGetAircraftsForOutsourceResult>(
        methodName: "GetAircraftsForOutsource",
        payload: new
        {
            access,    // json key “access”
            companyId  // json key “companyId”
        }
    );

        /// <summary>
        /// Mirrors GetAircraftsForOutsource. Only matching text ties the pair together, so the
        /// methodName literal and both payload members must stay identical to the blocking version.
        /// </summary>
        public Task<WSGetAircraftsForOutsourceResult> GetAircraftsForOutsourceAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSGetAircraftsForOutsourceResult>(
                methodName: "GetAircraftsForOutsource",
                payload: new
                {
                    access,    // json key “access”
                    companyId  // json key “companyId”
                }
            );

        /// <summary>
        /// Takes no AccessParams. The only caller identity sent is the nullable userId, which may
        /// be null and is then placed in the payload as null. searchRange is forwarded unchecked,
        /// so zero or a negative value reaches the service unchanged.
        /// </summary>
        public WSGetAircraftsToSell GetAircraftsToSell(Guid companyId, Guid aircraftTypeId, Guid airportId, int searchRange, Guid? userId) =>
            Call<WSGetAircraftsToSell>(
                methodName: "GetAircraftsToSell",
                payload: new
                {
                    companyId,         // json key "companyId"
                    aircraftTypeId,    // json key "aircraftTypeId"
                    airportId,         // json key "airportId"
                    searchRange,
                    userId
                }
            );

        /// <summary>
        /// Uses the same five members as GetAircraftsToSell, in the same order. The two anonymous
        /// types are declared separately, so a member added to one must also be added to the other.
        /// </summary>
        public Task<WSGetAircraftsToSell> GetAircraftsToSellAsync(Guid companyId, Guid aircraftTypeId, Guid airportId, int searchRange, Guid? userId) =>
            CallAsync<WSGetAircraftsToSell>(
                methodName: "GetAircraftsToSell",
                payload: new
                {
                    companyId,         // json key "companyId"
                    aircraftTypeId,    // json key "aircraftTypeId"
                    airportId,         // json key "airportId"
                    searchRange,
                    userId
                }
            );

        /// <summary>
        /// The result is wrapped in WSBrariTecResult, while some sibling calls return a bare list
        /// or entity. The return type must match the shape the service actually sends for this
        /// method name.
        /// </summary>
        public WSBrariTecResult<List<AirportBoostType>> GetAirportBoostTypes(AccessParams access, Guid companyId) =>
    Call<WSBrariTecResult<List<AirportBoostType>>>(
        methodName: "GetAirportBoostTypes",
        payload: new
        {
            access,   // JSON key “access”
            companyId // JSON key “companyId”
        }
    );

        /// <summary>
        /// Async twin of GetAirportBoostTypes. Its Task carries the same WSBrariTecResult wrapper,
        /// so awaiting it yields the wrapper and not the bare list.
        /// </summary>
        public Task<WSBrariTecResult<List<AirportBoostType>>> GetAirportBoostTypesAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<AirportBoostType>>>(
                methodName: "GetAirportBoostTypes",
                payload: new
                {
                    access,   // JSON key “access”
                    companyId // JSON key “companyId”
                }
            );

        /// <summary>
        /// The payload member is iCAO, spelled exactly as the parameter, including its lowercase
        /// first letter. Because the member name is taken from the identifier, renaming the
        /// parameter changes the key sent. Returns a bare Airport.
        /// </summary>
        public Airport GetAirportByICAO(string iCAO) =>
            Call<Airport>(
                methodName: "GetAirportByICAO",
                payload: new
                {
                    iCAO  // JSON key “iCAO”
                }
            );
        /// <summary>
        /// Async counterpart of GetAirportByICAO, with the identical single-member payload.
        /// </summary>
        public Task<Airport> GetAirportByICAOAsync(string iCAO) =>
            CallAsync<Airport>(
                methodName: "GetAirportByICAO",
                payload: new
                {
                    iCAO
                }
            );

        /// <summary>
        /// Needs both companyId and airportID. The casing is mixed, Id on one and ID on the other,
        /// and each is copied verbatim from its parameter name into the payload.
        /// </summary>
        public Airport GetAirportByID(Guid companyId, Guid airportID) =>
            Call<Airport>(
                methodName: "GetAirportByID",
                payload: new
                {
                    companyId,    // JSON key “companyId”
                    airportID     // JSON key “airportID”
                }
            );

        /// <summary>
        /// Async twin of GetAirportByID, with the same two members and the same casing.
        /// </summary>
        public Task<Airport> GetAirportByIDAsync(Guid companyId, Guid airportID) =>
            CallAsync<Airport>(
                methodName: "GetAirportByID",
                payload: new
                {
                    companyId,    // JSON key “companyId”
                    airportID     // JSON key “airportID”
                }
            );

        /// <summary>
        /// Sends only the credentials, with no company identifier, and returns its own result type.
        /// </summary>
        public WSGetAirportLandingFeesResult GetAirportLandingFees(AccessParams access) =>
            Call<WSGetAirportLandingFeesResult>(
                methodName: "GetAirportLandingFees",
                payload: new
                {
                    access // JSON key "access"
                }
            );

        /// <summary>
        /// Async twin of GetAirportLandingFees; the anonymous payload holds the single member
        /// access.
        /// </summary>
        public Task<WSGetAirportLandingFeesResult> GetAirportLandingFeesAsync(AccessParams access) =>
            CallAsync<WSGetAirportLandingFeesResult>(
                methodName: "GetAirportLandingFees",
                payload: new
                {
                    access
                }
            );

        /// <summary>
        /// Returns the ownerships wrapped in WSBrariTecResult. The key names follow the access and
        /// companyId parameters.
        /// </summary>
        public WSBrariTecResult<List<AirportOwnership>> GetAirportOwnerships(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<List<AirportOwnership>>>(
                methodName: "GetAirportOwnerships",
                payload: new
                {
                    access,    // JSON key "access"
                    companyId  // JSON key "companyId"
                }
            );
        /// <summary>
        /// Async twin of GetAirportOwnerships; the result stays wrapped in WSBrariTecResult.
        /// </summary>
        public Task<WSBrariTecResult<List<AirportOwnership>>> GetAirportOwnershipsAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<AirportOwnership>>>(
                methodName: "GetAirportOwnerships",
                payload: new
                {
                    access,       // JSON key "access"
                    companyId     // JSON key "companyId"
                }
            );

        /// <summary>
        /// Adds airportId to the usual access and companyId pair. The three members are declared in
        /// that order, and the result is a WSAirportScenery inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<WSAirportScenery> GetAirportScenery(AccessParams access, Guid companyId, Guid airportId) =>
            Call<WSBrariTecResult<WSAirportScenery>>(
                methodName: "GetAirportScenery",
                payload: new
                {
                    access,      // JSON key "access"
                    companyId,    // JSON key "companyId"
                    airportId     // JSON key "airportId"
                }
            );

        /// <summary>
        /// Async twin of GetAirportScenery, with the same three members.
        /// </summary>
        public Task<WSBrariTecResult<WSAirportScenery>> GetAirportSceneryAsync(AccessParams access, Guid companyId, Guid airportId) =>
            CallAsync<WSBrariTecResult<WSAirportScenery>>(
                methodName: "GetAirportScenery",
                payload: new
                {
                    access,   // JSON key "access"
                    companyId, // JSON key "companyId"
                    airportId  // JSON key "airportId"
                }
            );

        /// <summary>
        /// Returns the decoration types as a list inside WSBrariTecResult, keyed by the usual
        /// access and companyId members.
        /// </summary>
        public WSBrariTecResult<List<AirportSceneryDecorationType>> GetAirportSceneryDecorationTypes(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<List<AirportSceneryDecorationType>>>(
                methodName: "GetAirportSceneryDecorationTypes",
                payload: new
                {
                    access,   // JSON key "access"
                    companyId    // JSON key "companyId"
                }
            );

        /// <summary>
        /// Async twin of GetAirportSceneryDecorationTypes.
        /// </summary>
        public Task<WSBrariTecResult<List<AirportSceneryDecorationType>>> GetAirportSceneryDecorationTypesAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<AirportSceneryDecorationType>>>(
                methodName: "GetAirportSceneryDecorationTypes",
                payload: new
                {
                    access,     // JSON key "access"
                    companyId      // JSON key "companyId"
                }
            );

        /// <summary>
        /// The request argument is placed whole as a nested payload member, so the members of
        /// MissionRequestParameters decide the shape of that part of the payload. A null request is
        /// placed as null, since nothing here rejects it. Returns a single Airport inside
        /// WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<Airport> GetAirportSeedForMissions(AccessParams access, Guid companyId, MissionRequestParameters request) =>
            Call<WSBrariTecResult<Airport>>(
                methodName: "GetAirportSeedForMissions",
                payload: new
                {
                    access,      // JSON key "access"
                    companyId,       // JSON key "companyId"
                    request   // JSON key "request"
                }
            );

        /// <summary>
        /// Async twin of GetAirportSeedForMissions, with the same nested request member.
        /// </summary>
        public Task<WSBrariTecResult<Airport>> GetAirportSeedForMissionsAsync(AccessParams access, Guid companyId, MissionRequestParameters request) =>
            CallAsync<WSBrariTecResult<Airport>>(
                methodName: "GetAirportSeedForMissions",
                payload: new
                {
                    access,    // JSON key "access"
                    companyId,     // JSON key "companyId"
                    request // JSON key "request"
                }
            );

        /// <summary>
        /// Passes null as the payload because the operation takes no arguments. The byte array
        /// comes back without being interpreted here, so any decoding is up to the caller.
        /// </summary>
        public byte[] GetAirports() =>
            Call<byte[]>(
                methodName: "GetAirports",
                payload: null
            );

        /// <summary>
        /// Async twin of GetAirports; the Task yields the same uninterpreted bytes.
        /// </summary>
        public Task<byte[]> GetAirportsAsync() =>
            CallAsync<byte[]>(
                methodName: "GetAirports",
                payload: null
            );

        /// <summary>
        /// Takes no arguments and returns a bare int rather than a WSBrariTecResult wrapper, unlike
        /// GetCargoCharterTypesVersion.
        /// </summary>
        public int GetAirportsVersion() =>
            Call<int>(
                methodName: "GetAirportsVersion",
                payload: null
            );
        /// <summary>
        /// Async twin of GetAirportsVersion, also with a null payload and a bare int result.
        /// </summary>
        public Task<int> GetAirportsVersionAsync() =>
            CallAsync<int>(
                methodName: "GetAirportsVersion",
                payload: null
            );

        /// <summary>
        /// The type argument is placed in the payload as the member type. How it appears once sent
        /// depends on AssistantType and on how Call encodes it.
        /// </summary>
        public WSBrariTecResult<WSAssistantQuote> GetAssistantQuote(AccessParams access, Guid companyId, AssistantType type) =>
            Call<WSBrariTecResult<WSAssistantQuote>>(
                methodName: "GetAssistantQuote",
                payload: new
                {
                    access,       // JSON key “access”
                    companyId,       // JSON key “companyId”
                    type      // JSON key “type”
                }
            );

        /// <summary>
        /// Async twin of GetAssistantQuote, with the same three members.
        /// </summary>
        public Task<WSBrariTecResult<WSAssistantQuote>> GetAssistantQuoteAsync(AccessParams access, Guid companyId, AssistantType type) =>
            CallAsync<WSBrariTecResult<WSAssistantQuote>>(
                methodName: "GetAssistantQuote",
                payload: new
                {
                    access,       // JSON key “access”
                    companyId,       // JSON key “companyId”
                    type      // JSON key “type”
                }
            );

        /// <summary>
        /// Has the widest payload in this group, with four members: access, companyId, machineId
        /// and workgroupDefinitionId. All four are forwarded unchanged, with no check here.
        /// </summary>
        public WSBrariTecResult<AutomaticRelieveQuotation> GetAutomaticRelieveQuotation(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId) =>
            Call<WSBrariTecResult<AutomaticRelieveQuotation>>(
                methodName: "GetAutomaticRelieveQuotation",
                payload: new
                {
                    access,       // JSON key “access”
                    companyId,        // JSON key “companyId”
                    machineId,        // JSON key “machineId”
                    workgroupDefinitionId     // JSON key “workgroupDefinitionId”
                }
            );

        /// <summary>
        /// Async twin of GetAutomaticRelieveQuotation; keep its four members in step with the
        /// blocking version.
        /// </summary>
        public Task<WSBrariTecResult<AutomaticRelieveQuotation>> GetAutomaticRelieveQuotationAsync(AccessParams access, Guid companyId, Guid machineId, Guid workgroupDefinitionId) =>
            CallAsync<WSBrariTecResult<AutomaticRelieveQuotation>>(
                methodName: "GetAutomaticRelieveQuotation",
                payload: new
                {
                    access,       // JSON key “access”
                    companyId,        // JSON key “companyId”
                    machineId,        // JSON key “machineId”
                    workgroupDefinitionId     // JSON key “workgroupDefinitionId”
                }
            );

        /// <summary>
        /// Takes only companyID, with no credentials, and returns its own result type. The capital
        /// D in the member name comes from the parameter.
        /// </summary>
        public WSGetAvailablePeopleResult GetAvailablePeople(Guid companyID) =>
    Call<WSGetAvailablePeopleResult>(
        methodName: "GetAvailablePeople",
        payload: new
        {
            companyID   // JSON key "companyID"
        }
    );

        /// <summary>
        /// Async twin of GetAvailablePeople.
        /// </summary>
        public Task<WSGetAvailablePeopleResult> GetAvailablePeopleAsync(Guid companyID) =>
            CallAsync<WSGetAvailablePeopleResult>(
                methodName: "GetAvailablePeople",
                payload: new
                {
                    companyID
                }
            );

        /// <summary>
        /// Looks up flights between two airports. departureAirportId and arrivalAirportId are sent
        /// as given, so passing the same Guid for both is not caught here. The flights come back as
        /// a list inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<List<Flight>> GetAvailableRefFlights(
    AccessParams access,
    Guid companyId,
    Guid departureAirportId,
    Guid arrivalAirportId) =>
        Call<WSBrariTecResult<List<Flight>>>(
            methodName: "GetAvailableRefFlights",
            payload: new
            {
                access,                   // JSON key “access”
                companyId,                    // JSON key “companyId”
                departureAirportId,           // JSON key “departureAirportId”
                arrivalAirportId              // JSON key “arrivalAirportId”
            }
        );

        /// <summary>
        /// Async twin of GetAvailableRefFlights, with the same four members in the same order.
        /// </summary>
        public Task<WSBrariTecResult<List<Flight>>> GetAvailableRefFlightsAsync(
            AccessParams access,
            Guid companyId,
            Guid departureAirportId,
            Guid arrivalAirportId) =>
            CallAsync<WSBrariTecResult<List<Flight>>>(
                methodName: "GetAvailableRefFlights",
                payload: new
                {
                    access,
                    companyId,
                    departureAirportId,
                    arrivalAirportId
                }
            );

        /// <summary>
        /// Sends the credentials only and returns its own result type.
        /// </summary>
        public WSGetAvatarsResult GetAvatars(AccessParams access) =>
    Call<WSGetAvatarsResult>(
        methodName: "GetAvatars",
        payload: new
        {
            access   // JSON key "access"
        }
    );

        /// <summary>
        /// Async twin of GetAvatars.
        /// </summary>
        public Task<WSGetAvatarsResult> GetAvatarsAsync(AccessParams access) =>
            CallAsync<WSGetAvatarsResult>(
                methodName: "GetAvatars",
                payload: new
                {
                    access
                }
            );

        /// <summary>
        /// Returns airports wrapped in WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<List<Airport>> GetBaseCamps(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<List<Airport>>>(
                methodName: "GetBaseCamps",
                payload: new
                {
                    access,    // JSON key “access”
                    companyId      // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetBaseCamps; the awaited value is the WSBrariTecResult wrapper around the
        /// airport list.
        /// </summary>
        public Task<WSBrariTecResult<List<Airport>>> GetBaseCampsAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<Airport>>>(
                methodName: "GetBaseCamps",
                payload: new
                {
                    access,   // JSON key “access”
                    companyId     // JSON key “companyId”
                }
            );

        /// <summary>
        /// Asks for a quotation on one aircraft, identified by aircraftId alongside the company and
        /// credentials, and returns it inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<AircraftLeaseBuyQuotation> GetBuyLeasedAircraftQuotation(
    AccessParams access,
    Guid companyId,
    Guid aircraftId) =>
        Call<WSBrariTecResult<AircraftLeaseBuyQuotation>>(
            methodName: "GetBuyLeasedAircraftQuotation",
            payload: new
            {
                access,      // JSON key “access”
                companyId,        // JSON key “companyId”
                aircraftId        // JSON key “aircraftId”
            }
        );

        /// <summary>
        /// Async twin of GetBuyLeasedAircraftQuotation, with the same three members.
        /// </summary>
        public Task<WSBrariTecResult<AircraftLeaseBuyQuotation>> GetBuyLeasedAircraftQuotationAsync(AccessParams access, Guid companyId, Guid aircraftId) =>
            CallAsync<WSBrariTecResult<AircraftLeaseBuyQuotation>>(
                methodName: "GetBuyLeasedAircraftQuotation",
                payload: new
                {
                    access,       // JSON key “access”
                    companyId,        // JSON key “companyId”
                    aircraftId        // JSON key “aircraftId”
                }
            );

        /// <summary>
        /// The two-argument WSBrariTecResult carries a DateTime together with a byte array. The
        /// bytes are handed back to the caller without being interpreted here.
        /// </summary>
        public WSBrariTecResult<DateTime, byte[]> GetCachedActiveFlightsFromAllWorlds(AccessParams access, Guid companyId) =>
    Call<WSBrariTecResult<DateTime, byte[]>>(
        methodName: "GetCachedActiveFlightsFromAllWorlds",
        payload: new
        {
            access,   // JSON key “access”
            companyId     // JSON key “companyId”
        }
    );

        /// <summary>
        /// Async twin of GetCachedActiveFlightsFromAllWorlds; the Task yields the same two-value
        /// wrapper.
        /// </summary>
        public Task<WSBrariTecResult<DateTime, byte[]>> GetCachedActiveFlightsFromAllWorldsAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<DateTime, byte[]>>(
                methodName: "GetCachedActiveFlightsFromAllWorlds",
                payload: new
                {
                    access,    // JSON key “access”
                    companyId      // JSON key “companyId”
                }
            );

        /// <summary>
        /// The declared result is one Mission rather than a list, unlike the cargo and charter
        /// lookups further down, so the service reply must fit a single-object shape.
        /// </summary>
        public Mission GetCargoAndChartersAssignedToCompany(Guid companyId) =>
            Call<Mission>(
                methodName: "GetCargoAndChartersAssignedToCompany",
                payload: new
                {
                    companyId  // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCargoAndChartersAssignedToCompany, also typed as a single Mission.
        /// </summary>
        public Task<Mission> GetCargoAndChartersAssignedToCompanyAsync(Guid companyId) =>
            CallAsync<Mission>(
                methodName: "GetCargoAndChartersAssignedToCompany",
                payload: new
                {
                    companyId  // JSON key “companyId”
                }
            );

        /// <summary>
        /// Takes no payload, and its int result is wrapped in WSBrariTecResult, unlike the bare int
        /// from GetAirportsVersion.
        /// </summary>
        public WSBrariTecResult<int> GetCargoCharterTypesVersion() =>
            Call<WSBrariTecResult<int>>(
                methodName: "GetCargoCharterTypesVersion",
                payload: null
            );

        /// <summary>
        /// Async twin of GetCargoCharterTypesVersion; awaiting it gives the WSBrariTecResult
        /// wrapper around the int.
        /// </summary>
        public Task<WSBrariTecResult<int>> GetCargoCharterTypesVersionAsync() =>
            CallAsync<WSBrariTecResult<int>>(
                methodName: "GetCargoCharterTypesVersion",
                payload: null
            );

        /// <summary>
        /// Returns the cargo types as a list inside WSBrariTecResult, keyed by access and
        /// companyId.
        /// </summary>
        public WSBrariTecResult<List<CargoType>> GetCargoTypes(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<List<CargoType>>>(
                methodName: "GetCargoTypes",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId       // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCargoTypes.
        /// </summary>
        public Task<WSBrariTecResult<List<CargoType>>> GetCargoTypesAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<CargoType>>>(
                methodName: "GetCargoTypes",
                payload: new
                {
                    access,  // JSON key “access”
                    companyId    // JSON key “companyId”
                }
            );

        /// <summary>
        /// Takes no payload and returns a byte array inside WSBrariTecResult. The bytes are handed
        /// back without being opened or checked here.
        /// </summary>
        public WSBrariTecResult<byte[]> GetCargoTypesZip() =>
            Call<WSBrariTecResult<byte[]>>(
                methodName: "GetCargoTypesZip",
                payload: null
            );

        /// <summary>
        /// Async twin of GetCargoTypesZip.
        /// </summary>
        public Task<WSBrariTecResult<byte[]>> GetCargoTypesZipAsync() =>
            CallAsync<WSBrariTecResult<byte[]>>(
                methodName: "GetCargoTypesZip",
                payload: null
            );

        /// <summary>
        /// The C# method name and the methodName literal both end in 2, while the result type does
        /// not. Call receives the literal, not the method name, so renaming the method leaves the
        /// remote operation unchanged.
        /// </summary>
        public WSGetCargosAndChartersCurrentlyAtAirportResult GetCargosAndChartersCurrentlyAtAirport2(Guid companyID, Guid airportID) =>
    Call<WSGetCargosAndChartersCurrentlyAtAirportResult>(
        methodName: "GetCargosAndChartersCurrentlyAtAirport2",
        payload: new
        {
            companyID,       // json key “companyID”
            airportID     // json key “airportID”
        }
    );

        /// <summary>
        /// Async twin of GetCargosAndChartersCurrentlyAtAirport2; its literal keeps the same
        /// trailing 2.
        /// </summary>
        public Task<WSGetCargosAndChartersCurrentlyAtAirportResult> GetCargosAndChartersCurrentlyAtAirport2Async(Guid companyID, Guid airportID) =>
            CallAsync<WSGetCargosAndChartersCurrentlyAtAirportResult>(
                methodName: "GetCargosAndChartersCurrentlyAtAirport2",
                payload: new
                {
                    companyID,     // json key “companyID”
                    airportID   // json key “airportID”
                }
            );

        /// <summary>
        /// The credentials parameter is named p, so the payload member is p rather than access or
        /// accessParams. Renaming the parameter to match the sibling calls would change the member
        /// name that is sent.
        /// </summary>
        public WSGetCargosAndChartersInAircraftResult GetCargosAndChartersInAircraft(AccessParams p, Guid companyId, Guid aircraftId) =>
    Call<WSGetCargosAndChartersInAircraftResult>(
        methodName: "GetCargosAndChartersInAircraft",
        payload: new
        {
            p,       // JSON key “p”
            companyId,        // JSON key “companyId”
            aircraftId        // JSON key “aircraftId”
        }
    );

        /// <summary>
        /// Async twin of GetCargosAndChartersInAircraft. Its parameter is also named p and must
        /// keep that name for the payload to match.
        /// </summary>
        public Task<WSGetCargosAndChartersInAircraftResult> GetCargosAndChartersInAircraftAsync(AccessParams p, Guid companyId, Guid aircraftId) =>
            CallAsync<WSGetCargosAndChartersInAircraftResult>(
                methodName: "GetCargosAndChartersInAircraft",
                payload: new
                {
                    p,       // JSON key “p”
                    companyId,        // JSON key “companyId”
                    aircraftId        // JSON key “aircraftId”
                }
            );

        /// <summary>
        /// Returns a bare List&lt;Cargo&gt; for one aircraft. It sends no credentials or company
        /// and uses no WSBrariTecResult wrapper.
        /// </summary>
        public List<Cargo> GetCargosByAircraftID(Guid aircraftID) =>
            Call<List<Cargo>>(
                methodName: "GetCargosByAircraftID",
                payload: new
                {
                    aircraftID  // JSON key “aircraftID”
                }
            );

        /// <summary>
        /// Async twin of GetCargosByAircraftID.
        /// </summary>
        public Task<List<Cargo>> GetCargosByAircraftIDAsync(Guid aircraftID) =>
            CallAsync<List<Cargo>>(
                methodName: "GetCargosByAircraftID",
                payload: new
                {
                    aircraftID
                }
            );

        /// <summary>
        /// Sends the same companyID and airportID pair as GetCompanyCargoByAirportID further down.
        /// Its methodName literal is different, so the two reach different operations.
        /// </summary>
        public List<Cargo> GetCargosByAirportID(Guid companyID, Guid airportID) =>
    Call<List<Cargo>>(
        methodName: "GetCargosByAirportID",
        payload: new
        {
            companyID,       // JSON key “companyID”
            airportID     // JSON key “airportID”
        }
    );

        /// <summary>
        /// Async twin of GetCargosByAirportID.
        /// </summary>
        public Task<List<Cargo>> GetCargosByAirportIDAsync(Guid companyID, Guid airportID) =>
            CallAsync<List<Cargo>>(
                methodName: "GetCargosByAirportID",
                payload: new
                {
                    companyID,    // JSON key “companyID”
                    airportID  // JSON key “airportID”
                }
            );

        /// <summary>
        /// Returns a bare cargo list for a company, identified by companyID alone.
        /// </summary>
        public List<Cargo> GetCargosByCompanyID(Guid companyID) =>
            Call<List<Cargo>>(
                methodName: "GetCargosByCompanyID",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCargosByCompanyID.
        /// </summary>
        public Task<List<Cargo>> GetCargosByCompanyIDAsync(Guid companyID) =>
            CallAsync<List<Cargo>>(
                methodName: "GetCargosByCompanyID",
                payload: new
                {
                    companyID
                }
            );

        /// <summary>
        /// Returns a bare cargo list for one mission, keyed by missionID.
        /// </summary>
        public List<Cargo> GetCargosByMissionID(Guid missionID) =>
            Call<List<Cargo>>(
                methodName: "GetCargosByMissionID",
                payload: new
                {
                    missionID  // JSON key “missionID”
                }
            );

        /// <summary>
        /// Async twin of GetCargosByMissionID.
        /// </summary>
        public Task<List<Cargo>> GetCargosByMissionIDAsync(Guid missionID) =>
            CallAsync<List<Cargo>>(
                methodName: "GetCargosByMissionID",
                payload: new
                {
                    missionID
                }
            );

        /// <summary>
        /// Returns the charter types as a list inside WSBrariTecResult, parallel to GetCargoTypes.
        /// </summary>
        public WSBrariTecResult<List<CharterType>> GetCharterTypes(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<List<CharterType>>>(
                methodName: "GetCharterTypes",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId       // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCharterTypes.
        /// </summary>
        public Task<WSBrariTecResult<List<CharterType>>> GetCharterTypesAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<List<CharterType>>>(
                methodName: "GetCharterTypes",
                payload: new
                {
                    access,    // JSON key “access”
                    companyId     // JSON key “companyId”
                }
            );

        /// <summary>
        /// Takes no parameters, like GetCargoTypesZip, and returns the bytes inside
        /// WSBrariTecResult untouched.
        /// </summary>
        public WSBrariTecResult<byte[]> GetCharterTypesZip() =>
            Call<WSBrariTecResult<byte[]>>(
                methodName: "GetCharterTypesZip",
                payload: null
            );

        /// <summary>
        /// Async twin of GetCharterTypesZip.
        /// </summary>
        public Task<WSBrariTecResult<byte[]>> GetCharterTypesZipAsync() =>
            CallAsync<WSBrariTecResult<byte[]>>(
                methodName: "GetCharterTypesZip",
                payload: null
            );

        /// <summary>
        /// Returns a bare charter list for a company, using companyID with a capital D.
        /// </summary>
        public List<Charter> GetChartersByCompanyID(Guid companyID) =>
            Call<List<Charter>>(
                methodName: "GetChartersByCompanyID",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetChartersByCompanyID. The inline new { companyID } produces the same
        /// one-member payload as the multi-line form.
        /// </summary>
        public Task<List<Charter>> GetChartersByCompanyIDAsync(Guid companyID) =>
            CallAsync<List<Charter>>(
                methodName: "GetChartersByCompanyID",
                payload: new { companyID });

        /// <summary>
        /// Returns a bare charter list for one mission, keyed by missionID.
        /// </summary>
        public List<Charter> GetChartersByMissionID(Guid missionID) =>
            Call<List<Charter>>(
                methodName: "GetChartersByMissionID",
                payload: new { missionID });              // JSON key “missionID”

        /// <summary>
        /// Async twin of GetChartersByMissionID.
        /// </summary>
        public Task<List<Charter>> GetChartersByMissionIDAsync(Guid missionID) =>
            CallAsync<List<Charter>>(
                methodName: "GetChartersByMissionID",
                payload: new { missionID });

        /// <summary>
        /// The method name and the methodName literal both carry the doubled s. Call receives the
        /// literal, so changing the literal changes which operation is named, while renaming the C#
        /// method does not.
        /// </summary>
        public List<Charter> GetCharterssByAircraftID(Guid aircraftID) =>
            Call<List<Charter>>(
                methodName: "GetCharterssByAircraftID",
                payload: new { aircraftID });              // JSON key “aircraftID”

        /// <summary>
        /// Async twin of GetCharterssByAircraftID, with the same doubled-s literal.
        /// </summary>
        public Task<List<Charter>> GetCharterssByAircraftIDAsync(Guid aircraftID) =>
            CallAsync<List<Charter>>(
                methodName: "GetCharterssByAircraftID",
                payload: new { aircraftID });

        /// <summary>
        /// Takes only a channel name and no credentials. A null channelShortname is placed in the
        /// payload unchanged, since nothing here checks it. The messages come back as a list inside
        /// WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<List<ChatMessage>> GetChatHistory(string channelShortname) =>
            Call<WSBrariTecResult<List<ChatMessage>>>(
                methodName: "GetChatHistory",
                payload: new { channelShortname }     // JSON key “channelShortname”
            );

        public Task<WSBrariTecResult<List<ChatMessage>>> GetChatHistoryAsync(string channelShortname) =>
            CallAsync<WSBrariTecResult<List<ChatMessage>>>(
                methodName: "GetChatHistory",
                payload: new { channelShortname });

        /// <summary>
        /// Reads one string value for a company under the given key. The key is forwarded as is,
        /// including null, and the returned value is the string inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<string> GetCompanionData(AccessParams access, Guid companyId, string key) =>
    Call<WSBrariTecResult<string>>(
        methodName: "GetCompanionData",
        payload: new
        {
            access, // JSON key "access"
            companyId,  // JSON key "companyId"
            key         // JSON key "key"
        }
    );

        /// <summary>
        /// Async twin of GetCompanionData, with the same three members.
        /// </summary>
        public Task<WSBrariTecResult<string>> GetCompanionDataAsync(AccessParams access, Guid companyId, string key) =>
            CallAsync<WSBrariTecResult<string>>(
                methodName: "GetCompanionData",
                payload: new
                {
                    access,     // JSON key "access"
                    companyId,      // JSON key "companyId"
                    key            // JSON key "key"
                }
            );

        /// <summary>
        /// Takes no parameters and returns a bare CompanionRequirements.
        /// </summary>
        public CompanionRequirements GetCompanionRequirements() =>
            Call<CompanionRequirements>(
                methodName: "GetCompanionRequirements",
                payload: null
            );

        /// <summary>
        /// Async twin of GetCompanionRequirements.
        /// </summary>
        public Task<CompanionRequirements> GetCompanionRequirementsAsync() =>
            CallAsync<CompanionRequirements>(
                methodName: "GetCompanionRequirements",
                payload: null
            );

        /// <summary>
        /// The quota status is returned inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<ApiQuotaStatus> GetCompanyApiQuota(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<ApiQuotaStatus>>(
                methodName: "GetCompanyApiQuota",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId       // JSON key “companyId”
                }
            );
        /// <summary>
        /// Async twin of GetCompanyApiQuota; the status stays inside the wrapper.
        /// </summary>
        public Task<WSBrariTecResult<ApiQuotaStatus>> GetCompanyApiQuotaAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<ApiQuotaStatus>>(
                methodName: "GetCompanyApiQuota",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId        // JSON key “companyId”
                }
            );

        /// <summary>
        /// Returns a bare log list for a company, keyed by companyID.
        /// </summary>
        public List<Log> GetCompanyBalanceLogs(Guid companyID) =>
            Call<List<Log>>(
                methodName: "GetCompanyBalanceLogs",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyBalanceLogs.
        /// </summary>
        public Task<List<Log>> GetCompanyBalanceLogsAsync(Guid companyID) =>
            CallAsync<List<Log>>(
                methodName: "GetCompanyBalanceLogs",
                payload: new
                {
                    companyID   // JSON key “companyID”
                }
            );

        /// <summary>
        /// Looks up a company by airlineCode within a world. Both values go into the payload, and a
        /// null airlineCode is not caught here.
        /// </summary>
        public Company GetCompanyByCode(string airlineCode, Guid worldId) =>
            Call<Company>(
                methodName: "GetCompanyByCode",
                payload: new
                {
                    airlineCode,       // JSON key “airlineCode”
                    worldId        // JSON key “worldId”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyByCode.
        /// </summary>
        public Task<Company> GetCompanyByCodeAsync(string airlineCode, Guid worldId) =>
            CallAsync<Company>(
                methodName: "GetCompanyByCode",
                payload: new
                {
                    airlineCode,       // JSON key “airlineCode”
                    worldId        // JSON key “worldId”
                }
            );

        /// <summary>
        /// Returns a bare Company by companyId, with a lowercase d, unlike the companyID member
        /// used by the log and cargo lookups.
        /// </summary>
        public Company GetCompanyById(Guid companyId) =>
            Call<Company>(
                methodName: "GetCompanyById",
                payload: new
                {
                    companyId  // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyById.
        /// </summary>
        public Task<Company> GetCompanyByIdAsync(Guid companyId) =>
            CallAsync<Company>(
                methodName: "GetCompanyById",
                payload: new
                {
                    companyId  // JSON key “companyId”
                }
            );

        /// <summary>
        /// worldId is nullable, so a caller may pass null and the anonymous object still has a
        /// worldId member holding null. The credentials go under the member name accessParams.
        /// </summary>
        public Company GetCompanyByOwner(AccessParams accessParams, Guid? worldId) =>
            Call<Company>(
                methodName: "GetCompanyByOwner",
                payload: new
                {
                    accessParams,  // JSON key “accessParams”
                    worldId        // JSON key “worldId”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyByOwner, with the same nullable worldId.
        /// </summary>
        public Task<Company> GetCompanyByOwnerAsync(AccessParams accessParams, Guid? worldId) =>
            CallAsync<Company>(
                methodName: "GetCompanyByOwner",
                payload: new
                {
                    accessParams,  // JSON key “accessParams”
                    worldId        // JSON key “worldId”
                }
            );

        /// <summary>
        /// Sends the same members as GetCargosByAirportID under a distinct methodName literal.
        /// </summary>
        public List<Cargo> GetCompanyCargoByAirportID(Guid companyID, Guid airportID) =>
            Call<List<Cargo>>(
                methodName: "GetCompanyCargoByAirportID",
                payload: new
                {
                    companyID,       // JSON key “companyID”
                    airportID     // JSON key “airportID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyCargoByAirportID.
        /// </summary>
        public Task<List<Cargo>> GetCompanyCargoByAirportIDAsync(Guid companyID, Guid airportID) =>
            CallAsync<List<Cargo>>(
                methodName: "GetCompanyCargoByAirportID",
                payload: new
                {
                    companyID,    // JSON key “companyID”
                    airportID  // JSON key “airportID”
                }
            );

        /// <summary>
        /// Charter counterpart of GetCompanyCargoByAirportID, returning a bare list.
        /// </summary>
        public List<Charter> GetCompanyCharterByAirportID(Guid companyID, Guid airportID) =>
            Call<List<Charter>>(
                methodName: "GetCompanyCharterByAirportID",
                payload: new
                {
                    companyID,       // JSON key “companyID”
                    airportID     // JSON key “airportID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyCharterByAirportID.
        /// </summary>
        public Task<List<Charter>> GetCompanyCharterByAirportIDAsync(Guid companyID, Guid airportID) =>
            CallAsync<List<Charter>>(
                methodName: "GetCompanyCharterByAirportID",
                payload: new
                {
                    companyID,     // JSON key “companyID”
                    airportID   // JSON key “airportID”
                }
            );

        /// <summary>
        /// Returns a bare FBOAccess even though it takes credentials, unlike most credential-taking
        /// calls here, which wrap their result in WSBrariTecResult.
        /// </summary>
        public FBOAccess GetCompanyFBOAccess(AccessParams access, Guid companyId) =>
            Call<FBOAccess>(
                methodName: "GetCompanyFBOAccess",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId       // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyFBOAccess, also unwrapped.
        /// </summary>
        public Task<FBOAccess> GetCompanyFBOAccessAsync(AccessParams access, Guid companyId) =>
            CallAsync<FBOAccess>(
                methodName: "GetCompanyFBOAccess",
                payload: new
                {
                    access,    // JSON key “access”
                    companyId      // JSON key “companyId”
                }
            );

        /// <summary>
        /// Returns a bare FBO list by companyID, without credentials.
        /// </summary>
        public List<FBO> GetCompanyFBOs(Guid companyID) =>
            Call<List<FBO>>(
                methodName: "GetCompanyFBOs",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyFBOs.
        /// </summary>
        public Task<List<FBO>> GetCompanyFBOsAsync(Guid companyID) =>
            CallAsync<List<FBO>>(
                methodName: "GetCompanyFBOs",
                payload: new
                {
                    companyID   // JSON key “companyID”
                }
            );

        /// <summary>
        /// The keys come back inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<CompanyKeys> GetCompanyKeys(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<CompanyKeys>>(
                methodName: "GetCompanyKeys",
                payload: new
                {
                    access,   // JSON key “access”
                    companyId     // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyKeys; the keys stay inside the wrapper.
        /// </summary>
        public Task<WSBrariTecResult<CompanyKeys>> GetCompanyKeysAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<CompanyKeys>>(
                methodName: "GetCompanyKeys",
                payload: new
                {
                    access,  // JSON key “access”
                    companyId    // JSON key “companyId”
                }
            );

        /// <summary>
        /// Returns a bare CompanyNotation for companyID.
        /// </summary>
        public CompanyNotation GetCompanyNotation(Guid companyID) =>
            Call<CompanyNotation>(
                methodName: "GetCompanyNotation",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyNotation.
        /// </summary>
        public Task<CompanyNotation> GetCompanyNotationAsync(Guid companyID) =>
            CallAsync<CompanyNotation>(
                methodName: "GetCompanyNotation",
                payload: new
                {
                    companyID   // JSON key “companyID”
                }
            );

        /// <summary>
        /// Returns one WSPeople value for the company rather than a list.
        /// </summary>
        public WSPeople GetCompanyOwnerPilot(Guid companyID) =>
            Call<WSPeople>(
                methodName: "GetCompanyOwnerPilot",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCompanyOwnerPilot.
        /// </summary>
        public Task<WSPeople> GetCompanyOwnerPilotAsync(Guid companyID) =>
            CallAsync<WSPeople>(
                methodName: "GetCompanyOwnerPilot",
                payload: new
                {
                    companyID   // JSON key “companyID”
                }
            );

        /// <summary>
        /// Returns a bare list of missions for companyID. Unlike
        /// GetCargoAndChartersAssignedToCompany, this result is typed as a list.
        /// </summary>
        public List<Mission> GetCompletedMissionsByCompanyID(Guid companyID) =>
            Call<List<Mission>>(
                methodName: "GetCompletedMissionsByCompanyID",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// Async twin of GetCompletedMissionsByCompanyID.
        /// </summary>
        public Task<List<Mission>> GetCompletedMissionsByCompanyIDAsync(Guid companyID) =>
            CallAsync<List<Mission>>(
                methodName: "GetCompletedMissionsByCompanyID",
                payload: new
                {
                    companyID  // JSON key “companyID”
                }
            );

        /// <summary>
        /// The literal GetCurrenHumanFlight matches the method name letter for letter, and as
        /// elsewhere only the literal reaches Call. Returns a single Flight inside
        /// WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<Flight> GetCurrenHumanFlight(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<Flight>>(
                methodName: "GetCurrenHumanFlight",
                payload: new
                {
                    access,      // JSON key “access”
                    companyId       // JSON key “companyId”
                }
            );

        /// <summary>
        /// Async twin of GetCurrenHumanFlight, with the same literal.
        /// </summary>
        public Task<WSBrariTecResult<Flight>> GetCurrenHumanFlightAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<Flight>>(
                methodName: "GetCurrenHumanFlight",
                payload: new
                {
                    access,    // JSON key “access”
                    companyId    // JSON key “companyId”
                }
            );

        /// <summary>
        /// The schedule comes back inside WSBrariTecResult.
        /// </summary>
        public WSBrariTecResult<FreelanceRouteSchedule> GetCurrentFreelanceRouteSchedule(AccessParams access, Guid companyId) =>
            Call<WSBrariTecResult<FreelanceRouteSchedule>>(
                methodName: "GetCurrentFreelanceRouteSchedule",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId      // JSON key “companyId”
                }
            );
        /// <summary>
        /// Async twin of GetCurrentFreelanceRouteSchedule; the schedule stays inside
        /// WSBrariTecResult.
        /// </summary>
        public Task<WSBrariTecResult<FreelanceRouteSchedule>> GetCurrentFreelanceRouteScheduleAsync(AccessParams access, Guid companyId) =>
            CallAsync<WSBrariTecResult<FreelanceRouteSchedule>>(
                methodName: "GetCurrentFreelanceRouteSchedule",
                payload: new
                {
                    access,     // JSON key “access”
                    companyId      // JSON key “companyId”
                }
            );
    }
}
