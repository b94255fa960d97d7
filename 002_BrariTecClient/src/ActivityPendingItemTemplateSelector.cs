/*
 * Picks the data template for each pending-activity tab: the races template for the item whose Id
 * is the races tab constant, and the tour template for every other item.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class ActivityPendingItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DTRaces { get; set; }
        public DataTemplate DTTour { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            VMUCActivitiesTabPending.VMPendingItem pi = (item as VMUCActivitiesTabPending.VMPendingItem);
            if (pi.Id == VMUCActivitiesTabPending.VMPendingItem.TAB_ID_RACES)
            {
                return DTRaces;
            }
            return DTTour;
        }

    }
}
