/*
 * Code-behind for the tours tab that pushes the user's filter input into the view model held in
 * DataContext. The title text box copies its whole text on each change. Each of the three combo
 * boxes mirrors its selection changes into the matching selected-values collection on that view
 * model.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCActivitiesTabTours
    {
        public UCActivitiesTabTours()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the full current text on every change, so the view model's title filter always
        /// holds the box's latest contents.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (DataContext as VMUCActivitiesTabTours).FilterTourTitle = (sender as TextBox).Text;
        }

        /// <summary>
        /// Adds newly selected authors and removes deselected ones, keeping SelectedAuthors in step
        /// with the combo box one change at a time rather than by a full reset; the areas and tags
        /// handlers below work the same way.
        /// </summary>
        private void AuthorsRadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var item in e.AddedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedAuthors.Add(item as string);

            }
            foreach (var item in e.RemovedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedAuthors.Remove(item as string);
            }

        }

        private void AreasRadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var item in e.AddedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedAreas.Add(item as string);

            }
            foreach (var item in e.RemovedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedAreas.Remove(item as string);
            }
        }

        private void TagsRadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var item in e.AddedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedTags.Add(item as string);

            }
            foreach (var item in e.RemovedItems)
            {
                (DataContext as VMUCActivitiesTabTours).SelectedTags.Remove(item as string);
            }
        }
    }
}
