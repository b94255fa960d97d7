/*
 * A chat channel's name, shortname, colour, hidden flag and shortname aliases, held as plain
 * properties.
 */
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
	public class ChatChannel
	{
		public string Name { get; set; }
		public string Shortname { get; set; }
		public string Color { get; set; }
		public bool IsHidden { get; set; }
		public List<string> ShortnameAliases { get; set; }
	}
}
