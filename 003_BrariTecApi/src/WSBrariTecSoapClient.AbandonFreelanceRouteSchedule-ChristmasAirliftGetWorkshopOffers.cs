#pragma warning disable 1591

namespace BrariTec.Api {
    
    
    public partial class WSBrariTecSoapClient : RestShimBase {
        public WSBrariTecSoapClient() : 
                base("") {
        }
        
        public WSBrariTecSoapClient(string endpointConfigurationName) : 
                base("") {
        }
        
        /// <summary>
        /// The string address reaches the base unchanged, so any path in it is kept. The
        /// EndpointAddress overloads below keep only the scheme, host and port.
        /// </summary>
        public WSBrariTecSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(remoteAddress) {
        }
        
        /// <summary>
        /// GetLeftPart with UriPartial.Authority keeps the scheme, user info, host and port and
        /// drops the path, query and fragment. A URI with scheme https, host h, port 8443 and path
        /// /svc/a therefore gives the base only the https, h and 8443 part. A null remoteAddress
        /// throws NullReferenceException here, before the base constructor runs.
        /// </summary>
        public WSBrariTecSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(remoteAddress.Uri.GetLeftPart(System.UriPartial.Authority)) {
        }
        
        /// <summary>
        /// Reduces remoteAddress to its authority part exactly as the overload above does, so both
        /// constructors give the same base address for the same EndpointAddress.
        /// </summary>
        public WSBrariTecSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(remoteAddress.Uri.GetLeftPart(System.UriPartial.Authority)) {
        }
        /// <summary>
        /// Sends the operation name AbandonFreelanceRouteSchedule with properties access, companyId
        /// and scheduleId. The left-hand names in the anonymous object are fixed text, so renaming
        /// a C# parameter changes only the value side and leaves the argument name handed to Call
        /// as it was.
        /// </summary>
        public WSBrariTecResult<bool> AbandonFreelanceRouteSchedule(AccessParams access, System.Guid companyId, System.Guid scheduleId) {
            return this.Call<WSBrariTecResult<bool>>("AbandonFreelanceRouteSchedule", new {
                        access = access,
                        companyId = companyId,
                        scheduleId = scheduleId});
        }
        
        /// <summary>
        /// Uses the same operation-name literal and the same property names as the blocking
        /// AbandonFreelanceRouteSchedule, so a change to one must be made to both. The Task from
        /// CallAsync is returned without await, so this method adds no state machine. Anything
        /// CallAsync throws before it returns a Task reaches the caller directly, not through the
        /// Task.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> AbandonFreelanceRouteScheduleAsync(AccessParams access, System.Guid companyId, System.Guid scheduleId) {
            return this.CallAsync<WSBrariTecResult<bool>>("AbandonFreelanceRouteSchedule", new {
                        access = access,
                        companyId = companyId,
                        scheduleId = scheduleId});
        }
        
        /// <summary>
        /// AbandonRace and AbandonTour share a shape and a result type, ActivityStatus inside
        /// WSBrariTecResult. They differ only in the operation name and in the id property: raceId
        /// here, tourId there.
        /// </summary>
        public WSBrariTecResult<ActivityStatus> AbandonRace(AccessParams access, System.Guid companyId, System.Guid raceId) {
            return this.Call<WSBrariTecResult<ActivityStatus>>("AbandonRace", new {
                        access = access,
                        companyId = companyId,
                        raceId = raceId});
        }
        
        /// <summary>
        /// Mirrors AbandonRace. If the result type of either is changed, the Task type argument
        /// here must change with it, or the two wrappers return different shapes.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<ActivityStatus>> AbandonRaceAsync(AccessParams access, System.Guid companyId, System.Guid raceId) {
            return this.CallAsync<WSBrariTecResult<ActivityStatus>>("AbandonRace", new {
                        access = access,
                        companyId = companyId,
                        raceId = raceId});
        }
        
        public WSBrariTecResult<ActivityStatus> AbandonTour(AccessParams access, System.Guid companyId, System.Guid tourId) {
            return this.Call<WSBrariTecResult<ActivityStatus>>("AbandonTour", new {
                        access = access,
                        companyId = companyId,
                        tourId = tourId});
        }
        
        /// <summary>
        /// Same pattern as AbandonRaceAsync, with tourId as the third property in place of raceId.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<ActivityStatus>> AbandonTourAsync(AccessParams access, System.Guid companyId, System.Guid tourId) {
            return this.CallAsync<WSBrariTecResult<ActivityStatus>>("AbandonTour", new {
                        access = access,
                        companyId = companyId,
                        tourId = tourId});
        }
        
        /// <summary>
        /// The anonymous object lists its properties in parameter order: access, mission,
        /// companyId, aircraftTypeId, airportId. The Mission instance sits in the bundle as a
        /// reference to the caller's object.
        /// </summary>
        public WSBrariTecResult<Aircraft> AcceptFreelanceJob(AccessParams access, Mission mission, System.Guid companyId, System.Guid aircraftTypeId, System.Guid airportId) {
            return this.Call<WSBrariTecResult<Aircraft>>("AcceptFreelanceJob", new {
                        access = access,
                        mission = mission,
                        companyId = companyId,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId});
        }
        
        /// <summary>
        /// The Task version of AcceptFreelanceJob, returning the same wrapped Aircraft.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<Aircraft>> AcceptFreelanceJobAsync(AccessParams access, Mission mission, System.Guid companyId, System.Guid aircraftTypeId, System.Guid airportId) {
            return this.CallAsync<WSBrariTecResult<Aircraft>>("AcceptFreelanceJob", new {
                        access = access,
                        mission = mission,
                        companyId = companyId,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId});
        }
        
        /// <summary>
        /// Unlike most operations here, the access argument travels under the property name
        /// accessParams. The left-hand name is what the anonymous object exposes, so switching
        /// between access and accessParams changes the argument name handed to Call.
        /// </summary>
        public WSBrariTecResult AcceptFreelanceMail(AccessParams accessParams, Mail mail) {
            return this.Call<WSBrariTecResult>("AcceptFreelanceMail", new {
                        accessParams = accessParams,
                        mail = mail});
        }
        
        /// <summary>
        /// Keeps the accessParams spelling of the blocking AcceptFreelanceMail. The result is the
        /// non-generic WSBrariTecResult, so it carries no typed value.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult> AcceptFreelanceMailAsync(AccessParams accessParams, Mail mail) {
            return this.CallAsync<WSBrariTecResult>("AcceptFreelanceMail", new {
                        accessParams = accessParams,
                        mail = mail});
        }
        
        /// <summary>
        /// The whole FreelanceRouteSchedule object goes into the bundle, whereas
        /// AbandonFreelanceRouteSchedule above sends only the scheduleId Guid.
        /// </summary>
        public WSBrariTecResult<Aircraft> AcceptFreelanceRouteSchedule(AccessParams access, System.Guid companyId, FreelanceRouteSchedule schedule) {
            return this.Call<WSBrariTecResult<Aircraft>>("AcceptFreelanceRouteSchedule", new {
                        access = access,
                        companyId = companyId,
                        schedule = schedule});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<Aircraft>> AcceptFreelanceRouteScheduleAsync(AccessParams access, System.Guid companyId, FreelanceRouteSchedule schedule) {
            return this.CallAsync<WSBrariTecResult<Aircraft>>("AcceptFreelanceRouteSchedule", new {
                        access = access,
                        companyId = companyId,
                        schedule = schedule});
        }
        
        /// <summary>
        /// Uses accessParams again, and places mission after companyId, whereas AcceptFreelanceJob
        /// places mission second.
        /// </summary>
        public WSBrariTecResult<bool> AcceptMission(AccessParams accessParams, System.Guid companyId, Mission mission) {
            return this.Call<WSBrariTecResult<bool>>("AcceptMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        mission = mission});
        }
        
        /// <summary>
        /// The Task counterpart of AcceptMission, with identical names and order.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> AcceptMissionAsync(AccessParams accessParams, System.Guid companyId, Mission mission) {
            return this.CallAsync<WSBrariTecResult<bool>>("AcceptMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        mission = mission});
        }
        
        /// <summary>
        /// This returns a bare bool rather than a WSBrariTecResult wrapper, so a caller cannot tell a
        /// refusal from any other false result through this return value.
        /// </summary>
        public bool AcceptOutsourceMission(AccessParams accessParams, System.Guid companyId, System.Guid assignedWorkId) {
            // The type argument bool is what Call is asked to produce. Switching it to a wrapper
            // type would change this public signature and every caller of it.
            return this.Call<bool>("AcceptOutsourceMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        assignedWorkId = assignedWorkId});
        }
        
        /// <summary>
        /// The bare bool result matches the blocking AcceptOutsourceMission. It has no
        /// WSBrariTecResult wrapper.
        /// </summary>
        public System.Threading.Tasks.Task<bool> AcceptOutsourceMissionAsync(AccessParams accessParams, System.Guid companyId, System.Guid assignedWorkId) {
            return this.CallAsync<bool>("AcceptOutsourceMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        assignedWorkId = assignedWorkId});
        }
        
        /// <summary>
        /// Takes an aircraftId as well as the mission, unlike AcceptMission, and sends the argument
        /// as access rather than accessParams.
        /// </summary>
        public WSBrariTecResult<bool> AcceptReturnJob(AccessParams access, System.Guid companyId, System.Guid aircraftId, Mission mission) {
            return this.Call<WSBrariTecResult<bool>>("AcceptReturnJob", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId,
                        mission = mission});
        }
        
        /// <summary>
        /// The Task version of AcceptReturnJob; its four property names must stay identical to the
        /// blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> AcceptReturnJobAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId, Mission mission) {
            return this.CallAsync<WSBrariTecResult<bool>>("AcceptReturnJob", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId,
                        mission = mission});
        }
        
        /// <summary>
        /// This response type is not wrapped in WSBrariTecResult, so failure reporting depends on how
        /// the WSGetCompanyBalanceSheet type itself is shaped.
        /// </summary>
        public WSGetCompanyBalanceSheet AccountGetCompanyBalanceSheet(AccessParams access, System.Guid companyId) {
            return this.Call<WSGetCompanyBalanceSheet>("AccountGetCompanyBalanceSheet", new {
                        access = access,
                        companyId = companyId});
        }
        
        public System.Threading.Tasks.Task<WSGetCompanyBalanceSheet> AccountGetCompanyBalanceSheetAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSGetCompanyBalanceSheet>("AccountGetCompanyBalanceSheet", new {
                        access = access,
                        companyId = companyId});
        }
        
        /// <summary>
        /// The returned type is named for the operation and is not a WSBrariTecResult, the same as
        /// the balance-sheet and income operations beside it.
        /// </summary>
        public WSGetCompanyCashFlow AccountGetCompanyCashFlow(AccessParams access, System.Guid companyId) {
            return this.Call<WSGetCompanyCashFlow>("AccountGetCompanyCashFlow", new {
                        access = access,
                        companyId = companyId});
        }
        
        public System.Threading.Tasks.Task<WSGetCompanyCashFlow> AccountGetCompanyCashFlowAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSGetCompanyCashFlow>("AccountGetCompanyCashFlow", new {
                        access = access,
                        companyId = companyId});
        }
        
        /// <summary>
        /// startDate and endDate go into the bundle as DateTime values exactly as passed, with
        /// their Kind untouched. This method does no ordering check, so a start later than the end
        /// is handed on as it is.
        /// </summary>
        public WSGetCompanyIncomes AccountGetCompanyIncomes(AccessParams access, System.Guid companyId, System.DateTime startDate, System.DateTime endDate) {
            return this.Call<WSGetCompanyIncomes>("AccountGetCompanyIncomes", new {
                        access = access,
                        companyId = companyId,
                        startDate = startDate,
                        endDate = endDate});
        }
        
        /// <summary>
        /// The Task counterpart of AccountGetCompanyIncomes, using the same startDate and endDate
        /// property names.
        /// </summary>
        public System.Threading.Tasks.Task<WSGetCompanyIncomes> AccountGetCompanyIncomesAsync(AccessParams access, System.Guid companyId, System.DateTime startDate, System.DateTime endDate) {
            return this.CallAsync<WSGetCompanyIncomes>("AccountGetCompanyIncomes", new {
                        access = access,
                        companyId = companyId,
                        startDate = startDate,
                        endDate = endDate});
        }
        
        /// <summary>
        /// No companyId is sent here, only access and the TourRating object, and the wrapped result
        /// is a string.
        /// </summary>
        public WSBrariTecResult<string> AddTourRating(AccessParams access, TourRating rating) {
            return this.Call<WSBrariTecResult<string>>("AddTourRating", new {
                        access = access,
                        rating = rating});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<string>> AddTourRatingAsync(AccessParams access, TourRating rating) {
            return this.CallAsync<WSBrariTecResult<string>>("AddTourRating", new {
                        access = access,
                        rating = rating});
        }
        
        /// <summary>
        /// This operation takes no AccessParams, only two Guids with airportId first, and it
        /// returns a bare bool. Call&lt;bool&gt; must therefore produce the plain value.
        /// </summary>
        public bool AirportIsCurrentlyOpen(System.Guid airportId, System.Guid companyId) {
            return this.Call<bool>("AirportIsCurrentlyOpen", new {
                        airportId = airportId,
                        companyId = companyId});
        }
        
        /// <summary>
        /// As with the blocking form, no access data is sent, so this call depends only on the two
        /// ids and on what the base holds.
        /// </summary>
        public System.Threading.Tasks.Task<bool> AirportIsCurrentlyOpenAsync(System.Guid airportId, System.Guid companyId) {
            return this.CallAsync<bool>("AirportIsCurrentlyOpen", new {
                        airportId = airportId,
                        companyId = companyId});
        }
        
        /// <summary>
        /// optionId is a nullable Guid and goes into the bundle as null when no option is given.
        /// index is an int passed without any range check in this method.
        /// </summary>
        public WSBrariTecResult<WSQuizAnswer> AnswerQuizQuestion(AccessParams access, System.Guid companyId, System.Guid sessionId, int index, System.Nullable<System.Guid> optionId) {
            return this.Call<WSBrariTecResult<WSQuizAnswer>>("AnswerQuizQuestion", new {
                        access = access,
                        companyId = companyId,
                        sessionId = sessionId,
                        index = index,
                        optionId = optionId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<WSQuizAnswer>> AnswerQuizQuestionAsync(AccessParams access, System.Guid companyId, System.Guid sessionId, int index, System.Nullable<System.Guid> optionId) {
            return this.CallAsync<WSBrariTecResult<WSQuizAnswer>>("AnswerQuizQuestion", new {
                        access = access,
                        companyId = companyId,
                        sessionId = sessionId,
                        index = index,
                        optionId = optionId});
        }
        
        /// <summary>
        /// boostTypeId is an AirportBoostShortId value and level is an int, both bundled as given.
        /// CancelAirportBoost below names the same airport and boost type but takes no level.
        /// </summary>
        public WSBrariTecResult<AirportBoost> BoostAirport(AccessParams access, System.Guid companyId, System.Guid airportId, AirportBoostShortId boostTypeId, int level) {
            return this.Call<WSBrariTecResult<AirportBoost>>("BoostAirport", new {
                        access = access,
                        companyId = companyId,
                        airportId = airportId,
                        boostTypeId = boostTypeId,
                        level = level});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<AirportBoost>> BoostAirportAsync(AccessParams access, System.Guid companyId, System.Guid airportId, AirportBoostShortId boostTypeId, int level) {
            return this.CallAsync<WSBrariTecResult<AirportBoost>>("BoostAirport", new {
                        access = access,
                        companyId = companyId,
                        airportId = airportId,
                        boostTypeId = boostTypeId,
                        level = level});
        }
        
        /// <summary>
        /// The argument names aircraftID, companyID and peopleID end in upper-case ID, while
        /// BuyAircraftWithSeatsConfiguration spells them with Id. Each spelling belongs to its own
        /// operation and must stay as written. tpToAircraft is a bool sent beside the ids.
        /// </summary>
        public WSBuyAircraftResult BuyAircraft(AccessParams accessParams, System.Guid aircraftID, System.Guid companyID, System.Guid peopleID, System.Guid aircraftTypeId, System.Guid airportId, bool tpToAircraft) {
            return this.Call<WSBuyAircraftResult>("BuyAircraft", new {
                        accessParams = accessParams,
                        aircraftID = aircraftID,
                        companyID = companyID,
                        peopleID = peopleID,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId,
                        tpToAircraft = tpToAircraft});
        }
        
        /// <summary>
        /// Keeps the upper-case ID spellings of the blocking BuyAircraft, so the two wrappers send
        /// the same argument names.
        /// </summary>
        public System.Threading.Tasks.Task<WSBuyAircraftResult> BuyAircraftAsync(AccessParams accessParams, System.Guid aircraftID, System.Guid companyID, System.Guid peopleID, System.Guid aircraftTypeId, System.Guid airportId, bool tpToAircraft) {
            return this.CallAsync<WSBuyAircraftResult>("BuyAircraft", new {
                        accessParams = accessParams,
                        aircraftID = aircraftID,
                        companyID = companyID,
                        peopleID = peopleID,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId,
                        tpToAircraft = tpToAircraft});
        }
        
        /// <summary>
        /// Ten properties are bundled in parameter order. ecoSeats, busSeats and firstSeats are
        /// ints with no check here, so a layout of 120, 20 and 8 sends exactly those three numbers.
        /// </summary>
        public WSBrariTecResult<Aircraft> BuyAircraftWithSeatsConfiguration(AccessParams access, System.Guid aircraftId, System.Guid companyId, System.Guid peopleId, System.Guid aircraftTypeId, System.Guid airportId, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats) {
            return this.Call<WSBrariTecResult<Aircraft>>("BuyAircraftWithSeatsConfiguration", new {
                        access = access,
                        aircraftId = aircraftId,
                        companyId = companyId,
                        peopleId = peopleId,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId,
                        tpToAircraft = tpToAircraft,
                        ecoSeats = ecoSeats,
                        busSeats = busSeats,
                        firstSeats = firstSeats});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<Aircraft>> BuyAircraftWithSeatsConfigurationAsync(AccessParams access, System.Guid aircraftId, System.Guid companyId, System.Guid peopleId, System.Guid aircraftTypeId, System.Guid airportId, bool tpToAircraft, int ecoSeats, int busSeats, int firstSeats) {
            return this.CallAsync<WSBrariTecResult<Aircraft>>("BuyAircraftWithSeatsConfiguration", new {
                        access = access,
                        aircraftId = aircraftId,
                        companyId = companyId,
                        peopleId = peopleId,
                        aircraftTypeId = aircraftTypeId,
                        airportId = airportId,
                        tpToAircraft = tpToAircraft,
                        ecoSeats = ecoSeats,
                        busSeats = busSeats,
                        firstSeats = firstSeats});
        }
        
        /// <summary>
        /// fuelType is a plain int and gallons a double. Neither is converted or bounded here, so a
        /// value such as 150.5 gallons is forwarded unrounded.
        /// </summary>
        public WSBrariTecResult BuyFuelContainerAtFBO(AccessParams accessParams, System.Guid companyId, System.Guid fboId, int fuelType, double gallons) {
            return this.Call<WSBrariTecResult>("BuyFuelContainerAtFBO", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        fboId = fboId,
                        fuelType = fuelType,
                        gallons = gallons});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult> BuyFuelContainerAtFBOAsync(AccessParams accessParams, System.Guid companyId, System.Guid fboId, int fuelType, double gallons) {
            return this.CallAsync<WSBrariTecResult>("BuyFuelContainerAtFBO", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        fboId = fboId,
                        fuelType = fuelType,
                        gallons = gallons});
        }
        
        /// <summary>
        /// The two fuel quantities are sent as separate doubles, fuel100LLQuantity and
        /// fuelJetQuantity, and nothing here merges or derives them. peopleID and fboID keep the
        /// upper-case ID spelling.
        /// </summary>
        public WSBuyFuelFromLocalDealerResult BuyFuelFromLocalDealer(AccessParams accessParams, System.Guid peopleID, System.Guid fboID, double fuel100LLQuantity, double fuelJetQuantity) {
            return this.Call<WSBuyFuelFromLocalDealerResult>("BuyFuelFromLocalDealer", new {
                        accessParams = accessParams,
                        peopleID = peopleID,
                        fboID = fboID,
                        fuel100LLQuantity = fuel100LLQuantity,
                        fuelJetQuantity = fuelJetQuantity});
        }
        
        public System.Threading.Tasks.Task<WSBuyFuelFromLocalDealerResult> BuyFuelFromLocalDealerAsync(AccessParams accessParams, System.Guid peopleID, System.Guid fboID, double fuel100LLQuantity, double fuelJetQuantity) {
            return this.CallAsync<WSBuyFuelFromLocalDealerResult>("BuyFuelFromLocalDealer", new {
                        accessParams = accessParams,
                        peopleID = peopleID,
                        fboID = fboID,
                        fuel100LLQuantity = fuel100LLQuantity,
                        fuelJetQuantity = fuelJetQuantity});
        }
        
        /// <summary>
        /// Returns WSBrariTecResult of bool, whereas BuyRentedAircraft below returns
        /// WSBuyAircraftResult and places aircraftId before companyId.
        /// </summary>
        public WSBrariTecResult<bool> BuyLeasedAircraft(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<WSBrariTecResult<bool>>("BuyLeasedAircraft", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> BuyLeasedAircraftAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<WSBrariTecResult<bool>>("BuyLeasedAircraft", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        /// <summary>
        /// quantity is an int handed on unchecked. resourceId names what is bought, whereas
        /// BuyMerchandiseWithUnlimitedSupply takes a merchandiseTypeId and an airportId instead.
        /// </summary>
        public WSBrariTecResult<Merchandise> BuyMerchandise(AccessParams access, System.Guid companyId, System.Guid resourceId, int quantity) {
            return this.Call<WSBrariTecResult<Merchandise>>("BuyMerchandise", new {
                        access = access,
                        companyId = companyId,
                        resourceId = resourceId,
                        quantity = quantity});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<Merchandise>> BuyMerchandiseAsync(AccessParams access, System.Guid companyId, System.Guid resourceId, int quantity) {
            return this.CallAsync<WSBrariTecResult<Merchandise>>("BuyMerchandise", new {
                        access = access,
                        companyId = companyId,
                        resourceId = resourceId,
                        quantity = quantity});
        }
        
        /// <summary>
        /// Sends five properties, with airportId between merchandiseTypeId and quantity. The result
        /// is a wrapped bool rather than the Merchandise that BuyMerchandise returns.
        /// </summary>
        public WSBrariTecResult<bool> BuyMerchandiseWithUnlimitedSupply(AccessParams access, System.Guid companyId, System.Guid merchandiseTypeId, System.Guid airportId, int quantity) {
            return this.Call<WSBrariTecResult<bool>>("BuyMerchandiseWithUnlimitedSupply", new {
                        access = access,
                        companyId = companyId,
                        merchandiseTypeId = merchandiseTypeId,
                        airportId = airportId,
                        quantity = quantity});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> BuyMerchandiseWithUnlimitedSupplyAsync(AccessParams access, System.Guid companyId, System.Guid merchandiseTypeId, System.Guid airportId, int quantity) {
            return this.CallAsync<WSBrariTecResult<bool>>("BuyMerchandiseWithUnlimitedSupply", new {
                        access = access,
                        companyId = companyId,
                        merchandiseTypeId = merchandiseTypeId,
                        airportId = airportId,
                        quantity = quantity});
        }
        
        /// <summary>
        /// Uses accessParams and the Id spelling, unlike BuyAircraft's ID, although both return
        /// WSBuyAircraftResult.
        /// </summary>
        public WSBuyAircraftResult BuyRentedAircraft(AccessParams accessParams, System.Guid aircraftId, System.Guid companyId) {
            return this.Call<WSBuyAircraftResult>("BuyRentedAircraft", new {
                        accessParams = accessParams,
                        aircraftId = aircraftId,
                        companyId = companyId});
        }
        
        public System.Threading.Tasks.Task<WSBuyAircraftResult> BuyRentedAircraftAsync(AccessParams accessParams, System.Guid aircraftId, System.Guid companyId) {
            return this.CallAsync<WSBuyAircraftResult>("BuyRentedAircraft", new {
                        accessParams = accessParams,
                        aircraftId = aircraftId,
                        companyId = companyId});
        }
        
        /// <summary>
        /// Returns a bare bool with no wrapper, like AirportIsCurrentlyOpen, but unlike that
        /// operation it sends access.
        /// </summary>
        public bool CanTeleportToAircraft(AccessParams access, System.Guid companyId) {
            return this.Call<bool>("CanTeleportToAircraft", new {
                        access = access,
                        companyId = companyId});
        }
        
        public System.Threading.Tasks.Task<bool> CanTeleportToAircraftAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<bool>("CanTeleportToAircraft", new {
                        access = access,
                        companyId = companyId});
        }
        
        /// <summary>
        /// Has the same argument shape as BuyLeasedAircraft and CheckRideAutoBuyFuel: access,
        /// companyId and aircraftId. Only the operation-name literal tells these calls apart, so a
        /// wrong literal reaches another operation with arguments that still look valid.
        /// </summary>
        public WSBrariTecResult<bool> CancelAircraftMaintenance(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<WSBrariTecResult<bool>>("CancelAircraftMaintenance", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> CancelAircraftMaintenanceAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<WSBrariTecResult<bool>>("CancelAircraftMaintenance", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        /// <summary>
        /// Sends boostTypeId as an AirportBoostShortId value alongside the airport, with no level.
        /// </summary>
        public WSBrariTecResult<bool> CancelAirportBoost(AccessParams access, System.Guid companyId, System.Guid airportId, AirportBoostShortId boostTypeId) {
            return this.Call<WSBrariTecResult<bool>>("CancelAirportBoost", new {
                        access = access,
                        companyId = companyId,
                        airportId = airportId,
                        boostTypeId = boostTypeId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> CancelAirportBoostAsync(AccessParams access, System.Guid companyId, System.Guid airportId, AirportBoostShortId boostTypeId) {
            return this.CallAsync<WSBrariTecResult<bool>>("CancelAirportBoost", new {
                        access = access,
                        companyId = companyId,
                        airportId = airportId,
                        boostTypeId = boostTypeId});
        }
        
        /// <summary>
        /// Identifies the target by demandId alone besides access and companyId, and returns a
        /// wrapped bool.
        /// </summary>
        public WSBrariTecResult<bool> CancelDemand(AccessParams access, System.Guid companyId, System.Guid demandId) {
            return this.Call<WSBrariTecResult<bool>>("CancelDemand", new {
                        access = access,
                        companyId = companyId,
                        demandId = demandId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> CancelDemandAsync(AccessParams access, System.Guid companyId, System.Guid demandId) {
            return this.CallAsync<WSBrariTecResult<bool>>("CancelDemand", new {
                        access = access,
                        companyId = companyId,
                        demandId = demandId});
        }
        
        /// <summary>
        /// CancelFlight returns nothing, so it uses the non-generic Call. eventsBytes is a byte
        /// array placed in the bundle as given, including a null.
        /// </summary>
        public void CancelFlight(AccessParams access, System.Guid companyId, System.Guid flightId, FlightCancelReason reason, byte[] eventsBytes) {
            this.Call("CancelFlight", new {
                        access = access,
                        companyId = companyId,
                        flightId = flightId,
                        reason = reason,
                        eventsBytes = eventsBytes});
        }
        
        /// <summary>
        /// CallAsync without a type argument yields a plain Task, so callers can await completion
        /// but get no value back.
        /// </summary>
        public System.Threading.Tasks.Task CancelFlightAsync(AccessParams access, System.Guid companyId, System.Guid flightId, FlightCancelReason reason, byte[] eventsBytes) {
            return this.CallAsync("CancelFlight", new {
                        access = access,
                        companyId = companyId,
                        flightId = flightId,
                        reason = reason,
                        eventsBytes = eventsBytes});
        }
        
        /// <summary>
        /// Reports through the non-generic WSBrariTecResult, while AcceptOutsourceMission for the
        /// same assignedWorkId returns a bare bool, so callers of the pair must handle both shapes.
        /// </summary>
        public WSBrariTecResult CancelOutsourceMission(AccessParams accessParams, System.Guid companyId, System.Guid assignedWorkId) {
            return this.Call<WSBrariTecResult>("CancelOutsourceMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        assignedWorkId = assignedWorkId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult> CancelOutsourceMissionAsync(AccessParams accessParams, System.Guid companyId, System.Guid assignedWorkId) {
            return this.CallAsync<WSBrariTecResult>("CancelOutsourceMission", new {
                        accessParams = accessParams,
                        companyId = companyId,
                        assignedWorkId = assignedWorkId});
        }
        
        /// <summary>
        /// start and end are shorter names than the startDate and endDate used by
        /// AccountGetCompanyIncomes. The names sent follow each method's own spelling.
        /// </summary>
        public WSGetCashFlowResult ChartsGetCashFlow(AccessParams access, System.Guid companyId, System.DateTime start, System.DateTime end) {
            return this.Call<WSGetCashFlowResult>("ChartsGetCashFlow", new {
                        access = access,
                        companyId = companyId,
                        start = start,
                        end = end});
        }
        
        public System.Threading.Tasks.Task<WSGetCashFlowResult> ChartsGetCashFlowAsync(AccessParams access, System.Guid companyId, System.DateTime start, System.DateTime end) {
            return this.CallAsync<WSGetCashFlowResult>("ChartsGetCashFlow", new {
                        access = access,
                        companyId = companyId,
                        start = start,
                        end = end});
        }
        
        /// <summary>
        /// airlineCode is a string sent without trimming or case change here, together with a
        /// worldId rather than a companyId.
        /// </summary>
        public WSBrariTecResult<CheckAirlineCodeAvailableResult> CheckAirlineCodeAvailable(AccessParams access, string airlineCode, System.Guid worldId) {
            return this.Call<WSBrariTecResult<CheckAirlineCodeAvailableResult>>("CheckAirlineCodeAvailable", new {
                        access = access,
                        airlineCode = airlineCode,
                        worldId = worldId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<CheckAirlineCodeAvailableResult>> CheckAirlineCodeAvailableAsync(AccessParams access, string airlineCode, System.Guid worldId) {
            return this.CallAsync<WSBrariTecResult<CheckAirlineCodeAvailableResult>>("CheckAirlineCodeAvailable", new {
                        access = access,
                        airlineCode = airlineCode,
                        worldId = worldId});
        }
        
        /// <summary>
        /// Same three-argument shape as CancelAircraftMaintenance; only the operation name differs.
        /// </summary>
        public WSBrariTecResult<bool> CheckRideAutoBuyFuel(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<WSBrariTecResult<bool>>("CheckRideAutoBuyFuel", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<bool>> CheckRideAutoBuyFuelAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<WSBrariTecResult<bool>>("CheckRideAutoBuyFuel", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        /// <summary>
        /// The result is the operation-specific WSCheckRideStartValidationResult, not a
        /// WSBrariTecResult, even though the arguments match CheckRideAutoBuyFuel.
        /// </summary>
        public WSCheckRideStartValidationResult CheckRideStartValidation(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.Call<WSCheckRideStartValidationResult>("CheckRideStartValidation", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        public System.Threading.Tasks.Task<WSCheckRideStartValidationResult> CheckRideStartValidationAsync(AccessParams access, System.Guid companyId, System.Guid aircraftId) {
            return this.CallAsync<WSCheckRideStartValidationResult>("CheckRideStartValidation", new {
                        access = access,
                        companyId = companyId,
                        aircraftId = aircraftId});
        }
        
        /// <summary>
        /// Sends only the version string and the x64 flag, with no AccessParams, so the caller
        /// needs no access data for this call.
        /// </summary>
        public WSBrariTecResult CheckVersion(string version, bool x64) {
            return this.Call<WSBrariTecResult>("CheckVersion", new {
                        version = version,
                        x64 = x64});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult> CheckVersionAsync(string version, bool x64) {
            return this.CallAsync<WSBrariTecResult>("CheckVersion", new {
                        version = version,
                        x64 = x64});
        }
        
        /// <summary>
        /// Same arguments and result type as CheckVersion; only the operation name CheckVersionVPK
        /// differs.
        /// </summary>
        public WSBrariTecResult CheckVersionVPK(string version, bool x64) {
            return this.Call<WSBrariTecResult>("CheckVersionVPK", new {
                        version = version,
                        x64 = x64});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult> CheckVersionVPKAsync(string version, bool x64) {
            return this.CallAsync<WSBrariTecResult>("CheckVersionVPK", new {
                        version = version,
                        x64 = x64});
        }
        
        /// <summary>
        /// Six properties are bundled. filters is a ChristmasAirliftSecretSantaFilters object,
        /// messageKey and hubIcao are strings, and withReturn is a bool, all forwarded as given.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftSecretSantaDraw> ChristmasAirliftDrawSecretSanta(AccessParams access, System.Guid companyId, ChristmasAirliftSecretSantaFilters filters, string messageKey, bool withReturn, string hubIcao) {
            return this.Call<WSBrariTecResult<ChristmasAirliftSecretSantaDraw>>("ChristmasAirliftDrawSecretSanta", new {
                        access = access,
                        companyId = companyId,
                        filters = filters,
                        messageKey = messageKey,
                        withReturn = withReturn,
                        hubIcao = hubIcao});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<ChristmasAirliftSecretSantaDraw>> ChristmasAirliftDrawSecretSantaAsync(AccessParams access, System.Guid companyId, ChristmasAirliftSecretSantaFilters filters, string messageKey, bool withReturn, string hubIcao) {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftSecretSantaDraw>>("ChristmasAirliftDrawSecretSanta", new {
                        access = access,
                        companyId = companyId,
                        filters = filters,
                        messageKey = messageKey,
                        withReturn = withReturn,
                        hubIcao = hubIcao});
        }
        
        /// <summary>
        /// With no arguments, the call passes null in place of an anonymous object. The byte array
        /// is returned as Call yields it, and any decoding is left to the caller.
        /// </summary>
        public byte[] ChristmasAirliftGetAirports() {
            return this.Call<byte[]>("ChristmasAirliftGetAirports", null);
        }
        
        /// <summary>
        /// Also passes null as its argument bundle and returns the raw bytes in a Task.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> ChristmasAirliftGetAirportsAsync() {
            return this.CallAsync<byte[]>("ChristmasAirliftGetAirports", null);
        }
        
        /// <summary>
        /// Only access is sent, with no companyId, and the result wraps a List of
        /// ChristmasAirliftFlight.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftFlight>> ChristmasAirliftGetFlights(AccessParams access) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftFlight>>>("ChristmasAirliftGetFlights", new {
                        access = access});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftFlight>>> ChristmasAirliftGetFlightsAsync(AccessParams access) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftFlight>>>("ChristmasAirliftGetFlights", new {
                        access = access});
        }
        
        /// <summary>
        /// hubIcao is a string forwarded unchanged with access and companyId, and the result wraps
        /// a List of ChristmasAirliftOffer.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftOffer>> ChristmasAirliftGetHubOffers(AccessParams access, System.Guid companyId, string hubIcao) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftOffer>>>("ChristmasAirliftGetHubOffers", new {
                        access = access,
                        companyId = companyId,
                        hubIcao = hubIcao});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftOffer>>> ChristmasAirliftGetHubOffersAsync(AccessParams access, System.Guid companyId, string hubIcao) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftOffer>>>("ChristmasAirliftGetHubOffers", new {
                        access = access,
                        companyId = companyId,
                        hubIcao = hubIcao});
        }
        
        /// <summary>
        /// Sends access and companyId and returns a wrapped ChristmasAirliftMyState.
        /// </summary>
        public WSBrariTecResult<ChristmasAirliftMyState> ChristmasAirliftGetMyState(AccessParams access, System.Guid companyId) {
            return this.Call<WSBrariTecResult<ChristmasAirliftMyState>>("ChristmasAirliftGetMyState", new {
                        access = access,
                        companyId = companyId});
        }
        
        public System.Threading.Tasks.Task<WSBrariTecResult<ChristmasAirliftMyState>> ChristmasAirliftGetMyStateAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSBrariTecResult<ChristmasAirliftMyState>>("ChristmasAirliftGetMyState", new {
                        access = access,
                        companyId = companyId});
        }
        
        /// <summary>
        /// Takes no arguments and passes null, like ChristmasAirliftGetAirports. It returns
        /// ChristmasAirliftState directly, with no WSBrariTecResult wrapper and no AccessParams.
        /// </summary>
        public ChristmasAirliftState ChristmasAirliftGetState() {
            return this.Call<ChristmasAirliftState>("ChristmasAirliftGetState", null);
        }
        
        public System.Threading.Tasks.Task<ChristmasAirliftState> ChristmasAirliftGetStateAsync() {
            return this.CallAsync<ChristmasAirliftState>("ChristmasAirliftGetState", null);
        }
        
        /// <summary>
        /// Takes access and companyId and returns a wrapped List of ChristmasAirliftWorkshopOffer,
        /// like ChristmasAirliftGetHubOffers but without a hub code.
        /// </summary>
        public WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftWorkshopOffer>> ChristmasAirliftGetWorkshopOffers(AccessParams access, System.Guid companyId) {
            return this.Call<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftWorkshopOffer>>>("ChristmasAirliftGetWorkshopOffers", new {
                        access = access,
                        companyId = companyId});
        }
        
        /// <summary>
        /// As with the other Task wrappers, this literal must match the blocking
        /// ChristmasAirliftGetWorkshopOffers so that both reach the same operation.
        /// </summary>
        public System.Threading.Tasks.Task<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftWorkshopOffer>>> ChristmasAirliftGetWorkshopOffersAsync(AccessParams access, System.Guid companyId) {
            return this.CallAsync<WSBrariTecResult<System.Collections.Generic.List<ChristmasAirliftWorkshopOffer>>>("ChristmasAirliftGetWorkshopOffers", new {
                        access = access,
                        companyId = companyId});
        }
    }
}
#pragma warning restore 1591
