/*
 * Carries the signed-in user's id, names and email, as filled from the auth service's user-info
 * reply.
 */
using System;

namespace BrariTec.Client
{
    public class AccountInfos
    {
        public Guid UserId { get; set; }
        public string FullName { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
	}
}
