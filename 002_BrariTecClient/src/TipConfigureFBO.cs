/*
 * Tip that lists the company's FBOs with no active logistic query and opens the first one's
 * management page.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class TipConfigureFBO : Tip
    {
        private List<FBO> _fbos;

        public TipConfigureFBO()
        {
            Action1Text = "Configure";
        }

        public override void Action1()
        {
            // Opens only the first FBO from the list fetched by the last Compute.
            var fbo = _fbos.FirstOrDefault();
            if (fbo == null)
            {
                return;
            }
            Navigation.NavigateToManageFBO(fbo.Id);
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            // Asks the server on every Compute; an empty list hides the tip.
            _fbos = SoapClient.GetNotConfiguredFBOs(AccessParams, CurrentCompany.Id).Content;
            if (_fbos.Count == 0)
            {
                return false;
            }
            Title = "FBO Logistic Queries";
            // Names are wrapped in bold tags and joined with commas, so FBOs A and B give No
            // active Logistic Query on <bold>A</bold>, <bold>B</bold>.
            var fbosName = string.Join(", ", _fbos.Select(f => $"<bold>{f.Name}</bold>"));
            Description = $"No active Logistic Query on {fbosName}";
            return true;
        }
    }
}
