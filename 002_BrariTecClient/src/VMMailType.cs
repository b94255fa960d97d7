/*
 * Pairs a display label with an optional mail type; null is allowed.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMMailType
    {
        public string DisplayName { get; set; }

        public MailType? MailType { get; set; }
    }
}
