using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Checkride test: return and land at the departure airport
    /// </summary>
    public class CheckrideTestReturnToAirport : CheckrideTestBase
    {
        public Airport _departureAirport;
        /// <summary>
        /// Distance from the previous update, used to detect moving away and entering the 5 NM
        /// zone.
        /// </summary>
        public double _lastDistanceFromDestination;

        public CheckrideTestReturnToAirport()
        {

        }

        public CheckrideTestReturnToAirport(Airport departureAirport)
        {
            _departureAirport = departureAirport;
            Name = "Return to airport";
        }

        public override void Start(SimAircraftStatus e)
        {
            _lastDistanceFromDestination = SharedFormulae.ComputeDistance(e.Latitude,
                    e.Longitude,
                    _departureAirport.Latitude,
                    _departureAirport.Longitude);
            SendInstructions("Now, return and land at your departure airport with an appropriate IFR or VFR approach.");
        }

        protected override void ComputeIntern(BrariTec.Api.SimAircraftStatus e)
        {

            // These values will be used in most of the scenarios
            double newHeading = SharedFormulae.ComputeHeading(e.Latitude,
                    e.Longitude,
                    _departureAirport.Latitude,
                    _departureAirport.Longitude);
            double distance = SharedFormulae.ComputeDistance(e.Latitude,
                    e.Longitude,
                    _departureAirport.Latitude,
                    _departureAirport.Longitude);

            // We move away from the destination airport ! Tell to turn the right direction
            if (distance > 5 && distance > _lastDistanceFromDestination + 2)
            {
                SendInstructions(
                    "Return to the airport, heading " + EventTrackerBasics.SpellableHeading(Convert.ToInt32(newHeading)) + ", distance " + distance.ToString("n0") + "NM"
                    , instructionsToSay: null
                    , delaySec: 120);
            }
            if (distance < 5)
            {
                // We entered into a 5NM zone close to the destination airport !
                if (_lastDistanceFromDestination > 5)
                {
                    SendInstructions("It's the right airport !", delaySec: 15, say: true, instructionsToSay: null, onlyUseDelay: false, instructionsKey: null);
                }
                // We land !
                if (e.PlaneOnGround)
                {
                    Status = CheckrideStatus.Passed;
                    // Tell the pilot to shut down the engines
                    SendInstructions("Taxi to your parking and shut down the engine");
                }
            }

            _lastDistanceFromDestination = distance;

            // If we land to a wrong airport, that should fail the pilot ...
            if (e.PlaneOnGround && distance >= 5)
            {
                Status = CheckrideStatus.Failed;
                // Tell the pilot to shut down the engines
                SendInstructions("You have landed to a wrong airport, the exam is finished, you'll have to pass it again ! ...Taxi to your parking and shut down the engine.");

            }
        }


    }
}
