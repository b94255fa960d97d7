/*
 * Partial class whose constructor only builds its markup-defined component tree.
 */
namespace BrariTec.Client
{
    public partial class UCTabApp
    {
        public UCTabApp()
        {
            InitializeComponent();
        }
    }
}
