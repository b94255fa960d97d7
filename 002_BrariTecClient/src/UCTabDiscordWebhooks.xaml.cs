/*
 * Partial class whose constructor only builds its markup-defined component tree.
 */
namespace BrariTec.Client
{
    public partial class UCTabDiscordWebhooks
    {
        public UCTabDiscordWebhooks()
        {
            InitializeComponent();
        }
    }
}
