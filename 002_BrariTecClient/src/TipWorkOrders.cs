/*
 * Defines a tip that reports how many work orders assigned to the signed-in person are still
 * pending. Its first action opens the work orders view filtered to that person. Compute fetches
 * the orders, decides whether the tip applies and fills in its description. It returns false to
 * hide the tip.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
    public class TipWorkOrders : Tip
    {
        public TipWorkOrders() : base()
        {
            Title = "Work Orders";
            Action1Text = "Display";
        }

        public override void Action1()
        {
            if (GlobalData.Instance.People == null)
            {
                return;
            }

            Navigation.NavigateToWorkOrders(null, GlobalData.Instance.People.Id);
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            // Companies flagged NoSimulator or IsVA never show this tip, and the server is not
            // queried for them.
            if (CurrentCompany.NoSimulator || CurrentCompany.IsVA)
            {
                return false;
            }

            People currentPeople = GlobalData.Instance.People;
            if (currentPeople == null)
            {
                return false;
            }

            // Retrieve work orders
            var workOrders = SoapClient.GetWorkOrders(
                AccessParams,
                CurrentCompany.Id,
                null,
                currentPeople.Id
            );

            if (workOrders == null)
            {
                return false;
            }

            // Only orders whose status is not Done count as pending. For example, three orders
            // with one Done leave two and select the plural text below.
            workOrders = workOrders.Where(
                wo => wo.Status != WorkOrderStatus.Done
            ).ToList();

            if (workOrders.Count == 0)
            {
                return false;
            }

            if (workOrders.Count == 1)
            {
                Description = string.Format($"You have {workOrders.Count} pending work order");
            }
            else
            {
                Description = string.Format($"You have {workOrders.Count} pending work orders");
            }

            return true;
        }
    }
}
