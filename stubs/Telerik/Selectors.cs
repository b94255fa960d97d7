// Stand-in for Telerik UI for WPF: tab control, menu, combo box and chart, shown as their WPF bases.
using System.Collections;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(IList removedItems, IList addedItems)
            : base(Selector.SelectionChangedEvent, removedItems, addedItems)
        {
        }
    }

    /// <summary>A TabControl whose selection changes can be cancelled by handling PreviewSelectionChanged.</summary>
    public class RadTabControl : TabControl
    {
        private bool _reverting;

        public event RadSelectionChangedEventHandler PreviewSelectionChanged;

        public new event RadSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (!_reverting)
            {
                var preview = new RadSelectionChangedEventArgs(e.RemovedItems, e.AddedItems);
                // Telerik raises PreviewSelectionChanged before the selection moves; here it runs
                // after. A handled preview sets SelectedItem back to the first removed item, so
                // cancelling needs a prior selection.
                PreviewSelectionChanged?.Invoke(this, preview);
                if (preview.Handled && e.RemovedItems.Count > 0)
                {
                    _reverting = true;
                    SelectedItem = e.RemovedItems[0];
                    _reverting = false;
                    return;
                }
            }
            base.OnSelectionChanged(e);
            if (!_reverting)
            {
                SelectionChanged?.Invoke(this, new RadSelectionChangedEventArgs(e.RemovedItems, e.AddedItems));
            }
        }
    }

    public class RadTabItem : TabItem
    {
    }

    public class RadMenu : Menu
    {
    }

    public class RadComboBox : ComboBox
    {
    }

    public class RadCartesianChart : Control
    {
    }
}
