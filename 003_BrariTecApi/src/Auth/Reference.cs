namespace BrariTec.Api.Auth {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AuthWS.IBrariTecAuthenticationWS")]
    public interface IBrariTecAuthenticationWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/StartFreeTrialPeriod", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/StartFreeTrialPeriodResponse")]
        WSResultOfboolean StartFreeTrialPeriod(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/StartFreeTrialPeriod", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/StartFreeTrialPeriodResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> StartFreeTrialPeriodAsync(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionStatus", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionStatusResponse")]
        WSResultOfGetSubscriptionStatusResult1CxopnDW GetSubscriptionStatus(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionStatus", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionStatusResponse")]
        System.Threading.Tasks.Task<WSResultOfGetSubscriptionStatusResult1CxopnDW> GetSubscriptionStatusAsync(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/AddBadge", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/AddBadgeResponse")]
        WSResultOfboolean AddBadge(System.Guid userId, System.Guid badgeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/AddBadge", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/AddBadgeResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> AddBadgeAsync(System.Guid userId, System.Guid badgeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/CreateOrUpdateBadge", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/CreateOrUpdateBadgeResponse")]
        WSResultOfBadge1CxopnDW CreateOrUpdateBadge(AccessParams access, Badge badge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/CreateOrUpdateBadge", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/CreateOrUpdateBadgeResponse")]
        System.Threading.Tasks.Task<WSResultOfBadge1CxopnDW> CreateOrUpdateBadgeAsync(AccessParams access, Badge badge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/IncreaseTotalHumanFlightsCount", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/IncreaseTotalHumanFlightsCountResponse")]
        WSResultOfboolean IncreaseTotalHumanFlightsCount(string pass, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/IncreaseTotalHumanFlightsCount", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/IncreaseTotalHumanFlightsCountResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> IncreaseTotalHumanFlightsCountAsync(string pass, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetTotalHumanFlightsCount", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetTotalHumanFlightsCountResponse")]
        WSResultOfint GetTotalHumanFlightsCount();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetTotalHumanFlightsCount", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetTotalHumanFlightsCountResponse")]
        System.Threading.Tasks.Task<WSResultOfint> GetTotalHumanFlightsCountAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetLatestNews", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetLatestNewsResponse")]
        WSResultOfNewsItems GetLatestNews(int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetLatestNews", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetLatestNewsResponse")]
        System.Threading.Tasks.Task<WSResultOfNewsItems> GetLatestNewsAsync(int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/IsUnderMaintenance", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/IsUnderMaintenanceResponse")]
        WSResultOfboolean IsUnderMaintenance();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/IsUnderMaintenance", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/IsUnderMaintenanceResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> IsUnderMaintenanceAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/UpdateIsUnderMaintenance", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/UpdateIsUnderMaintenanceResponse")]
        WSResultOfboolean UpdateIsUnderMaintenance(string pass, bool maintenance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/UpdateIsUnderMaintenance", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/UpdateIsUnderMaintenanceResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> UpdateIsUnderMaintenanceAsync(string pass, bool maintenance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsLastUpdate", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsLastUpdateResponse")]
        WSResultOfdateTime GetFeedbackItemsLastUpdate(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsLastUpdate", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsLastUpdateResponse")]
        System.Threading.Tasks.Task<WSResultOfdateTime> GetFeedbackItemsLastUpdateAsync(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetDisplayAircraftChangeRequests", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetDisplayAircraftChangeRequestsResponse")]
        WSResultOfArrayOfAircraftChangeRequest1CxopnDW GetDisplayAircraftChangeRequests();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetDisplayAircraftChangeRequests", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetDisplayAircraftChangeRequestsResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequest1CxopnDW> GetDisplayAircraftChangeRequestsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetApprovedNotActivatedRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetApprovedNotActivatedRequestResponse")]
        WSResultOfAircraftChangeRequest1CxopnDW GetApprovedNotActivatedRequest(string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetApprovedNotActivatedRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetApprovedNotActivatedRequestResponse")]
        System.Threading.Tasks.Task<WSResultOfAircraftChangeRequest1CxopnDW> GetApprovedNotActivatedRequestAsync(string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/AddAircraftChangeRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/AddAircraftChangeRequestResponse")]
        WSResultOfboolean AddAircraftChangeRequest(AccessParams access, AircraftChangeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/AddAircraftChangeRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/AddAircraftChangeRequestResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> AddAircraftChangeRequestAsync(AccessParams access, AircraftChangeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/VoteForAircraftChangeRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/VoteForAircraftChangeRequestResponse")]
        WSResultOfAircraftChangeRequest1CxopnDW VoteForAircraftChangeRequest(AccessParams access, System.Guid aircraftChangeRequestId, int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/VoteForAircraftChangeRequest", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/VoteForAircraftChangeRequestResponse")]
        System.Threading.Tasks.Task<WSResultOfAircraftChangeRequest1CxopnDW> VoteForAircraftChangeRequestAsync(AccessParams access, System.Guid aircraftChangeRequestId, int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftChangeRequests", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftChangeRequestsResponse")]
        WSResultOfArrayOfAircraftChangeRequest1CxopnDW GetAircraftChangeRequests(string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftChangeRequests", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftChangeRequestsResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequest1CxopnDW> GetAircraftChangeRequestsAsync(string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetMyAircraftChangeRequestVotes", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetMyAircraftChangeRequestVotesResponse")]
        WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW GetMyAircraftChangeRequestVotes(AccessParams access, string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetMyAircraftChangeRequestVotes", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetMyAircraftChangeRequestVotesResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfAircraftChangeRequestVote1CxopnDW> GetMyAircraftChangeRequestVotesAsync(AccessParams access, string aircraftTypeHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftAddonsToModerate", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftAddonsToModerateResponse")]
        WSResultOfArrayOfAircraftAddonX8_Suw_PVS GetAircraftAddonsToModerate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftAddonsToModerate", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetAircraftAddonsToModerateResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfAircraftAddonX8_Suw_PVS> GetAircraftAddonsToModerateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/VoteForFeedbackItem", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/VoteForFeedbackItemResponse")]
        WSResultOfboolean VoteForFeedbackItem(AccessParams access, System.Guid feedbackItemId, int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/VoteForFeedbackItem", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/VoteForFeedbackItemResponse")]
        System.Threading.Tasks.Task<WSResultOfboolean> VoteForFeedbackItemAsync(AccessParams access, System.Guid feedbackItemId, int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetMyFeedbackItemVotes", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetMyFeedbackItemVotesResponse")]
        WSResultOfArrayOfFeedbackItemVote1CxopnDW GetMyFeedbackItemVotes(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetMyFeedbackItemVotes", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetMyFeedbackItemVotesResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfFeedbackItemVote1CxopnDW> GetMyFeedbackItemVotesAsync(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItems", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsResponse")]
        WSResultOfArrayOfFeedbackItem1CxopnDW GetFeedbackItems(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItems", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetFeedbackItemsResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfFeedbackItem1CxopnDW> GetFeedbackItemsAsync(AccessParams access);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUserBadges", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUserBadgesResponse")]
        WSResultOfArrayOfBadge1CxopnDW GetUserBadges(AccessParams access, System.Nullable<System.Guid> userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUserBadges", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUserBadgesResponse")]
        System.Threading.Tasks.Task<WSResultOfArrayOfBadge1CxopnDW> GetUserBadgesAsync(AccessParams access, System.Nullable<System.Guid> userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/Register", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/RegisterResponse")]
        RegisterResult Register([System.ServiceModel.MessageParameterAttribute(Name="register")] RegisterParams register1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/Register", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/RegisterResponse")]
        System.Threading.Tasks.Task<RegisterResult> RegisterAsync(RegisterParams register);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/Login", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/LoginResponse")]
        LoginResult Login([System.ServiceModel.MessageParameterAttribute(Name="login")] LoginParams login1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/Login", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/LoginResponse")]
        System.Threading.Tasks.Task<LoginResult> LoginAsync(LoginParams login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/UpdateUser", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/UpdateUserResponse")]
        WSResult UpdateUser(UpdateUserParams update);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/UpdateUser", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/UpdateUserResponse")]
        System.Threading.Tasks.Task<WSResult> UpdateUserAsync(UpdateUserParams update);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUserInfos", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUserInfosResponse")]
        GetUserInfosResult GetUserInfos(GetUserInfosParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUserInfos", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUserInfosResponse")]
        System.Threading.Tasks.Task<GetUserInfosResult> GetUserInfosAsync(GetUserInfosParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/CheckAccessParams", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/CheckAccessParamsResponse")]
        WSResult CheckAccessParams(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/CheckAccessParams", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/CheckAccessParamsResponse")]
        System.Threading.Tasks.Task<WSResult> CheckAccessParamsAsync(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUsers", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUsersResponse")]
        GetUsersResult GetUsers(GetUsersParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetUsers", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetUsersResponse")]
        System.Threading.Tasks.Task<GetUsersResult> GetUsersAsync(GetUsersParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/DeleteUser", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/DeleteUserResponse")]
        WSResult DeleteUser(DeleteUserParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/DeleteUser", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/DeleteUserResponse")]
        System.Threading.Tasks.Task<WSResult> DeleteUserAsync(DeleteUserParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ForgetPassword", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ForgetPasswordResponse")]
        WSResult ForgetPassword(ForgetPasswordParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ForgetPassword", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ForgetPasswordResponse")]
        System.Threading.Tasks.Task<WSResult> ForgetPasswordAsync(ForgetPasswordParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ActivateKey", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ActivateKeyResponse")]
        WSResult ActivateKey(ActivateKeyParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ActivateKey", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ActivateKeyResponse")]
        System.Threading.Tasks.Task<WSResult> ActivateKeyAsync(ActivateKeyParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetActivatedKeys", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetActivatedKeysResponse")]
        GetActivatedKeysResult GetActivatedKeys(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetActivatedKeys", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetActivatedKeysResponse")]
        System.Threading.Tasks.Task<GetActivatedKeysResult> GetActivatedKeysAsync(WSParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ResetPassword", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ResetPasswordResponse")]
        WSResult ResetPassword(ResetPasswordParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ResetPassword", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ResetPasswordResponse")]
        System.Threading.Tasks.Task<WSResult> ResetPasswordAsync(ResetPasswordParams p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionEndDateAdmin", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionEndDateAdminResponse")]
        GetSubscriptionStatusResult GetSubscriptionEndDateAdmin(string key, System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionEndDateAdmin", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/GetSubscriptionEndDateAdminResponse")]
        System.Threading.Tasks.Task<GetSubscriptionStatusResult> GetSubscriptionEndDateAdminAsync(string key, System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ConsumeFreelancePassIfNeeded", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ConsumeFreelancePassIfNeededResponse")]
        WSResultOfConsumeFreelancePassResult1CxopnDW ConsumeFreelancePassIfNeeded(string adminKey, System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/ConsumeFreelancePassIfNeeded", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/ConsumeFreelancePassIfNeededResponse")]
        System.Threading.Tasks.Task<WSResultOfConsumeFreelancePassResult1CxopnDW> ConsumeFreelancePassIfNeededAsync(string adminKey, System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/TransferFreelance24HPass", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/TransferFreelance24HPassResponse")]
        WSResultOfint TransferFreelance24HPass(AccessParams accessParams, System.Guid toUserId, int quantity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrariTecAuthenticationWS/TransferFreelance24HPass", ReplyAction="http://tempuri.org/IBrariTecAuthenticationWS/TransferFreelance24HPassResponse")]
        System.Threading.Tasks.Task<WSResultOfint> TransferFreelance24HPassAsync(AccessParams accessParams, System.Guid toUserId, int quantity);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OAuth2Service", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OAuth2Service : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BrariTec = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Facebook = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Google = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Twitter = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaypalSubStatus", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaypalSubStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subscribed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPropertyType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum UserPropertyType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Int	= 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Double	= 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        String	= 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bool = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bytes = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        File = 6,
    }
}
