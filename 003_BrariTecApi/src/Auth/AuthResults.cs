/*
 * Declares reply types of the authentication API; all except GetSubscriptionStatusResult derive
 * from WSResult.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api.Auth
{
    public class GetActivatedKeysResult : WSResult
    {
    }

    /// <summary>
    /// Returned as is by GetSubscriptionEndDateAdmin; its dates are nullable, so an absent date
    /// arrives as null.
    /// </summary>
    public class GetSubscriptionStatusResult
    {
        public bool CanStartFreeTrial { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? FreeTrialStartDate { get; set; }
        public DateTime? FreelanceCreditCurrentSessionEnd { get; set; }
        public int FreelanceCredits { get; set; }
        public PaypalSubStatus PaypalSubStatus { get; set; }
        public bool SubscriptionActive { get; set; }
    }

    public class GetUserInfosResult : WSResult
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public Guid Id { get; set; }
        public string LastName { get; set; }
    }

    public class GetUsersResult : WSResult
    {
    }

    public class LoginResult : WSResult
    {
        /// <summary>
        /// The same AccessParams type that the client's other operations take as access.
        /// </summary>
        public AccessParams AccessParams { get; set; }
    }

    public class RegisterResult : WSResult
    {
        public bool EmailConfirmed { get; set; }
    }
}
