/*
 * Implements the authentication service interface as thin forwarders. Each operation has a
 * blocking method and a Task-returning Async twin, and both pass the same operation name and
 * anonymous object to Call or CallAsync with the reply type. The anonymous object's property names
 * come from the C# parameter names and are the argument names sent, so renaming a parameter or the
 * operation string changes the request. No method checks or alters its arguments or the reply.
 */
using System;
using System.ServiceModel;

namespace BrariTec.Api.Auth
{
    /// <summary>
    /// JSON client of the authentication service: each operation POSTs its arguments, named as in
    /// IBrariTecAuthenticationWS, to "/api/" plus the operation name on the endpoint's authority, and
    /// returns the service's reply as it comes.
    /// </summary>
    public class BrariTecAuthenticationWSClient : RestShimBase, IBrariTecAuthenticationWS
    {
        /// <summary>
        /// endpointConfigurationName is ignored; only the scheme, host and port of remoteAddress
        /// are kept, as for WSBrariTecSoapClient.
        /// </summary>
        public BrariTecAuthenticationWSClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(remoteAddress.Uri.GetLeftPart(UriPartial.Authority))
        {
        }

        /// <summary>
        /// Sends the caller's WSParams under the name p and returns the boolean result wrapper
        /// unchanged.
        /// </summary>
        public WSResultOfboolean StartFreeTrialPeriod(WSParams p)
        {
            return this.Call<WSResultOfboolean>("StartFreeTrialPeriod", new { p });
        }

        /// <summary>
        /// Same request as StartFreeTrialPeriod; the Task completes with the reply, and waiting on
        /// it is left to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<WSResultOfboolean> StartFreeTrialPeriodAsync(WSParams p)
        {
            return this.CallAsync<WSResultOfboolean>("StartFreeTrialPeriod", new { p });
        }

        /// <summary>
        /// The generic argument is the type Call produces the reply as, and the compiler keeps it
        /// equal to the interface's return type.
        /// </summary>
        public WSResultOfGetSubscriptionStatusResult1CxopnDW GetSubscriptionStatus(WSParams p)
        {
            return this.Call<WSResultOfGetSubscriptionStatusResult1CxopnDW>("GetSubscriptionStatus", new { p });
        }

        public System.Threading.Tasks.Task<WSResultOfGetSubscriptionStatusResult1CxopnDW> GetSubscriptionStatusAsync(WSParams p)
        {
            return this.CallAsync<WSResultOfGetSubscriptionStatusResult1CxopnDW>("GetSubscriptionStatus", new { p });
        }

        /// <summary>
        /// Takes user and badge ids with no access parameters; the anonymous object has the
        /// properties userId and badgeId.
        /// </summary>
        public WSResultOfboolean AddBadge(System.Guid userId, System.Guid badgeId)
        {
            return this.Call<WSResultOfboolean>("AddBadge", new { userId, badgeId });
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> AddBadgeAsync(System.Guid userId, System.Guid badgeId)
        {
            return this.CallAsync<WSResultOfboolean>("AddBadge", new { userId, badgeId });
        }

        /// <summary>
        /// Sends the AccessParams under the name access, which every access-taking operation here
        /// uses except TransferFreelance24HPass, which uses accessParams.
        /// </summary>
        public WSResultOfBadge1CxopnDW CreateOrUpdateBadge(AccessParams access, Badge badge)
        {
            return this.Call<WSResultOfBadge1CxopnDW>("CreateOrUpdateBadge", new { access, badge });
        }

        public System.Threading.Tasks.Task<WSResultOfBadge1CxopnDW> CreateOrUpdateBadgeAsync(AccessParams access, Badge badge)
        {
            return this.CallAsync<WSResultOfBadge1CxopnDW>("CreateOrUpdateBadge", new { access, badge });
        }

        /// <summary>
        /// pass and count are sent as given; count is not checked for sign or size here.
        /// </summary>
        public WSResultOfboolean IncreaseTotalHumanFlightsCount(string pass, int count)
        {
            return this.Call<WSResultOfboolean>("IncreaseTotalHumanFlightsCount", new { pass, count });
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> IncreaseTotalHumanFlightsCountAsync(string pass, int count)
        {
            return this.CallAsync<WSResultOfboolean>("IncreaseTotalHumanFlightsCount", new { pass, count });
        }

        /// <summary>
        /// With no arguments, null is passed instead of an empty object, as in the other
        /// parameterless operations.
        /// </summary>
        public WSResultOfint GetTotalHumanFlightsCount()
        {
            return this.Call<WSResultOfint>("GetTotalHumanFlightsCount", null);
        }

        public System.Threading.Tasks.Task<WSResultOfint> GetTotalHumanFlightsCountAsync()
        {
            return this.CallAsync<WSResultOfint>("GetTotalHumanFlightsCount", null);
        }

        public WSResultOfNewsItems GetLatestNews(int count)
        {
            return this.Call<WSResultOfNewsItems>("GetLatestNews", new { count });
        }

        public System.Threading.Tasks.Task<WSResultOfNewsItems> GetLatestNewsAsync(int count)
        {
            return this.CallAsync<WSResultOfNewsItems>("GetLatestNews", new { count });
        }

        public WSResultOfboolean IsUnderMaintenance()
        {
            return this.Call<WSResultOfboolean>("IsUnderMaintenance", null);
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> IsUnderMaintenanceAsync()
        {
            return this.CallAsync<WSResultOfboolean>("IsUnderMaintenance", null);
        }

        /// <summary>
        /// Same form as IncreaseTotalHumanFlightsCount: a string named pass plus the value, here
        /// the bool maintenance.
        /// </summary>
        public WSResultOfboolean UpdateIsUnderMaintenance(string pass, bool maintenance)
        {
            return this.Call<WSResultOfboolean>("UpdateIsUnderMaintenance", new { pass, maintenance });
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> UpdateIsUnderMaintenanceAsync(string pass, bool maintenance)
        {
            return this.CallAsync<WSResultOfboolean>("UpdateIsUnderMaintenance", new { pass, maintenance });
        }

        /// <summary>
        /// Returns only a date wrapper; the feedback items themselves come from GetFeedbackItems.
        /// </summary>
        public WSResultOfdateTime GetFeedbackItemsLastUpdate(AccessParams access)
        {
            return this.Call<WSResultOfdateTime>("GetFeedbackItemsLastUpdate", new { access });
        }

        public System.Threading.Tasks.Task<WSResultOfdateTime> GetFeedbackItemsLastUpdateAsync(AccessParams access)
        {
            return this.CallAsync<WSResultOfdateTime>("GetFeedbackItemsLastUpdate", new { access });
        }

        public WSResultOfArrayOfAircraftChangeRequest1CxopnDW GetDisplayAircraftChangeRequests()
        {
            return this.Call<WSResultOfArrayOfAircraftChangeRequest1CxopnDW>("GetDisplayAircraftChangeRequests", null);
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequest1CxopnDW> GetDisplayAircraftChangeRequestsAsync()
        {
            return this.CallAsync<WSResultOfArrayOfAircraftChangeRequest1CxopnDW>("GetDisplayAircraftChangeRequests", null);
        }

        /// <summary>
        /// aircraftTypeHash is sent under that exact name, as in GetAircraftChangeRequests and
        /// GetMyAircraftChangeRequestVotes.
        /// </summary>
        public WSResultOfAircraftChangeRequest1CxopnDW GetApprovedNotActivatedRequest(string aircraftTypeHash)
        {
            return this.Call<WSResultOfAircraftChangeRequest1CxopnDW>("GetApprovedNotActivatedRequest", new { aircraftTypeHash });
        }

        public System.Threading.Tasks.Task<WSResultOfAircraftChangeRequest1CxopnDW> GetApprovedNotActivatedRequestAsync(string aircraftTypeHash)
        {
            return this.CallAsync<WSResultOfAircraftChangeRequest1CxopnDW>("GetApprovedNotActivatedRequest", new { aircraftTypeHash });
        }

        public WSResultOfboolean AddAircraftChangeRequest(AccessParams access, AircraftChangeRequest request)
        {
            return this.Call<WSResultOfboolean>("AddAircraftChangeRequest", new { access, request });
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> AddAircraftChangeRequestAsync(AccessParams access, AircraftChangeRequest request)
        {
            return this.CallAsync<WSResultOfboolean>("AddAircraftChangeRequest", new { access, request });
        }

        /// <summary>
        /// value is sent as any int; VoteForFeedbackItem sends its vote the same way, with its id
        /// under feedbackItemId.
        /// </summary>
        public WSResultOfAircraftChangeRequest1CxopnDW VoteForAircraftChangeRequest(AccessParams access, System.Guid aircraftChangeRequestId, int value)
        {
            return this.Call<WSResultOfAircraftChangeRequest1CxopnDW>("VoteForAircraftChangeRequest", new { access, aircraftChangeRequestId, value });
        }

        public System.Threading.Tasks.Task<WSResultOfAircraftChangeRequest1CxopnDW> VoteForAircraftChangeRequestAsync(AccessParams access, System.Guid aircraftChangeRequestId, int value)
        {
            return this.CallAsync<WSResultOfAircraftChangeRequest1CxopnDW>("VoteForAircraftChangeRequest", new { access, aircraftChangeRequestId, value });
        }

        public WSResultOfArrayOfAircraftChangeRequest1CxopnDW GetAircraftChangeRequests(string aircraftTypeHash)
        {
            return this.Call<WSResultOfArrayOfAircraftChangeRequest1CxopnDW>("GetAircraftChangeRequests", new { aircraftTypeHash });
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequest1CxopnDW> GetAircraftChangeRequestsAsync(string aircraftTypeHash)
        {
            return this.CallAsync<WSResultOfArrayOfAircraftChangeRequest1CxopnDW>("GetAircraftChangeRequests", new { aircraftTypeHash });
        }

        public WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW GetMyAircraftChangeRequestVotes(AccessParams access, string aircraftTypeHash)
        {
            return this.Call<WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW>("GetMyAircraftChangeRequestVotes", new { access, aircraftTypeHash });
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW> GetMyAircraftChangeRequestVotesAsync(AccessParams access, string aircraftTypeHash)
        {
            return this.CallAsync<WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW>("GetMyAircraftChangeRequestVotes", new { access, aircraftTypeHash });
        }

        public WSResultOfArrayOfAircraftAddonX8_Suw_PVS GetAircraftAddonsToModerate()
        {
            return this.Call<WSResultOfArrayOfAircraftAddonX8_Suw_PVS>("GetAircraftAddonsToModerate", null);
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfAircraftAddonX8_Suw_PVS> GetAircraftAddonsToModerateAsync()
        {
            return this.CallAsync<WSResultOfArrayOfAircraftAddonX8_Suw_PVS>("GetAircraftAddonsToModerate", null);
        }

        public WSResultOfboolean VoteForFeedbackItem(AccessParams access, System.Guid feedbackItemId, int value)
        {
            return this.Call<WSResultOfboolean>("VoteForFeedbackItem", new { access, feedbackItemId, value });
        }

        public System.Threading.Tasks.Task<WSResultOfboolean> VoteForFeedbackItemAsync(AccessParams access, System.Guid feedbackItemId, int value)
        {
            return this.CallAsync<WSResultOfboolean>("VoteForFeedbackItem", new { access, feedbackItemId, value });
        }

        public WSResultOfArrayOfFeedbackItemVote1CxopnDW GetMyFeedbackItemVotes(AccessParams access)
        {
            return this.Call<WSResultOfArrayOfFeedbackItemVote1CxopnDW>("GetMyFeedbackItemVotes", new { access });
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfFeedbackItemVote1CxopnDW> GetMyFeedbackItemVotesAsync(AccessParams access)
        {
            return this.CallAsync<WSResultOfArrayOfFeedbackItemVote1CxopnDW>("GetMyFeedbackItemVotes", new { access });
        }

        public WSResultOfArrayOfFeedbackItem1CxopnDW GetFeedbackItems(AccessParams access)
        {
            return this.Call<WSResultOfArrayOfFeedbackItem1CxopnDW>("GetFeedbackItems", new { access });
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfFeedbackItem1CxopnDW> GetFeedbackItemsAsync(AccessParams access)
        {
            return this.CallAsync<WSResultOfArrayOfFeedbackItem1CxopnDW>("GetFeedbackItems", new { access });
        }

        /// <summary>
        /// userId is optional; when omitted, the anonymous object still has a userId property,
        /// holding null.
        /// </summary>
        public WSResultOfArrayOfBadge1CxopnDW GetUserBadges(AccessParams access, System.Nullable<System.Guid> userId = null)
        {
            return this.Call<WSResultOfArrayOfBadge1CxopnDW>("GetUserBadges", new { access, userId });
        }

        public System.Threading.Tasks.Task<WSResultOfArrayOfBadge1CxopnDW> GetUserBadgesAsync(AccessParams access, System.Nullable<System.Guid> userId = null)
        {
            return this.CallAsync<WSResultOfArrayOfBadge1CxopnDW>("GetUserBadges", new { access, userId });
        }

        /// <summary>
        /// The parameter is named register1, but the object renames it to register, so the name
        /// sent matches RegisterAsync's, where the plain parameter name already gives register.
        /// </summary>
        public RegisterResult Register(RegisterParams register1)
        {
            return this.Call<RegisterResult>("Register", new { register = register1 });
        }

        public System.Threading.Tasks.Task<RegisterResult> RegisterAsync(RegisterParams register)
        {
            return this.CallAsync<RegisterResult>("Register", new { register });
        }

        /// <summary>
        /// Same renaming as Register, with login1 sent as login; the reply's AccessParams is what
        /// later calls pass as access.
        /// </summary>
        public LoginResult Login(LoginParams login1)
        {
            return this.Call<LoginResult>("Login", new { login = login1 });
        }

        public System.Threading.Tasks.Task<LoginResult> LoginAsync(LoginParams login)
        {
            return this.CallAsync<LoginResult>("Login", new { login });
        }

        /// <summary>
        /// The reply is the base WSResult, with no data beyond it.
        /// </summary>
        public WSResult UpdateUser(UpdateUserParams update)
        {
            return this.Call<WSResult>("UpdateUser", new { update });
        }

        public System.Threading.Tasks.Task<WSResult> UpdateUserAsync(UpdateUserParams update)
        {
            return this.CallAsync<WSResult>("UpdateUser", new { update });
        }

        public GetUserInfosResult GetUserInfos(GetUserInfosParams p)
        {
            return this.Call<GetUserInfosResult>("GetUserInfos", new { p });
        }

        public System.Threading.Tasks.Task<GetUserInfosResult> GetUserInfosAsync(GetUserInfosParams p)
        {
            return this.CallAsync<GetUserInfosResult>("GetUserInfos", new { p });
        }

        public WSResult CheckAccessParams(WSParams p)
        {
            return this.Call<WSResult>("CheckAccessParams", new { p });
        }

        public System.Threading.Tasks.Task<WSResult> CheckAccessParamsAsync(WSParams p)
        {
            return this.CallAsync<WSResult>("CheckAccessParams", new { p });
        }

        public GetUsersResult GetUsers(GetUsersParams p)
        {
            return this.Call<GetUsersResult>("GetUsers", new { p });
        }

        public System.Threading.Tasks.Task<GetUsersResult> GetUsersAsync(GetUsersParams p)
        {
            return this.CallAsync<GetUsersResult>("GetUsers", new { p });
        }

        /// <summary>
        /// DeleteUserParams, like ActivateKeyParams and ResetPasswordParams, declares no members of
        /// its own, so p carries what WSParams holds.
        /// </summary>
        public WSResult DeleteUser(DeleteUserParams p)
        {
            return this.Call<WSResult>("DeleteUser", new { p });
        }

        public System.Threading.Tasks.Task<WSResult> DeleteUserAsync(DeleteUserParams p)
        {
            return this.CallAsync<WSResult>("DeleteUser", new { p });
        }

        /// <summary>
        /// ForgetPasswordParams adds DirectoryId and Email to WSParams, and both travel inside p.
        /// </summary>
        public WSResult ForgetPassword(ForgetPasswordParams p)
        {
            return this.Call<WSResult>("ForgetPassword", new { p });
        }

        public System.Threading.Tasks.Task<WSResult> ForgetPasswordAsync(ForgetPasswordParams p)
        {
            return this.CallAsync<WSResult>("ForgetPassword", new { p });
        }

        public WSResult ActivateKey(ActivateKeyParams p)
        {
            return this.Call<WSResult>("ActivateKey", new { p });
        }

        public System.Threading.Tasks.Task<WSResult> ActivateKeyAsync(ActivateKeyParams p)
        {
            return this.CallAsync<WSResult>("ActivateKey", new { p });
        }

        public GetActivatedKeysResult GetActivatedKeys(WSParams p)
        {
            return this.Call<GetActivatedKeysResult>("GetActivatedKeys", new { p });
        }

        public System.Threading.Tasks.Task<GetActivatedKeysResult> GetActivatedKeysAsync(WSParams p)
        {
            return this.CallAsync<GetActivatedKeysResult>("GetActivatedKeys", new { p });
        }

        public WSResult ResetPassword(ResetPasswordParams p)
        {
            return this.Call<WSResult>("ResetPassword", new { p });
        }

        public System.Threading.Tasks.Task<WSResult> ResetPasswordAsync(ResetPasswordParams p)
        {
            return this.CallAsync<WSResult>("ResetPassword", new { p });
        }

        /// <summary>
        /// Returns GetSubscriptionStatusResult itself rather than a WSResultOf wrapper, and takes a
        /// key string with the user id.
        /// </summary>
        public GetSubscriptionStatusResult GetSubscriptionEndDateAdmin(string key, System.Guid userId)
        {
            return this.Call<GetSubscriptionStatusResult>("GetSubscriptionEndDateAdmin", new { key, userId });
        }

        public System.Threading.Tasks.Task<GetSubscriptionStatusResult> GetSubscriptionEndDateAdminAsync(string key, System.Guid userId)
        {
            return this.CallAsync<GetSubscriptionStatusResult>("GetSubscriptionEndDateAdmin", new { key, userId });
        }

        /// <summary>
        /// Here the key is sent as adminKey, unlike key in GetSubscriptionEndDateAdmin and pass in
        /// the count and maintenance operations.
        /// </summary>
        public WSResultOfConsumeFreelancePassResult1CxopnDW ConsumeFreelancePassIfNeeded(string adminKey, System.Guid userId)
        {
            return this.Call<WSResultOfConsumeFreelancePassResult1CxopnDW>("ConsumeFreelancePassIfNeeded", new { adminKey, userId });
        }

        public System.Threading.Tasks.Task<WSResultOfConsumeFreelancePassResult1CxopnDW> ConsumeFreelancePassIfNeededAsync(string adminKey, System.Guid userId)
        {
            return this.CallAsync<WSResultOfConsumeFreelancePassResult1CxopnDW>("ConsumeFreelancePassIfNeeded", new { adminKey, userId });
        }

        /// <summary>
        /// quantity is an int passed as is; accessParams, toUserId and quantity are the names sent.
        /// </summary>
        public WSResultOfint TransferFreelance24HPass(AccessParams accessParams, System.Guid toUserId, int quantity)
        {
            return this.Call<WSResultOfint>("TransferFreelance24HPass", new { accessParams, toUserId, quantity });
        }

        /// <summary>
        /// Task twin of TransferFreelance24HPass with identical property names; the two must change
        /// together.
        /// </summary>
        public System.Threading.Tasks.Task<WSResultOfint> TransferFreelance24HPassAsync(AccessParams accessParams, System.Guid toUserId, int quantity)
        {
            return this.CallAsync<WSResultOfint>("TransferFreelance24HPass", new { accessParams, toUserId, quantity });
        }
    }
}
