/*
 * Runs a checkride exercise in which the pilot slows to an assigned speed at a held altitude, then
 * flies a full 360° turn back to the starting heading. Start derives the target speed, altitude,
 * heading and turn direction from the aircraft and the first status sample. ComputeIntern is then
 * fed later samples and walks a small state machine held in the boolean fields, which resets
 * whenever altitude drifts. Deviations after a phase was reached go through AddFailure, and the
 * third one fails the test. Meeting the final heading, speed and bank conditions passes it.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class  CheckrideTestSlowTurn : CheckrideTestBase
	{
		public Api.Aircraft _aircraft;
		public int _assignedSpeed;
		public bool _isLeftTurn;
		public int _assignedAltitude;
		public int _assignedHeading;
		/// <summary>
		/// _altitudeReached, _slowSpeedReached and _turnHasStarted are the phase flags
		/// ComputeIntern advances in that order; leaving the altitude band clears all three.
		/// </summary>
		public bool _slowSpeedReached;
		public bool _turnHasStarted;
		public bool _altitudeReached;
		public int _failCount;

		public CheckrideTestSlowTurn()
		{
		}

		public CheckrideTestSlowTurn(Api.Aircraft aircraft)
		{
			Name = "Slow turn practice";
			_aircraft = aircraft;
		}

		public override void Start(SimAircraftStatus e)
		{
			Api.CheckrideLevel level = GlobalData.Instance.CurrentCompany.CheckrideLevel;

			double minimumSpeed;
			// Helicopters get a fixed 50 kt; other aircraft use 1.35 × VS0, with VS0 floored at
			// 25. Example: VS0 20 becomes 25 × 1.35 = 33.75, and the Low level raises it to 47.25.
			if (_aircraft.AircraftType.AircraftClass.ShortName == "HELO")
				minimumSpeed = 50;
			else
				minimumSpeed = Math.Max(_aircraft.AircraftType.designSpeedVS0, 25) * 1.35;

			if (level == Api.CheckrideLevel.Real)
				minimumSpeed *= 1.3;
			else if (level == Api.CheckrideLevel.Low)
				minimumSpeed *= 1.4;

			_assignedSpeed = Convert.ToInt32(minimumSpeed);
			// Rounds up to the next multiple of 5: 47 becomes (51 / 5) × 5 = 50, while 70 stays
			// 70.
			_assignedSpeed = ((_assignedSpeed + 4) / 5) * 5;
			_assignedHeading = Convert.ToInt32((e.Compass + 4) / 10) * 10;
			_isLeftTurn = EventTrackerCheckride.Random.NextDouble() < 0.5;
			// Rounds to the nearest 500 ft: 3260 / 500 = 6.52 rounds to 7, giving 3500 ft.
			_assignedAltitude = Convert.ToInt32(Math.Round(e.AltimeterAltitude / 500d)) * 500;

			SendInstructions("We will now start a slow turn exercise.");
			SendInstructions($"Reduce your speed to {_assignedSpeed} knots or less and maintain your altitude. Use your flaps if necessary.");
		}

		protected override void ComputeIntern(SimAircraftStatus e)
		{
			int altitudeDiff = Math.Abs(e.AltimeterAltitude - _assignedAltitude);
			// Folds the difference into 0–180: compass 350 against an assigned 10 gives 340, which
			// becomes 20.
			int headingDiff = Math.Abs(Convert.ToInt32(e.Compass) - _assignedHeading) % 360;
			if (headingDiff > 180)
				headingDiff = 360 - headingDiff;

			// Still climbing or descending
			if (altitudeDiff >= 200)
			{
				if (_altitudeReached)
				{
					AddFailure();
					SendInstructions($"Please , return to {_assignedAltitude} feet, heading {EventTrackerBasics.SpellableHeading(_assignedHeading)}, maintain {_assignedSpeed} knots or less.", 60);
				}
				else
					SendInstructions($"Reduce your speed to {_assignedSpeed} knots or less and maintain your altitude. Use your flaps if necessary.", 60);

				_slowSpeedReached = false;
				_altitudeReached = false;
				_turnHasStarted = false;
				return;
			}

			// Altitude is OK
			_altitudeReached = true;

			bool isSlowSpeed = e.AirpeedKnots <= _assignedSpeed;
			// Once slow speed was reached, the code allows a 20% margin before counting a failure:
			// with 70 kt assigned, only 84 kt or more triggers it.
			bool isSlowerThanExpected = e.AirpeedKnots < _assignedSpeed * 1.2;

			// Speed still too high
			if (!isSlowSpeed && !_slowSpeedReached)
			{
				SendInstructions($"Please maintain {_assignedSpeed} knots or less.", 60);
				_slowSpeedReached = false;
				return;
			}
			else if (!_slowSpeedReached)
			{
				if (_isLeftTurn)
					SendInstructions($"Now, make a three sixty standard turn to the left, maintain {_assignedAltitude} feet and {_assignedSpeed} knots or less.");
				else
					SendInstructions($"Now, maintain this speed at {_assignedAltitude} feet and make a three sixty standard turn to the right.");

				// The heading is re-captured here, so the 360 must end where the aircraft pointed
				// when the slow speed was first met.
				_assignedHeading = Convert.ToInt32((e.Compass + 4) / 10) * 10;
				_slowSpeedReached = true;
				_turnHasStarted = false;
				return;
			}

			// Speed too high, cerically retry
			if (!isSlowerThanExpected && _slowSpeedReached)
			{
				// Next(1, 4) yields 1, 2 or 3, picking one of three wordings for the same warning.
				switch (EventTrackerCheckride.Random.Next(1, 4))
				{
					case 1:
						SendInstructions($"Please, maintain your speed at or under {_assignedSpeed} knots.", 15, true, null, false, "maintainspeed");
						break;

					case 2:
						SendInstructions($"Your indicated speed is beyond the required{_assignedSpeed} knots.", 15, true, null, false, "maintainspeed");
						break;

					case 3:
						SendInstructions($"Try to maintain your speed at or under {_assignedSpeed} knots.", 15, true, null, false, "maintainspeed");
						break;
				}

				AddFailure();
				_slowSpeedReached = false;
				return;
			}

			// Turn is not right
			if (_isLeftTurn)
			{
				// Positive Bank is paired with the left turn and negative Bank with the right. The
				// turn counts as started only after more than 10° of bank and at least 15° away
				// from the target heading.
				if (!_turnHasStarted && e.Bank > 10 && headingDiff >= 15)
				{
					_turnHasStarted = true;
					SendInstructions("Continue the left turn until heading " + EventTrackerBasics.SpellableHeading(_assignedHeading));
				}

				if ((_turnHasStarted) && e.Bank < -5)
				{
					SendInstructions("Please, go to heading " + EventTrackerBasics.SpellableHeading(_assignedHeading));
				}
			}
			else
			{
				if (!_turnHasStarted && e.Bank < -10 && headingDiff >= 15)
				{
					_turnHasStarted = true;
					SendInstructions("Continue the right turn until heading " + EventTrackerBasics.SpellableHeading(_assignedHeading));
				}

				if (_turnHasStarted && e.Bank > 5)
				{
					SendInstructions("Please, turn to heading " + EventTrackerBasics.SpellableHeading(_assignedHeading));
				}
			}

			if (_turnHasStarted && headingDiff > 10)
			{
				SendInstructions($"Go to heading {EventTrackerBasics.SpellableHeading(_assignedHeading)} , maintain {_assignedSpeed} knots or less.", 30, true, null, true);
			}

			// Victory,
			if (_isLeftTurn)
			{
				// Passing needs the heading within 7° of the target, speed at or below the
				// assigned value, and bank level or still on the turning side.
				if (headingDiff < 7 && _turnHasStarted && e.AirpeedKnots <= _assignedSpeed && e.Bank >= 0)
				{
					SendInstructions($"Resume to normal speed.", 15, true, "Resum to normal speed.");
					Status = CheckrideStatus.Passed;
				}
			}
			else if (headingDiff < 7 && _turnHasStarted && e.AirpeedKnots <= _assignedSpeed && e.Bank <= 0)
			{
				SendInstructions($"Resume to normal speed.", 15, true, "Resum to normal speed.");
				Status = CheckrideStatus.Passed;
			}

		}

		/// <summary>
		/// Only the third failure sets Failed, because the check is for equality with 3.
		/// </summary>
		void AddFailure()
		{
			_failCount++;
			if (_failCount == 3)
				Status = CheckrideStatus.Failed;
		}
	}


}
