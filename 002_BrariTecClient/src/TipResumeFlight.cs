/*
 * Tip for a flight the server still reports as in progress, offering to resume or abort it.
 * Compute fetches the flight and wraps it in a FlightVM that both buttons then use, so Compute
 * must have returned true before either action runs.
 */
namespace BrariTec.Client
{
    public class TipResumeFlight : Tip
    {
        private Api.Flight _flight;
        private FlightVM _vm;

        public TipResumeFlight()
        {
            Title = "Flight in progress";
            EnableCommand1 = true;
            EnableCommand2 = true;
            Action1Text = "Resume";
            Action1Color = "Orange";
            Action2Text = "Abort";
        }

        public override bool Compute()
        {
            // A null flight means none is running and hides the tip.
            _flight = SoapClient.GetCurrenHumanFlight(AccessParams, CurrentCompany.Id).Content;
            if (_flight == null)
            {
                return false;
            }
            _vm = new FlightVM(_flight, null);
            // Three bold-tagged lines: aircraft type and identifier, start time, then departure
            // and intended arrival ICAO codes.
            Description =
                $"<bold>{_flight.Aircraft.AircraftType.DisplayName}</bold> (<bold>{_flight.Aircraft.Identifier}</bold>)\r\n" +
                $"Started the <bold>{_flight.StartTime}</bold>\r\n" +
                $"From <bold>{_flight.DepartureAirport.ICAO}</bold> to <bold>{_flight.ArrivalIntendedAirport.ICAO}</bold>";
            return true;
        }

        public override void Action1()
        {
            _vm.ResumeCommand.Execute(null);
        }

        public override void Action2()
        {
            // Once the abort completes, the owning tips list recomputes so this tip can disappear.
            _vm.Abort(() =>
            {
                if (Parent != null)
                {
                    Parent.Compute();
                }
            });
        }
    }
}
