/*
 * Runs a checkride step that picks a random heading and altitude, announces them, and then watches
 * each aircraft status update until the pilot either holds both for a minute or leaves them too
 * often. Start draws the targets from two inputs: the aircraft class limits, which the constructor
 * sets, and the departure airport elevation. ComputeIntern is fed by the base class Compute on
 * each update and works as a small state machine on _assignedAltitudeAndHeadingReached. Entering
 * the tolerance box arms a 60 second deadline in _timeToApproveStep, and staying in it until then
 * passes the test. Leaving the box after arming counts a failure in _failCount, and the third
 * failure fails the test.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Checkride test: follow an assigned heading and altitude
    /// </summary>
    public class CheckrideTestAssignedTurnAndAltitude : CheckrideTestBase
    {
        /// <summary>
        /// Start dereferences this airport and adds its Elevation, divided by 100, to the altitude
        /// floor; the parameterless constructor leaves it null.
        /// </summary>
        public Airport _departureAirport;

        public Aircraft _aircraft;

        /// <summary>
        /// Lowest assigned altitude above the airport, in hundreds of feet, since Start adds it to
        /// Elevation / 100 and later multiplies the result by 100.
        /// </summary>
        public int _minlevelAboveGround;
        /// <summary>
        /// Upper bound passed to Random.Next for the number of extra 500 foot steps added above the
        /// floor.
        /// </summary>
        public int _nb500Feet;
        public int _assignedHeading;
        public int _assignedAltitude;
        /// <summary>
        /// True once the aircraft has first entered the tolerance box; cleared again whenever it
        /// leaves the box.
        /// </summary>
        public bool _assignedAltitudeAndHeadingReached;
        /// <summary>
        /// UTC time after which staying in the box passes the test; set 60 seconds after the box is
        /// first entered.
        /// </summary>
        public DateTime _timeToApproveStep;
        /// <summary>
        /// Counts exits from the box after it was reached; it is never reset, so three exits over
        /// the whole test fail it.
        /// </summary>
        public int _failCount;

        public CheckrideTestAssignedTurnAndAltitude()
        {
            _assignedAltitudeAndHeadingReached = false;
        }

        public CheckrideTestAssignedTurnAndAltitude(Aircraft aircraft, Airport departureAirport)
        {
            _departureAirport = departureAirport;
            _aircraft = aircraft;
            // Must follow the _aircraft assignment, because SetMinMaxAltitudes reads the aircraft
            // class.
            SetMinMaxAltitudes();
            Name = "Follow Heading and altitude";
        }

        public override void Start(SimAircraftStatus e)
        {
            // Heading is a multiple of ten drawn from Next(1, 36), so it is never below 10.
            _assignedHeading = EventTrackerCheckride.Random.Next(1, 36) * 10;
            int minAltitude = Convert.ToInt32(_minlevelAboveGround + (_departureAirport.Elevation / 100.0));
            // Integer division floors the level to a multiple of 5, that is 500 feet. Example: an
            // SEP floor of 20 at a 1234 ft airport gives 20 + 12.34 = 32.34, converted to 32, then
            // 32 / 5 * 5 = 30, so assigned altitudes start at 3000 ft.
            minAltitude = (Convert.ToInt32(minAltitude / 5)) * 5;
            int plus_x500Feet = EventTrackerCheckride.Random.Next(0, _nb500Feet);
            // Each extra step adds 5 hundreds of feet; with the SEP values above, a draw of 2
            // gives (30 + 10) * 100 = 4000 ft.
            _assignedAltitude = (minAltitude + plus_x500Feet * 5) * 100;

            string instructions = TurnInstruction((int)e.Compass, _assignedHeading);
            // Climb or descend is chosen against the current altimeter reading; an equal altitude
            // reads as a climb.
            if (_assignedAltitude < e.AltimeterAltitude)
            {
                instructions += ", descend to " + _assignedAltitude.ToString() + " feet.";
            }
            else
            {
                instructions += ", climb to " + _assignedAltitude.ToString() + " feet.";
            }

            SendInstructions(instructions);
        }

        protected override void ComputeIntern(BrariTec.Api.SimAircraftStatus e)
        {
            // Current status
            int currentAltitude = Math.Abs(e.AltimeterAltitude - _assignedAltitude);
            // Plain absolute difference of the two numbers, with no wrap around north. Example:
            // compass 95 against 90 gives 5, which is inside the 11 degree tolerance.
            int currentHeading = Math.Abs(Convert.ToInt32(e.Compass) - _assignedHeading);

            // Check that we are at the right altitude and right direction
            if (currentAltitude <= 150 && currentHeading <= 11)
            {
                // Already armed: the test passes only once the 60 second deadline is reached, and
                // until then this update does nothing else.
                if (_assignedAltitudeAndHeadingReached)
                {
                    // Check that the pilot is able to maintain it for the required time
                    if (DateTime.UtcNow >= _timeToApproveStep)
                    {
                        Status = CheckrideStatus.Passed;
                        return; // Part of the test is passed
                    }
                }
                else
                {

                    // Next 60s are a prerequisite to bring the pilot to the next step
                    _assignedAltitudeAndHeadingReached = true;
                    // Spoken immediately because the text is new, with a 35 second repeat delay;
                    // the pass deadline is then set 60 seconds ahead.
                    SendInstructions("Now, maintain " + _assignedAltitude.ToString() + " feet and heading " + EventTrackerBasics.SpellableHeading(_assignedHeading) + " for a couple of minutes.", delaySec: 35);
                    _timeToApproveStep = DateTime.UtcNow.AddSeconds(60);
                    return; // No more thing to do, pending next 1mn to see if the pilot maintain the assigned point
                }
            }

            // If intermediate step 1 is done but we are no longer at the expected heading or altitude, back to step 1 again ...
            // Or fail if is the third try
            else if (_assignedAltitudeAndHeadingReached)
            {
                // Reached only when the aircraft is out of the box after arming. Every branch
                // below clears the flag, so the next entry re-arms the timer and re-sends the
                // maintain message.
                if (currentAltitude > 150 && currentHeading > 11)
                {
                    SendInstructions(
                        "Please, return to a level flight at " + _assignedAltitude + " feet, keep heading " + EventTrackerBasics.SpellableHeading(_assignedHeading)
                        );
                    _assignedAltitudeAndHeadingReached = false;

                }
                else if (currentAltitude > 150)
                {
                    SendInstructions(
                        "Please, return to a level flight at " + _assignedAltitude + " feet, keep heading " + EventTrackerBasics.SpellableHeading(_assignedHeading)
                        );
                    _assignedAltitudeAndHeadingReached = false;
                }
                else if (currentHeading > 11)
                {
                    // Heading is off but altitude is within 150 ft, so only the heading is asked
                    // for.
                    SendInstructions(
                        "Please, go to heading " + EventTrackerBasics.SpellableHeading(_assignedHeading) + ", maintain " + _assignedAltitude.ToString() + " feet"
                        );
                    _assignedAltitudeAndHeadingReached = false;
                }
                // Incremented on each exit, so the third exit after reaching the box ends the test
                // as failed.
                _failCount += 1;
                if (_failCount == 3)
                {
                    Status = CheckrideStatus.Failed; // 3 failures = exam is failed !
                    return;
                }
            }
            // Basic instructions
            else
            {
                // Box not yet reached: this reminder repeats only every 120 seconds, because
                // onlyUseDelay skips the immediate mode for new text.
                SendInstructions(
                    "Continue to heading " + EventTrackerBasics.SpellableHeading(_assignedHeading) + ", altitude " + _assignedAltitude.ToString() + " feet"
                    , delaySec: 120
                    , instructionsToSay: null
                    , onlyUseDelay: true);
            }

        }

        /// <summary>
        /// Picks the shorter turn. Example: from 350 to 10 the gap is 340, so it says turn right. A
        /// gap of exactly 180 gives right when the target is lower and left when it is higher, and
        /// equal headings give turn right.
        /// </summary>
        private string TurnInstruction(int fromHeading, int toHeading)
        {
            string instructions = "";

            if (toHeading < fromHeading)
            {
                if (fromHeading - toHeading < 180)
                {
                    instructions = "Turn left, ";
                }
                else
                {
                    instructions = "Turn right, ";
                }
            }
            else
            {
                if (toHeading - fromHeading < 180)
                {
                    instructions = "Turn right, ";
                }
                else
                {
                    instructions = "Turn left, ";
                }
            }

            instructions += "heading " + EventTrackerBasics.SpellableHeading(toHeading);

            return instructions;
        }

        /// <summary>
        /// Sets the altitude floor and step count from the aircraft class short name. ULM, MEP,
        /// SEP, SET and MET match on their first three letters, while GLD, JET, HEAVYJET and HELO
        /// must match exactly; any other name keeps 40 and 10. The first Substring runs before any
        /// exact match, so a name shorter than three characters throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetMinMaxAltitudes()
        {
            _minlevelAboveGround = 40;
            _nb500Feet = 10;

            string className = _aircraft.AircraftType.AircraftClass.ShortName;
            if (className.Substring(0, 3) == "ULM")
            {
                _minlevelAboveGround = 10;
                _nb500Feet = 3;
            }
            else if (className.Substring(0, 3) == "MEP")
            {
                _minlevelAboveGround = 20;
                _nb500Feet = 5;
            }
            else if (className.Substring(0, 3) == "SEP")
            {
                _minlevelAboveGround = 20;
                _nb500Feet = 5;
            }
            else if (className == "GLD")
            {
                _minlevelAboveGround = 25;
                _nb500Feet = 3;
            }
            else if (className.Substring(0, 3) == "SET")
            {
                _minlevelAboveGround = 40;
                _nb500Feet = 6;
            }
            else if (className.Substring(0, 3) == "MET")
            {
                _minlevelAboveGround = 40;
                _nb500Feet = 8;
            }
            else if (className == "JET")
            {
                _minlevelAboveGround = 60;
                _nb500Feet = 10;
            }
            else if (className == "HEAVYJET")
            {
                _minlevelAboveGround = 100;
                _nb500Feet = 10;
            }
            else if (className == "HELO")
            {
                _minlevelAboveGround = 20; 
                _nb500Feet = 0;
            }
            else
            {
                _minlevelAboveGround = 40;
                _nb500Feet = 10;
            }
        }
    }
}
