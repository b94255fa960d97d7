/*
 * Declares request parameter types of the authentication API. Most derive from WSParams;
 * BrariTecParams, FacebookParams and TwitterParams do not.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api.Auth
{
    public class ActivateKeyParams : WSParams
    {
    }

    public class BrariTecParams
    {
        public string AccessToken { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class DeleteUserParams : WSParams
    {
    }

    public class FacebookParams
    {
    }

    /// <summary>
    /// Sent by the client's ForgetPassword under the argument name p; its two properties carry
    /// DataMember, while BrariTecParams's carry no attribute.
    /// </summary>
    public class ForgetPasswordParams : WSParams
    {
        [System.Runtime.Serialization.DataMember]
        public Guid DirectoryId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }
    }

    public class GetUserInfosParams : WSParams
    {
    }

    public class GetUsersParams : WSParams
    {
    }

    public class ResetPasswordParams : WSParams
    {
    }

    public class TwitterParams
    {
    }

    /// <summary>
    /// Sent by the client's UpdateUser under the argument name update; DirectoryId and UserId sit
    /// beside the four New values.
    /// </summary>
    public class UpdateUserParams : WSParams
    {
        [System.Runtime.Serialization.DataMember]
        public Guid DirectoryId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NewEmail { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NewFirstName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NewLastName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NewPassword { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Guid UserId { get; set; }
    }
}
