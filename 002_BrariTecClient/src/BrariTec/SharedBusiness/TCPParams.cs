/*
 * Fixed protocol values, where ACK and NACK are the UTF-8 bytes of those words and TCPClient
 * checks replies against NACK.
 */
using System;

namespace BrariTec.SharedBusiness
{
	public static class TCPParams
	{
		public static readonly byte[] ACK = System.Text.Encoding.UTF8.GetBytes("ACK");
		public static readonly byte[] NACK = System.Text.Encoding.UTF8.GetBytes("NACK");

		public static readonly Guid BROADCAST_ID = new Guid("9a4f992e-f400-4091-95fd-15b41ffc68ff");
	}
}
