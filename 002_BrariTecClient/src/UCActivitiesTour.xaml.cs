/*
 * Code-behind for the single tour view; it only loads its XAML layout.
 */
namespace BrariTec.Client
{
    public partial class UCActivitiesTour 
    {
        public UCActivitiesTour()
        {
            InitializeComponent();
        }
    }
}
