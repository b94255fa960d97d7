/*
 * Popup payload with a type, three free text fields and a company id, and no behaviour.
 */
using System;

namespace BrariTec.SharedBusiness
{
	public class BroadcastPopup
	{
		public BroadcastPopupEnum Type { get; set; }
		public string Text1 { get; set; }
		public string Text2 { get; set; }
		public string Text3 { get; set; }

		public Guid CompanyId { get; set; }
	}
}
