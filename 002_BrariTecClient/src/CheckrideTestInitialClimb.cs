/*
 * Checkride step that asks the pilot to hold the runway heading captured at Start. It passes once
 * the aircraft is within 15 degrees of that heading with a radio altitude of at least 500.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Checkride test: initial climb on runway heading
    /// </summary>
    public class CheckrideTestInitialClimb : CheckrideTestBase
    {
        public int _heading;

        public CheckrideTestInitialClimb()
        {
            Name = "Initial climb";
        }

        public override void Start(SimAircraftStatus e)
        {
            // Adding 4 and converting to an integer snaps the current compass reading to a
            // multiple of ten.
            _heading = Convert.ToInt32((e.Compass+4) / 10) * 10; //Round to a multiple of ten
            SendInstructions("Fly runway heading, continue to climb.");
        }

        protected override void ComputeIntern(BrariTec.Api.SimAircraftStatus e)
        {
            // Wrap-aware gap: compass 355 against 10 gives 345, which folds to 15 and still counts
            // as on heading.
            double headingDiff = Math.Abs(e.Compass - _heading) % 360;
            if (headingDiff > 180)
            {
                headingDiff = 360 - headingDiff;
            }
            if (headingDiff > 15)
            {
                string instructions = string.Format("Please, go to heading {0}", EventTrackerBasics.SpellableHeading(_heading));

                SendInstructions(instructions);
            }
            else if (e.RadioAltitude < 500)
            {
                // Same text as Start, so it repeats only after 180 seconds, unless a heading
                // correction has changed the last spoken key.
                SendInstructions("Fly runway heading, continue to climb.",
                    delaySec: 180);
            }
            else
            {
                Status = CheckrideStatus.Passed;
            }
        }
    }
}
