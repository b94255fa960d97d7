/*
 * A tip that asks the server for the current company's regular routes in Pending status and offers
 * to open the regular routes view; its second action does nothing.
 */
using System;
using System.Windows.Controls;
using BrariTec.Api;
using Image = System.Windows.Controls.Image;

namespace BrariTec.Client.Business.Tips
{
    public class TipPendingRoutes : Tip
    {
        public TipPendingRoutes()
            : base()
        {
            Title = "Pending Route";
            Action1Text = "See";
        }

        public override void Action1()
        {
            Navigation.NavigateToRegularRoutes(false);
        }

        public override void Action2()
        {
        }

        /// <summary>
        /// Returns false when the call fails (its message is logged) or yields no routes. Otherwise
        /// it sets Description and returns true, e.g. 3 routes give "You have 3 routes ready to
        /// go." and 1 gives "route".
        /// </summary>
        public override bool Compute()
        {
            var routesResult = SoapClient.GetRegularRoutes(AccessParams, CurrentCompany.Id, RegularRouteFlightStatus.Pending);
            if (!routesResult.IsOk)
            {
                App.LogException(new Exception(routesResult.Message ?? ""));
                return false;
            }

            var routes = routesResult.Content;
            if (routes == null || routes.Count == 0) return false;
            var r = routes.Count == 1 ? "route" : "routes";
            Description = $"You have {routes.Count} {r} ready to go.";
            return true;
        }
    }
}
