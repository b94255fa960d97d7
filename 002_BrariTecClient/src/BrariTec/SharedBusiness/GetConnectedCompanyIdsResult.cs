/*
 * Carries company ids as a Guid array, its only member.
 */
using System;

namespace BrariTec.SharedBusiness
{
	public class GetConnectedCompanyIdsResult
	{
		public Guid[] CompanyIds { get; set; }
	}
}
