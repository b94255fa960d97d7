/*
 * Holds a bool array under the name CompanyIds and has no other member.
 */
namespace BrariTec.SharedBusiness
{
	public class GetConnectedCompaniesResult
	{
		public bool[] CompanyIds { get; set; }
	}
}
