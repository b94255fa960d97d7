/*
 * JSON shape of a content history file; the parser reads only each item's type and content.
 */
namespace BrariTec.SharedBusiness
{
    public class ContentHistoryFile
    {
        public string packagename { get; set; }
        public ContentHistoryFileItem[] items { get; set; }
    }

    public class ContentHistoryFileItem
    {
        public string type { get; set; }
        public string content { get; set; }
        public int revision { get; set; }
    }
}
