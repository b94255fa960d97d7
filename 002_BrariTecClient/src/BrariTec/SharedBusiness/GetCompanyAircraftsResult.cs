using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
	/// <summary>
	/// One page of the world server's GetAircrafts reply. IsEnd is set on the last page; the
	/// aircraft carry the WorldAircraft contract the web service also uses.
	/// </summary>
	public class GetCompanyAircraftsResult
	{
		public class WorldAircraft : BrariTec.Api.WorldAircraft
		{
		}

		public List<WorldAircraft> WorldAircrafts { get; set; }
		public bool IsEnd { get; set; }
	}
}
