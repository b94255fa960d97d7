/*
 * Tip shown when the company's current freelance route schedule exists and every flight in it is
 * completed or skipped. The description names the FR24 airline when the schedule has one. Action1
 * opens the freelance routes page.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
    public class TipFreelanceScheduleCompleted : Tip
    {
        public TipFreelanceScheduleCompleted()
        {
            Title = "Freelance Route Schedule";
        }

        public override void Action1()
        {
            Navigation.NavigateToFreelanceRoutes(false);
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            FreelanceRouteSchedule schedule = SoapClient.GetCurrentFreelanceRouteSchedule(AccessParams, CurrentCompany.Id).Content;
            if (schedule is not null)
            {
                // All returns true for an empty Flights list, so a schedule without flights counts
                // as completed.
                if (schedule.Flights.All(f => f.State == FreelanceRouteFlightState.Completed
                                           || f.State == FreelanceRouteFlightState.Skipped))
                {
                    if (schedule.FR24Airline is null)
                        Description = "Your weekly schedule is completed.";
                    else
                        Description = "Your weekly schedule for " + schedule.FR24Airline.name + " is completed.";
                    Action1Text = "Register";

                    return true;
                }
            }

            return false;
        }
    }
}
