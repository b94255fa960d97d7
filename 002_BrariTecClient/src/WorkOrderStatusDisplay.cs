/*
 * Bindable status badge for a work order, with a command that opens the work-order list for its
 * aircraft.
 */
using System;

namespace BrariTec.Client
{
    public class WorkOrderStatusDisplay
    {
        public String StatusDisplay { get; set; }
        public String StatusColor { get; set; }
        public String StatusForegroundColor { get; set; }
        public String StatusTitle { get; set; }
        public Boolean IsDisabled { get; set; }

        public Guid? AircraftId { get; set; }
        public BaseCommand NavigateToWorkOrdersCommand { get; set; }

        public WorkOrderStatusDisplay()
        {
            //CMD
            NavigateToWorkOrdersCommand = new BaseCommand(() =>
            {
                // AircraftId is read when the command runs, so it may be set after construction.
                Navigation.NavigateToWorkOrders(AircraftId, null);
            });
        }
    }
}
