/*
 * Pairs a display Name string with a SearchFromToEnum2 value.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
	public class SearchFromToVM2
	{
		public string Name { get; set; }
		public SearchFromToEnum2 Value { get; set; }
	}
}
