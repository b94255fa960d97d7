using System;

namespace BrariTec.Api.Auth
{
    /// <summary>
    /// Reply of the authentication service: IsSuccess, or the Error that stopped the operation.
    /// </summary>
    public class WSResult
    {
        public bool IsSuccess { get; set; }
        public Error Error { get; set; }
    }

    /// <summary>
    /// Reply carrying the operation's value in Content.
    /// </summary>
    public class WSResult<T> : WSResult
    {
        public T Content { get; set; }
    }

    public class WSResultOfboolean : WSResult<bool> { }

    public class WSResultOfint : WSResult<int> { }

    public class WSResultOfdateTime : WSResult<DateTime> { }

    public class WSResultOfBadge1CxopnDW : WSResult<Badge> { }

    public class WSResultOfArrayOfBadge1CxopnDW : WSResult<Badge[]> { }

    public class WSResultOfArrayOfFeedbackItem1CxopnDW : WSResult<FeedbackItem[]> { }

    public class WSResultOfArrayOfFeedbackItemVote1CxopnDW : WSResult<FeedbackItemVote[]> { }

    public class WSResultOfConsumeFreelancePassResult1CxopnDW : WSResult<ConsumeFreelancePassResult> { }

    public class WSResultOfGetSubscriptionStatusResult1CxopnDW : WSResult<GetSubscriptionStatusResult> { }
}
