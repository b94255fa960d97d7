/*
 * Declares authentication contract types; of these, only Error carries data, an ErrorCode and a
 * message text.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api.Auth
{
    public class AccessToken
    {
    }

    public class Directory
    {
    }

    public class Error
    {
        public ErrorCode Code { get; set; }
        public string Message { get; set; }
    }

    public class UserBadge
    {
    }

    public class UserPropertyValue
    {
    }

    public class WSUserProperty
    {
    }

    public class FeedbackItem
    {
    }

    public class FeedbackItemVote
    {
    }

    public class ConsumeFreelancePassResult
    {
    }
}
