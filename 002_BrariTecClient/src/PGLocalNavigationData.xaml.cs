/*
 * Code-behind for a page that creates its own LocalNavigationDataViewModel as binding source and,
 * once loaded, hands its navigation service to the shared Navigation holder.
 */
using BrariTec.Client.LocalNavaidsDB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGLocalNavigationData.xaml
    /// </summary>
    public partial class PGLocalNavigationData : PGBase
    {
        public PGLocalNavigationData()
        {
            InitializeComponent();
            LocalNavigationDataViewModel m = new LocalNavigationDataViewModel();
            this.DataContext = m;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Done on Loaded because only then is the page inside its host, so the lookup can find
            // a navigator; each load replaces the stored service.
            Navigation.NavigationService = NavigationService.GetNavigationService(this);
        }

        private void MapLoaded(object sender, RoutedEventArgs e)
        {

        }

        private void map_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        private void RadGridView1_DataLoaded(object sender, EventArgs e)
        {

        }
    }
}
