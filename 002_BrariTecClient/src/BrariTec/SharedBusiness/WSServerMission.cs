namespace BrariTec.SharedBusiness
{
	/// <summary>
	/// Element of WSServerGetPendingMissionsResult, a server-to-server reply the client never reads.
	/// </summary>
	public class WSServerMission
	{
	}
}
