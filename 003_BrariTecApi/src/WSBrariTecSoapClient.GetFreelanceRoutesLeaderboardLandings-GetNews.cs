#pragma warning disable 1591

namespace BrariTec.Api {
    
    public partial class WSBrariTecSoapClient : BrariTec.Api.RestShimBase {
        
        /// <summary>
        /// This method is not marked async and hands back the Task from CallAsync directly. An
        /// exception that CallAsync throws before producing its task therefore reaches the caller
        /// at once instead of through the task. It sends the same access and companyId members as
        /// the Landings pair below, differing only in the operation string, so a mistyped string
        /// would reach a different operation with no compile-time error.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>> GetFreelanceRoutesLeaderboardCreditsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>>("GetFreelanceRoutesLeaderboardCredits", new { access, companyId });
        }
        
        /// <summary>
        /// In the blocking form, the calling thread waits inside Call for the result. This
        /// operation string must stay equal to the one in the Async version below, because only
        /// these two literals tie the pair to the same remote operation.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>> GetFreelanceRoutesLeaderboardLandings(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>>("GetFreelanceRoutesLeaderboardLandings", new { access, companyId });
        }
        
        /// <summary>
        /// This is the same operation with the same anonymous object as the blocking version; only
        /// the helper differs. Renaming a parameter here without renaming it in the other version
        /// would make the two send differently named members.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>> GetFreelanceRoutesLeaderboardLandingsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FreelanceRouteLeaderboardEntry>>>("GetFreelanceRoutesLeaderboardLandings", new { access, companyId });
        }
        
        /// <summary>
        /// The payload is a plain string inside the wrapper, so any formatting of the display text
        /// comes from the remote side; this method adds none. airportId joins access and companyId
        /// as a third member.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.String> GetFuelAvailabilityDisplay(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.String>>("GetFuelAvailabilityDisplay", new { access, companyId, airportId });
        }
        
        /// <summary>
        /// This is the Task-returning form of GetFuelAvailabilityDisplay, with the same three
        /// members and the same string payload type.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.String>> GetFuelAvailabilityDisplayAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.String>>("GetFuelAvailabilityDisplay", new { access, companyId, airportId });
        }
        
        /// <summary>
        /// amount is a decimal and is passed on unchanged, with no rounding, sign check or range
        /// check. For example, -1.5 or 0 reaches Call exactly as passed. The quotation comes back
        /// as a VADeleteShareHolderQuotation inside the wrapper.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.VADeleteShareHolderQuotation> GetGiveSharesBackQuotation(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid shareholderId, decimal amount) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.VADeleteShareHolderQuotation>>("GetGiveSharesBackQuotation", new { access, companyId, shareholderId, amount });
        }
        
        /// <summary>
        /// This is the async form of the quotation request. It builds the anonymous object from the
        /// same four parameters in the same order.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.VADeleteShareHolderQuotation>> GetGiveSharesBackQuotationAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid shareholderId, decimal amount) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.VADeleteShareHolderQuotation>>("GetGiveSharesBackQuotation", new { access, companyId, shareholderId, amount });
        }
        
        /// <summary>
        /// The result type, a List of MissionType inside WSBrariTecResult, is the same one
        /// GetMissionTypes uses further down. The operation string is the only difference between
        /// the two calls.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>> GetHalloweenMissionTypes(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>>("GetHalloweenMissionTypes", new { access, companyId });
        }
        
        /// <summary>
        /// This is the Task-returning form of GetHalloweenMissionTypes, sending access and
        /// companyId.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>> GetHalloweenMissionTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>>("GetHalloweenMissionTypes", new { access, companyId });
        }
        
        /// <summary>
        /// The four doubles are passed on unchecked. A rangeMin larger than rangeMax, a negative
        /// range or a NaN coordinate all reach Call as given. The anonymous object's members follow
        /// the parameter order: access, companyId, lat, lng, rangeMin, rangeMax.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.IncidentLocation>> GetIncidentLocations(BrariTec.Api.AccessParams access, System.Guid companyId, double lat, double lng, double rangeMin, double rangeMax) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.IncidentLocation>>>("GetIncidentLocations", new { access, companyId, lat, lng, rangeMin, rangeMax });
        }
        
        /// <summary>
        /// This is the async form of GetIncidentLocations, with the same six members, also
        /// unchecked.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.IncidentLocation>>> GetIncidentLocationsAsync(BrariTec.Api.AccessParams access, System.Guid companyId, double lat, double lng, double rangeMin, double rangeMax) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.IncidentLocation>>>("GetIncidentLocations", new { access, companyId, lat, lng, rangeMin, rangeMax });
        }
        
        /// <summary>
        /// This overload uses the two-argument WSBrariTecResult, carrying two company lists in one
        /// response. Its type arguments must stay identical in the sync and async versions.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Company>, System.Collections.Generic.List<BrariTec.Api.Company>> GetIndustryLeaderboards(BrariTec.Api.AccessParams access, System.Guid companyId) {
            // Both type arguments are List of Company, so the types give a caller no help in
            // telling the two lists apart. A caller must rely on the member names of the
            // two-argument WSBrariTecResult to pick the right one.
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Company>, System.Collections.Generic.List<BrariTec.Api.Company>>>("GetIndustryLeaderboards", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Company>, System.Collections.Generic.List<BrariTec.Api.Company>>> GetIndustryLeaderboardsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            // The Task result repeats the two-argument wrapper type of the blocking version
            // exactly.
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Company>, System.Collections.Generic.List<BrariTec.Api.Company>>>("GetIndustryLeaderboards", new { access, companyId });
        }
        
        public System.Collections.Generic.List<BrariTec.Api.Flight> GetLastFlights(System.Guid worldId, int count) {
            // This returns a bare list with no WSBrariTecResult wrapper and no credentials; only
            // worldId and count are sent. The count is passed through unchecked, so zero or
            // negative values reach the service as given.
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetLastFlights", new { worldId, count });
        }
        
        /// <summary>
        /// The async form sends the same worldId and count members and also returns the bare list,
        /// so switching between the two forms does not change the shape the caller gets back.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Flight>> GetLastFlightsAsync(System.Guid worldId, int count) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Flight>>("GetLastFlights", new { worldId, count });
        }
        
        /// <summary>
        /// The result is a single Flight in the wrapper rather than a list. The method adds no
        /// handling for the case where no freelance flight exists, so whatever the wrapper carries
        /// for that case goes straight to the caller.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight> GetLastFreelanceFlight(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>>("GetLastFreelanceFlight", new { access, companyId });
        }
        
        /// <summary>
        /// This is the Task-returning form of GetLastFreelanceFlight, with the same access and
        /// companyId members.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>> GetLastFreelanceFlightAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Flight>>("GetLastFreelanceFlight", new { access, companyId });
        }
        
        /// <summary>
        /// The aircraft types come back wrapped, and this method does not look inside the wrapper
        /// before returning it.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.AircraftType>> GetLastUsedAircraftTypes(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.AircraftType>>>("GetLastUsedAircraftTypes", new { access, companyId });
        }
        
        /// <summary>
        /// This is the async form of GetLastUsedAircraftTypes.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.AircraftType>>> GetLastUsedAircraftTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.AircraftType>>>("GetLastUsedAircraftTypes", new { access, companyId });
        }
        
        /// <summary>
        /// Only companyID is sent, spelled with a capital D, and no AccessParams are passed. The
        /// member name comes straight from the parameter name, so renaming the parameter to
        /// companyId would change what Call receives.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Loan> GetLoansByCompany(System.Guid companyID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Loan>>("GetLoansByCompany", new { companyID });
        }
        
        /// <summary>
        /// This is the async form of GetLoansByCompany, sending the same single companyID member
        /// and returning a bare list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Loan>> GetLoansByCompanyAsync(System.Guid companyID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Loan>>("GetLoansByCompany", new { companyID });
        }
        
        public BrariTec.Api.WSGetLoansProposalResult GetLoansProposal(System.Guid companyID) {
            // The result type is the operation-specific WSGetLoansProposalResult rather than
            // WSBrariTecResult, so its status fields are not read the same way as in the wrapped
            // calls.
            return this.Call<BrariTec.Api.WSGetLoansProposalResult>("GetLoansProposal", new { companyID });
        }
        
        /// <summary>
        /// The async form returns the same dedicated WSGetLoansProposalResult type and sends the
        /// same single companyID member.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSGetLoansProposalResult> GetLoansProposalAsync(System.Guid companyID) {
            return this.CallAsync<BrariTec.Api.WSGetLoansProposalResult>("GetLoansProposal", new { companyID });
        }
        
        /// <summary>
        /// Only worldId is sent, and a bare FuelPrice comes back. As in every method here, the
        /// operation string is the method name verbatim.
        /// </summary>
        public BrariTec.Api.FuelPrice GetLocallDealerFuelPrice(System.Guid worldId) {
            return this.Call<BrariTec.Api.FuelPrice>("GetLocallDealerFuelPrice", new { worldId });
        }
        
        /// <summary>
        /// This is the async form of GetLocallDealerFuelPrice, sending worldId alone.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.FuelPrice> GetLocallDealerFuelPriceAsync(System.Guid worldId) {
            return this.CallAsync<BrariTec.Api.FuelPrice>("GetLocallDealerFuelPrice", new { worldId });
        }
        
        /// <summary>
        /// The five GetLogsBy methods that follow share one shape. Each takes a single id
        /// parameter, returns a bare List of Log, and sends one member named after that parameter:
        /// aircraftID, airportID, companyID, flightID or peopleID, each ending in a capital D.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Log> GetLogsByAircraftID(System.Guid aircraftID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByAircraftID", new { aircraftID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Log>> GetLogsByAircraftIDAsync(System.Guid aircraftID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByAircraftID", new { aircraftID });
        }
        
        /// <summary>
        /// This follows the GetLogsByAircraftID pattern, with airportID as the only member.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Log> GetLogsByAirportID(System.Guid airportID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByAirportID", new { airportID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Log>> GetLogsByAirportIDAsync(System.Guid airportID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByAirportID", new { airportID });
        }
        
        /// <summary>
        /// This follows the same log pattern, keyed by companyID alone and without credentials,
        /// even though the wrapped calls pair companyId with AccessParams.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Log> GetLogsByCompanyID(System.Guid companyID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByCompanyID", new { companyID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Log>> GetLogsByCompanyIDAsync(System.Guid companyID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByCompanyID", new { companyID });
        }
        
        /// <summary>
        /// This follows the same log pattern, with flightID as the only member.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Log> GetLogsByFlightID(System.Guid flightID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByFlightID", new { flightID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Log>> GetLogsByFlightIDAsync(System.Guid flightID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByFlightID", new { flightID });
        }
        
        /// <summary>
        /// This follows the same log pattern, with peopleID as the only member.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Log> GetLogsByPeopleID(System.Guid peopleID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByPeopleID", new { peopleID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Log>> GetLogsByPeopleIDAsync(System.Guid peopleID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Log>>("GetLogsByPeopleID", new { peopleID });
        }
        
        /// <summary>
        /// Four members are sent: access, companyId, machineTypeShortId and airportId.
        /// machineTypeShortId is passed as its BrariTec.Api.MachineTypeShortId value without
        /// conversion, and the forecast comes back as one Machine inside the wrapper.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.Machine> GetMachineEffiencyForecast(BrariTec.Api.AccessParams access, System.Guid companyId, BrariTec.Api.MachineTypeShortId machineTypeShortId, System.Guid airportId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Machine>>("GetMachineEffiencyForecast", new { access, companyId, machineTypeShortId, airportId });
        }
        
        /// <summary>
        /// This is the async form of GetMachineEffiencyForecast, with the same four members in the
        /// same order.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Machine>> GetMachineEffiencyForecastAsync(BrariTec.Api.AccessParams access, System.Guid companyId, BrariTec.Api.MachineTypeShortId machineTypeShortId, System.Guid airportId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Machine>>("GetMachineEffiencyForecast", new { access, companyId, machineTypeShortId, airportId });
        }
        
        /// <summary>
        /// This returns a wrapped list of MachineType for the company, using the same access and
        /// companyId pair as the leaderboard calls.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MachineType>> GetMachineTypes(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MachineType>>>("GetMachineTypes", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MachineType>>> GetMachineTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MachineType>>>("GetMachineTypes", new { access, companyId });
        }
        
        /// <summary>
        /// Here the credentials parameter is named accessParams rather than access, so the
        /// anonymous object carries a member named accessParams. The result is a bare List of Mail
        /// even though credentials are sent.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Mail> GetMailsForCompany(BrariTec.Api.AccessParams accessParams, System.Guid companyId) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Mail>>("GetMailsForCompany", new { accessParams, companyId });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Mail>> GetMailsForCompanyAsync(BrariTec.Api.AccessParams accessParams, System.Guid companyId) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Mail>>("GetMailsForCompany", new { accessParams, companyId });
        }
        
        /// <summary>
        /// Three ids are sent and no AccessParams. The casing is mixed: companyId and
        /// aircraftTypeId end in a lower-case d, while aircraftID ends in a capital D, and the
        /// anonymous object keeps each name as written.
        /// </summary>
        public BrariTec.Api.MaintenanceCostsData GetMaintenanceDataForAircraft(System.Guid companyId, System.Guid aircraftID, System.Guid aircraftTypeId) {
            return this.Call<BrariTec.Api.MaintenanceCostsData>("GetMaintenanceDataForAircraft", new { companyId, aircraftID, aircraftTypeId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.MaintenanceCostsData> GetMaintenanceDataForAircraftAsync(System.Guid companyId, System.Guid aircraftID, System.Guid aircraftTypeId) {
            return this.CallAsync<BrariTec.Api.MaintenanceCostsData>("GetMaintenanceDataForAircraft", new { companyId, aircraftID, aircraftTypeId });
        }
        
        /// <summary>
        /// This returns a wrapped list of FBO for airportId. By contrast, GetNearestFBOs and
        /// GetMyFBOs below return FBO lists unwrapped and without AccessParams.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FBO>> GetMaintenanceFBOsAtAirport(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FBO>>>("GetMaintenanceFBOsAtAirport", new { access, companyId, airportId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FBO>>> GetMaintenanceFBOsAtAirportAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid airportId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.FBO>>>("GetMaintenanceFBOsAtAirport", new { access, companyId, airportId });
        }
        
        public BrariTec.Api.WSGetMaintenanceInfosForAircraftResult GetMaintenanceInfosForAircraft(System.Guid aircraftId) {
            // Like GetLoansProposal, this returns a dedicated result class instead of
            // WSBrariTecResult. The key is "aircraftId" with a lower-case d.
            return this.Call<BrariTec.Api.WSGetMaintenanceInfosForAircraftResult>("GetMaintenanceInfosForAircraft", new { aircraftId });
        }
        
        /// <summary>
        /// This is the async form, sending the same lower-case aircraftId member and returning the
        /// same dedicated result type.
        /// </summary>
        public System.Threading.Tasks.Task<BrariTec.Api.WSGetMaintenanceInfosForAircraftResult> GetMaintenanceInfosForAircraftAsync(System.Guid aircraftId) {
            return this.CallAsync<BrariTec.Api.WSGetMaintenanceInfosForAircraftResult>("GetMaintenanceInfosForAircraft", new { aircraftId });
        }
        
        /// <summary>
        /// lat and lng are passed on as doubles with no range check, so values outside -90..90 or
        /// -180..180 reach Call unchanged. One MapSurfaceType comes back in the wrapper.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.MapSurfaceType> GetMapSurfaceType(BrariTec.Api.AccessParams access, System.Guid companyId, double lat, double lng) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MapSurfaceType>>("GetMapSurfaceType", new { access, companyId, lat, lng });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MapSurfaceType>> GetMapSurfaceTypeAsync(BrariTec.Api.AccessParams access, System.Guid companyId, double lat, double lng) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MapSurfaceType>>("GetMapSurfaceType", new { access, companyId, lat, lng });
        }
        
        /// <summary>
        /// This fetches one Merchandise by merchandiseId. The Guid is not checked here, so
        /// Guid.Empty is sent as is.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.Merchandise> GetMerchandise(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid merchandiseId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Merchandise>>("GetMerchandise", new { access, companyId, merchandiseId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Merchandise>> GetMerchandiseAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid merchandiseId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.Merchandise>>("GetMerchandise", new { access, companyId, merchandiseId });
        }
        
        /// <summary>
        /// This returns a wrapped list of MerchandiseTransport, sent with the usual access and
        /// companyId members.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseTransport>> GetMerchandiseTransports(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseTransport>>>("GetMerchandiseTransports", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseTransport>>> GetMerchandiseTransportsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseTransport>>>("GetMerchandiseTransports", new { access, companyId });
        }
        
        /// <summary>
        /// The member is named shortId because the parameter is. Its MerchandiseTypeShortId value
        /// is passed on without conversion, and a single MerchandiseType comes back in the wrapper,
        /// whereas GetMerchandiseTypes below returns the whole list.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<BrariTec.Api.MerchandiseType> GetMerchandiseType(BrariTec.Api.AccessParams access, System.Guid companyId, BrariTec.Api.MerchandiseTypeShortId shortId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MerchandiseType>>("GetMerchandiseType", new { access, companyId, shortId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MerchandiseType>> GetMerchandiseTypeAsync(BrariTec.Api.AccessParams access, System.Guid companyId, BrariTec.Api.MerchandiseTypeShortId shortId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<BrariTec.Api.MerchandiseType>>("GetMerchandiseType", new { access, companyId, shortId });
        }
        
        /// <summary>
        /// This returns every MerchandiseType as a wrapped list and takes no type selector, unlike
        /// GetMerchandiseType above.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseType>> GetMerchandiseTypes(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseType>>>("GetMerchandiseTypes", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseType>>> GetMerchandiseTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MerchandiseType>>>("GetMerchandiseTypes", new { access, companyId });
        }
        
        /// <summary>
        /// This filters by resourceTypeId, a Guid, and returns Merchandise entries rather than
        /// MerchandiseType entries, inside a WSBrariTecResult.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Merchandise>> GetMerchandisesToBuy(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid resourceTypeId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Merchandise>>>("GetMerchandisesToBuy", new { access, companyId, resourceTypeId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Merchandise>>> GetMerchandisesToBuyAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid resourceTypeId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Merchandise>>>("GetMerchandisesToBuy", new { access, companyId, resourceTypeId });
        }
        
        /// <summary>
        /// This overload returns byte[] directly, with no WSBrariTecResult wrapper, so no result
        /// status travels with the bytes.
        /// </summary>
        public byte[] GetMetars(System.Nullable<System.DateTime> date, System.Collections.Generic.List<string> icaos) {
            // A null date goes into the anonymous object as null. icaos is stored there as the
            // same List reference, so this method neither copies the list nor checks it for null,
            // empty or duplicate entries.
            return this.Call<byte[]>("GetMetars", new { date, icaos });
        }
        
        public System.Threading.Tasks.Task<byte[]> GetMetarsAsync(System.Nullable<System.DateTime> date, System.Collections.Generic.List<string> icaos) {
            // The async form sends the same date and icaos members and returns the same raw byte[]
            // result.
            return this.CallAsync<byte[]>("GetMetars", new { date, icaos });
        }
        
        public BrariTec.Api.Mission GetMissionByID(System.Guid missionID) {
            // The key is "missionID" with a capital D, and the mission comes back unwrapped,
            // without a WSBrariTecResult.
            return this.Call<BrariTec.Api.Mission>("GetMissionByID", new { missionID });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.Mission> GetMissionByIDAsync(System.Guid missionID) {
            // This is the async form of GetMissionByID, sending the same capital-D missionID
            // member and returning the same unwrapped Mission.
            return this.CallAsync<BrariTec.Api.Mission>("GetMissionByID", new { missionID });
        }
        
        /// <summary>
        /// This returns a wrapped list of MissionFlightTrack for the company, with the standard
        /// access and companyId members.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionFlightTrack>> GetMissionFlightTracks(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionFlightTrack>>>("GetMissionFlightTracks", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionFlightTrack>>> GetMissionFlightTracksAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionFlightTrack>>>("GetMissionFlightTracks", new { access, companyId });
        }
        
        /// <summary>
        /// The result type is the same as GetHalloweenMissionTypes near the top; the two differ
        /// only in the operation string.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>> GetMissionTypes(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>>("GetMissionTypes", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>> GetMissionTypesAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.MissionType>>>("GetMissionTypes", new { access, companyId });
        }
        
        /// <summary>
        /// Only aircraftID is sent, and a bare List of Mission comes back. GetMissionsInAircraft
        /// below, by contrast, takes credentials and wraps its list.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Mission> GetMissionsByAircraftID(System.Guid aircraftID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetMissionsByAircraftID", new { aircraftID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Mission>> GetMissionsByAircraftIDAsync(System.Guid aircraftID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetMissionsByAircraftID", new { aircraftID });
        }
        
        /// <summary>
        /// This takes AccessParams yet returns a bare list. Its id member is companyID with a
        /// capital D, unlike the companyId used by the wrapped calls.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Mission> GetMissionsByCompanyID(BrariTec.Api.AccessParams access, System.Guid companyID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetMissionsByCompanyID", new { access, companyID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Mission>> GetMissionsByCompanyIDAsync(BrariTec.Api.AccessParams access, System.Guid companyID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Mission>>("GetMissionsByCompanyID", new { access, companyID });
        }
        
        /// <summary>
        /// This returns a wrapped list of Mission for aircraftId, sent together with access and
        /// companyId.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>> GetMissionsInAircraft(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetMissionsInAircraft", new { access, companyId, aircraftId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>> GetMissionsInAircraftAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetMissionsInAircraft", new { access, companyId, aircraftId });
        }
        
        /// <summary>
        /// This has the same shape as GetMissionsInAircraft, with freelanceAircraftId as the third
        /// member instead of aircraftId.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>> GetMissionsLinkedToFreelanceAircraft(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid freelanceAircraftId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetMissionsLinkedToFreelanceAircraft", new { access, companyId, freelanceAircraftId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>> GetMissionsLinkedToFreelanceAircraftAsync(BrariTec.Api.AccessParams access, System.Guid companyId, System.Guid freelanceAircraftId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Mission>>>("GetMissionsLinkedToFreelanceAircraft", new { access, companyId, freelanceAircraftId });
        }
        
        /// <summary>
        /// The payload comes back wrapped in WSBrariTecResult but as raw bytes, so the caller decodes
        /// the content. The flag is sent under the key "onlyPartnersAndVAMembers".
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<byte[]> GetMultiplayerMapData(BrariTec.Api.AccessParams accessParams, System.Guid companyId, bool onlyPartnersAndVAMembers) {
            // As in GetMailsForCompany, the credentials are named accessParams rather than access,
            // because the anonymous member takes the parameter's name.
            return this.Call<BrariTec.Api.WSBrariTecResult<byte[]>>("GetMultiplayerMapData", new { accessParams, companyId, onlyPartnersAndVAMembers });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<byte[]>> GetMultiplayerMapDataAsync(BrariTec.Api.AccessParams accessParams, System.Guid companyId, bool onlyPartnersAndVAMembers) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<byte[]>>("GetMultiplayerMapData", new { accessParams, companyId, onlyPartnersAndVAMembers });
        }
        
        /// <summary>
        /// This returns a wrapped list of Contract, sent with access and companyId.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Contract>> GetMyContracts(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Contract>>>("GetMyContracts", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Contract>>> GetMyContractsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Contract>>>("GetMyContracts", new { access, companyId });
        }
        
        /// <summary>
        /// Only companyID is sent, and a bare List of WSPeople comes back; no AccessParams are
        /// involved.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.WSPeople> GetMyEmployees(System.Guid companyID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.WSPeople>>("GetMyEmployees", new { companyID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.WSPeople>> GetMyEmployeesAsync(System.Guid companyID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.WSPeople>>("GetMyEmployees", new { companyID });
        }
        
        /// <summary>
        /// This returns a bare List of FBO for companyID alone, whereas GetMaintenanceFBOsAtAirport
        /// above returns FBOs wrapped and needs credentials.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.FBO> GetMyFBOs(System.Guid companyID) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetMyFBOs", new { companyID });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.FBO>> GetMyFBOsAsync(System.Guid companyID) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetMyFBOs", new { companyID });
        }
        
        /// <summary>
        /// This takes AccessParams but returns a bare List of Company with no WSBrariTecResult
        /// around it. GetMyOnlineFriends below has exactly the same shape.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Company> GetMyFriends(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Company>>("GetMyFriends", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Company>> GetMyFriendsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Company>>("GetMyFriends", new { access, companyId });
        }
        
        /// <summary>
        /// The parameters and result type match GetMyFriends; only the operation string differs.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.Company> GetMyOnlineFriends(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.Company>>("GetMyOnlineFriends", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.Company>> GetMyOnlineFriendsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.Company>>("GetMyOnlineFriends", new { access, companyId });
        }
        
        /// <summary>
        /// This returns a bare List of SocialMapping, sent with access and companyId.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.SocialMapping> GetMySocialMappings(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.SocialMapping>>("GetMySocialMappings", new { access, companyId });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.SocialMapping>> GetMySocialMappingsAsync(BrariTec.Api.AccessParams access, System.Guid companyId) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.SocialMapping>>("GetMySocialMappings", new { access, companyId });
        }
        
        /// <summary>
        /// This is the only method in the file whose anonymous object holds AccessParams and
        /// nothing else. No company id is sent, so the only thing this call tells the remote side
        /// is the credentials.
        /// </summary>
        public BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Tour>> GetMyTours(BrariTec.Api.AccessParams access) {
            return this.Call<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Tour>>>("GetMyTours", new { access });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Tour>>> GetMyToursAsync(BrariTec.Api.AccessParams access) {
            return this.CallAsync<BrariTec.Api.WSBrariTecResult<System.Collections.Generic.List<BrariTec.Api.Tour>>>("GetMyTours", new { access });
        }
        
        /// <summary>
        /// The members here are named latitude and longitude, not the lat and lng used by
        /// GetIncidentLocations and GetMapSurfaceType, and the two spellings cannot be unified
        /// without changing what Call receives. No credentials are sent, and a single Airport comes
        /// back unwrapped.
        /// </summary>
        public BrariTec.Api.Airport GetNearestAirport(double latitude, double longitude, System.Guid worldId) {
            return this.Call<BrariTec.Api.Airport>("GetNearestAirport", new { latitude, longitude, worldId });
        }
        
        public System.Threading.Tasks.Task<BrariTec.Api.Airport> GetNearestAirportAsync(double latitude, double longitude, System.Guid worldId) {
            return this.CallAsync<BrariTec.Api.Airport>("GetNearestAirport", new { latitude, longitude, worldId });
        }
        
        /// <summary>
        /// distanceInNM is an int, so fractional distances cannot be expressed, and zero or
        /// negative values are passed on unchecked. The members mix companyId, with a lower-case d,
        /// and airportID, with a capital D.
        /// </summary>
        public System.Collections.Generic.List<BrariTec.Api.FBO> GetNearestFBOs(System.Guid companyId, System.Guid airportID, int distanceInNM) {
            return this.Call<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetNearestFBOs", new { companyId, airportID, distanceInNM });
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<BrariTec.Api.FBO>> GetNearestFBOsAsync(System.Guid companyId, System.Guid airportID, int distanceInNM) {
            return this.CallAsync<System.Collections.Generic.List<BrariTec.Api.FBO>>("GetNearestFBOs", new { companyId, airportID, distanceInNM });
        }
        
        public System.Collections.Generic.List<BrariTec.Api.News> GetNews() {
            // The method has no parameters, so null is passed in place of an anonymous object.
            // This is the only call in the file made that way.
            return this.Call<System.Collections.Generic.List<BrariTec.Api.News>>("GetNews", null);
        }
    }
}

#pragma warning restore 1591
