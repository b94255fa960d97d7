/*
 * Popup window bound to a VMPopup supplied by the caller. Its two clickable areas navigate to the
 * missions page or to the skills tree and then close the popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WPopup.xaml
    /// </summary>
    public partial class WPopup : WindowBase
    {
        #region Constructor
        public WPopup(VMPopup vm)
        {
            InitializeComponent();

            this.DataContext = vm;
        }
        #endregion

        #region Events
        private void LevelMission_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Passes null to NavigateToMyMissions, then closes the popup; the skills tree handler
            // below follows the same order.
            Navigation.NavigateToMyMissions(null);
            this.Close();
        }

        private void SkillTree_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToSkillsTree();
            this.Close();
        }
        #endregion
    }
}
