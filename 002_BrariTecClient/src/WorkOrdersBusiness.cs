/*
 * Maps a work order to the badge text, background and foreground colours, title and enabled flag
 * shown for it. The branches are checked in order and the first match wins, so a finished or
 * failed order whose latest standby action finished at an alternate shows as in progress before
 * its own status is looked at. When no branch matches, the badge stays transparent and disabled
 * with no text.
 */
using BrariTec.Api;
using System;
using System.Linq;
using System.Media;
using System.Speech.Synthesis;
using System.Windows;

namespace BrariTec.Client
{
    public static class WorkOrdersBusiness
    {
        public static WorkOrderStatusDisplay GetStatusDisplay(WorkOrder wo, Boolean includeWorkOrderName)
        {
            // A null order gives a blank disabled badge with no aircraft, so its command navigates
            // with a null aircraft id.
            if (wo == null)
            {
                return new WorkOrderStatusDisplay()
                {
                    StatusColor = "Transparent",
                    StatusForegroundColor = "Transparent",
                    IsDisabled = true
                };
            }

            // These defaults remain when no branch below matches, e.g. an InProgress order whose
            // current action is neither waiting for cargo or passengers, in progress nor idle.
            WorkOrderStatusDisplay wid = new WorkOrderStatusDisplay()
            {
                StatusColor = "Transparent",
                StatusForegroundColor = "Transparent",
                IsDisabled = true,
                AircraftId = wo.AircraftId
            };

            //Extracting the current action.
            WorkOrderAction currentWorkOrderAction = wo.Actions.OrderBy(a => a.Order).Where(a => a.Status != BrariTec.Api.WorkOrderActionStatus.StandbyUntilNextSchedule).FirstOrDefault();
            // The current action is the lowest-Order action that is not on standby until next
            // schedule, and this is the highest-Order one that is; either is null when no action
            // qualifies.
            WorkOrderAction standbyAction = wo.Actions.OrderByDescending(a => a.Order).Where(a => a.Status == BrariTec.Api.WorkOrderActionStatus.StandbyUntilNextSchedule).FirstOrDefault();

            if ((wo.Status == WorkOrderStatus.Failed || wo.Status == WorkOrderStatus.Done) && standbyAction != null && standbyAction.FinishedAtAlternate)
            {
                wid.StatusDisplay = standbyAction.StatusDisplay;
                wid.StatusColor = "#BD61FF";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "In Progress";
                wid.IsDisabled = false;

            }
            else if (wo.Status == WorkOrderStatus.Done)
            {
                wid.StatusDisplay = "Finished";
                wid.StatusColor = "LightGreen";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "Finished";
                wid.IsDisabled = false;
            }
            else if (wo.Status == WorkOrderStatus.WaitingForPreviousToFinish)
            {
                wid.StatusDisplay = "Waiting for previous order to finish";
                wid.StatusColor = "#FFD652";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "Pending";
                wid.IsDisabled = false;
            }
            else if (wo.Status == WorkOrderStatus.InProgress && DateTime.UtcNow < wo.StartDate)
            {
                // StartDate is compared with UtcNow, so it is treated as UTC, yet it is printed
                // without conversion in short date and time format.
                wid.StatusDisplay = "Will start at " + wo.StartDate.ToShortDateString() + " " + wo.StartDate.ToShortTimeString();
                wid.StatusColor = "#FFD652";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "Pending";
                wid.IsDisabled = false;
            }
            else if (wo.Status == WorkOrderStatus.InProgress && currentWorkOrderAction == null)
            {
                // Somente para ordens ANY.
                wid.StatusDisplay = "In Progress";
                wid.StatusColor = "LightBlue";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "In Progress";
                wid.IsDisabled = false;

            }
            else if (wo.Status == WorkOrderStatus.InProgress && currentWorkOrderAction != null && currentWorkOrderAction.WaitingForCargoPAX)
            {
                // Waiting for cargo or passengers is checked before the action status, so such an
                // action reads as Pending even while its status is in progress.
                wid.StatusDisplay = currentWorkOrderAction.StatusDisplay;
                wid.StatusColor = "#FFD652";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "Pending";
                wid.IsDisabled = false;
            }
            else if (wo.Status == WorkOrderStatus.InProgress && currentWorkOrderAction != null
                && (currentWorkOrderAction.Status == BrariTec.Api.WorkOrderActionStatus.InProgress || currentWorkOrderAction.Status == BrariTec.Api.WorkOrderActionStatus.Idle))
            {
                // Falls back to "In Progress" when the action has no text of its own.
                if (currentWorkOrderAction.StatusDisplay != null)
                    wid.StatusDisplay = currentWorkOrderAction.StatusDisplay;
                else
                    wid.StatusDisplay = "In Progress";
                wid.StatusColor = "LightBlue";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "In Progress";
                wid.IsDisabled = false;



            }
            else if (wo.Status == WorkOrderStatus.Failed && currentWorkOrderAction != null && currentWorkOrderAction.Status == WorkOrderActionStatus.Failed)
            {
                // Only a failed order whose current action also failed shows red with that
                // action's text; any other failed order falls to the grey Inactive badge below.
                wid.StatusDisplay = currentWorkOrderAction.StatusDisplay;
                wid.StatusColor = "#FF4D4D";
                wid.StatusForegroundColor = "Black";
                wid.StatusTitle = "Failed";
                wid.IsDisabled = false;
            }
            else if (wo.Status == WorkOrderStatus.Failed)
            {
                wid.StatusDisplay = "Inactive";
                wid.StatusColor = ConstPalette.MainBackgroundColor.ToString();
                wid.StatusColor = "DarkGray";
                wid.StatusForegroundColor = "White";
                wid.StatusTitle = "Inactive";
                wid.IsDisabled = false;
            }

            if (includeWorkOrderName)
            {
                // The name is prefixed after all branches, e.g. "Cargo run - Finished"; when the
                // status text is null the result ends in " - ".
                wid.StatusDisplay = wo.Name + " - " + wid.StatusDisplay;
            }

            return wid;
        }
    }
}
