/*
 * User control for a skill that subscribes to data context changes once its XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCSkill.xaml
    /// </summary>
    public partial class UCSkill : UserControl
    {
        public UCSkill()
        {
            InitializeComponent();

            this.DataContextChanged += UCSkill_DataContextChanged;
        }

        private void UCSkill_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as cast yields null instead of throwing when the new context is not a VMSkill.
            VMSkill skill = this.DataContext as VMSkill;
        }
    }
}
