/*
 * Login and server-status request and result shapes, with no logic. GetServerStatusParams has no
 * members. LoginParams.CheckSum is a string, the same type TCPClient.ComputeCheckSum returns.
 */
using System;

namespace BrariTec.SharedBusiness
{
	public class LoginParams
	{
		public Guid CompanyId { get; set; }
		public string Token { get; set; }
		public string CheckSum { get; set; }
		public LoginSource LoginSource { get; set; }
	}

	public class LoginResult
	{
		public bool Logged { get; set; }
		public int QueueLength { get; set; }
		public string Message { get; set; }
		public bool PongReceived { get; set; }
	}

	public class GetServerStatusParams
	{
	}

	public class GetServerStatusResult
	{
		public int TCPClients { get; set; }
		public int WorldObjects { get; set; }
		public string Message { get; set; }
	}
}
