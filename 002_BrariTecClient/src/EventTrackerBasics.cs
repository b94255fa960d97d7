/*
 * Tracks a flight's phases from the simulator status samples passed to ComputeBasics. Each call
 * dispatches on the tracker's current InFlightStatus to one handler. The handler may move the
 * status on, log a flight event, send flight times or play a voice clip, and the display text is
 * then set from the resulting status. While airborne, a 30-second moving average of altitude
 * change sorts the flight into climb, level or descent. Approach is detected by distance to the
 * intended or alternate arrival airport, and landing by ground contact, which also records the
 * crosswind. The Force… methods let outside code push the engine-on and engine-off transitions.
 */
using BrariTec.Api;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace BrariTec.Client
{
	public class EventTrackerBasics
	{
		FlightTracker _flightTracker;
		Aircraft _aircraft;
		Flight _flight;
		bool _isGlider;
		bool _isHeavyOrJET;

		/// <summary>
		/// Sim time at which the current initial climb began; it is filled lazily by
		/// ComputeInitialClimb.
		/// </summary>
		DateTime? _initialClimbStartDate;
		Airport _approachAirport;
		/// <summary>
		/// Samples from the last 30 sim seconds, created on first use, whose end points give
		/// _avgVSpeedFTperMin.
		/// </summary>
		List<SimAircraftStatus> _simStatusesForAvgVSpeed;
		double _avgVSpeedFTperMin = 0;
		/// <summary>
		/// Wall-clock time of the last accepted sample, so that samples are taken at most once per
		/// second.
		/// </summary>
		DateTime _lastRegisterForAvgVSpeed = DateTime.UtcNow;

		/// <summary>
		/// Set once the wind has been announced, or found to be zero, so the announcement happens
		/// once per instance.
		/// </summary>
		bool _windIndicationsSaid = false;
		DateTime _lastWindCheck = DateTime.UtcNow;

		/// <summary>
		/// When false, ComputeLandingDetection returns false, so the airborne phases never switch
		/// to Landing on ground contact.
		/// </summary>
		public bool EnableLandingDetection { get; set; } = true;

		public EventTrackerBasics(Flight flight, Aircraft aircraft, FlightTracker flightTracker)
		{
			_flight = flight;
			_aircraft = aircraft;
			_flightTracker = flightTracker;
			_isGlider = (aircraft.AircraftType.AircraftClass.ShortName == "GLD");
			_isHeavyOrJET = FlightScoreBusiness.IsJetOrHeavyJet(aircraft);
		}

		/// <summary>
		/// Acts only after tracking has started and while still in AircraftPreparation; it switches
		/// to EngineOn even if the engines read off.
		/// </summary>
		public void ForceEngineOnEvent(SimAircraftStatus e)
		{
			if (e == null || !_flightTracker.TrackingStarted || _flightTracker.Status != InFlightStatus.AircraftPreparation)
				return;

			ComputeAircraftPreparation(e, true);
		}

		/// <summary>
		/// Acts only on the ground in ArrivalTaxi. Going airborne again still takes priority over
		/// the forced shutdown.
		/// </summary>
		public void ForceEngineOffEvent(SimAircraftStatus e)
		{
			if (e == null || !_flightTracker.CurrentSimAircraft.PlaneOnGround ||
				_flightTracker.Status != InFlightStatus.ArrivalTaxi)
				return;

			ComputeArrivalTaxi(e, true);
		}

		/// <summary>
		/// The second switch reads the status after the first switch may have changed it, so the
		/// label matches the new phase. Landing has no label, so FlightStatus keeps its previous
		/// text during that phase.
		/// </summary>
		public void ComputeBasics(SimAircraftStatus e)
		{
			switch (_flightTracker.Status)
			{
				case InFlightStatus.AircraftPreparation:
					ComputeAircraftPreparation(e);
					break;
				case InFlightStatus.EngineOn:
					ComputeEngineOn(e);
					break;
				case InFlightStatus.DepartureTaxi:
					ComputeDepartureTaxi(e);
					break;
				case InFlightStatus.TakeOff:
					ComputeTakeOff(e);
					break;
				case InFlightStatus.InitialClimb:
					ComputeInitialClimb(e);
					break;
				case InFlightStatus.Climb:
				case InFlightStatus.LevelFlight:
				case InFlightStatus.Descent:
					ComputeAirborne(e);
					break;
				case InFlightStatus.Approach:
					ComputeApproach(e);
					break;
				case InFlightStatus.Landing:
					ComputeLanding(e);
					break;
				case InFlightStatus.ArrivalTaxi:
					ComputeArrivalTaxi(e);
					break;
				case InFlightStatus.EngineOff:
					ComputeEngineOff(e);
					break;
			}

			switch (_flightTracker.Status)
			{
				case InFlightStatus.AircraftPreparation:
					_flightTracker.FlightStatus = "Waiting for start";
					break;
				case InFlightStatus.EngineOn:
					_flightTracker.FlightStatus = "Engine On";
					break;
				case InFlightStatus.DepartureTaxi:
					_flightTracker.FlightStatus = "Departure taxi";
					break;
				case InFlightStatus.TakeOff:
					_flightTracker.FlightStatus = "Take off";
					break;
				case InFlightStatus.InitialClimb:
					_flightTracker.FlightStatus = "Initial climb";
					break;
				case InFlightStatus.Climb:
					_flightTracker.FlightStatus = "Climb";
					break;
				case InFlightStatus.LevelFlight:
					_flightTracker.FlightStatus = "Enroute";
					break;
				case InFlightStatus.Descent:
					_flightTracker.FlightStatus = "Descent";
					break;
				case InFlightStatus.Approach:
					_flightTracker.FlightStatus = "Approach";
					break;
				case InFlightStatus.ArrivalTaxi:
					_flightTracker.FlightStatus = "Arrival taxi";
					break;
				case InFlightStatus.EngineOff:
					_flightTracker.FlightStatus = "Engine off";
					break;
			}
		}

		void ComputeAircraftPreparation(SimAircraftStatus simStatus, bool forceEnginesOn = false)
		{
			// Treats the aircraft as already moving if it rolls faster than 40 kt on the ground or
			// is more than 20 ft above ground. This lets tracking start even when the engines read
			// off. It never applies to gliders, which need running engines or the force flag.
			bool airborne = (!_isGlider &&
				((simStatus.PlaneOnGround && simStatus.GroundSpeed > 40) ||
				(!simStatus.PlaneOnGround && simStatus.RadioAltitude > 20)));
			if (!simStatus.EnginesAreOff || forceEnginesOn || airborne)
			{
				_flightTracker.Status = InFlightStatus.EngineOn;
				_flightTracker.AddFlightEvent(FlightEventType.EngineOn);
				_flightTracker.SendFlightTimes();

				// Clip choice is ordered: any rescue incident wins, then undercover, then the
				// glider clip, then the default.
				if (_flightTracker.EventTrackerIncidents.Incidents.Any(i => i.Incident.MissionType == IncidentMissionType.Rescue))
					VoicesBusiness.PlayTrackingSound("rescue_started", _flightTracker.EventTrackerIncidents.Voice, false);
				else if (_flightTracker.EventTrackerIncidents.Incidents.Any(i => i.Incident.MissionType == IncidentMissionType.Undercover))
					VoicesBusiness.PlayTrackingSound("undercover_started", _flightTracker.EventTrackerIncidents.Voice, false);
				else if (_isGlider)
					VoicesBusiness.PlayTrackingSound("your_flight_will_be_monitored_glider", VMFlightTracking2.Instance.Voice, false);
				else
					VoicesBusiness.PlayTrackingSound("your_flight_will_be_monitored", VMFlightTracking2.Instance.Voice, false);
			}
		}

		void ComputeEngineOn(SimAircraftStatus simStatus)
		{
			// Any ground speed above 5 kt counts as the start of taxi.
			if (simStatus.GroundSpeed > 5)
			{
				_flightTracker.Status = InFlightStatus.DepartureTaxi;
				_flightTracker.WriteMessageToSim("", MessageTypeEnum.Info);
			}
		}

		void ComputeDepartureTaxi(SimAircraftStatus simStatus)
		{
			// Above 40 kt on the ground the phase becomes TakeOff. Otherwise the takeoff check
			// still runs, so a direct liftoff from taxi goes straight to InitialClimb.
			if (simStatus.PlaneOnGround && simStatus.GroundSpeed > 40)
			{
				_flightTracker.Status = InFlightStatus.TakeOff;
			}
			else
				ComputeTakeOff(simStatus);
		}

		bool ComputeTakeOff(SimAircraftStatus simStatus)
		{
			// Dropping below 40 kt on the ground returns to taxi. The airborne check still runs
			// afterwards, and the method returns true only when it moves the status to
			// InitialClimb.
			if (simStatus.PlaneOnGround && simStatus.GroundSpeed < 40)
				// back to taxi
				_flightTracker.Status = InFlightStatus.DepartureTaxi;

			// Airborne detection
			if (simStatus.RadioAltitude > 20 && !simStatus.PlaneOnGround)
			{
				VoicesBusiness.PlayTrackingSound("airborne_time_logged", VMFlightTracking2.Instance.Voice, false);
				_flightTracker.Status = InFlightStatus.InitialClimb;
				_flightTracker.AddFlightEvent(FlightEventType.InitialClimb);
				_flightTracker.SendFlightTimes();

				return true;
			}
			else
				return false;
		}

		void ComputeInitialClimb(SimAircraftStatus simStatus)
		{
			if (ComputeLandingDetection(simStatus))
				return;

			RegisterSimStatusForAvgVSpeed(simStatus);
			// The start time comes from the last InitialClimb event's sim date, falling back to
			// the current sim time. After 3 sim minutes the airborne classification takes over.
			if (!_initialClimbStartDate.HasValue)
			{
				FlightEventPoint evt = _flightTracker.GetLastEvent(FlightEventType.InitialClimb);
				if (evt != null)
					_initialClimbStartDate = evt.SimDate;
				else
					_initialClimbStartDate = simStatus.FSZuluTime;
			}
			if (simStatus.FSZuluTime - _initialClimbStartDate.Value > TimeSpan.FromMinutes(3))
				ComputeAirborne(simStatus);
		}

		void ComputeAirborne(SimAircraftStatus simStatus)
		{
			if (ComputeLandingDetection(simStatus))
				return;

			RegisterSimStatusForAvgVSpeed(simStatus);

			// Approach detection runs before the climb/descent classification and ends this update
			// when it matches.
			if (ComputeApproachDetection(simStatus, true, false))
				return;

			// The thresholds are ±500 ft/min: an average of 620 means Climb, -480 means
			// LevelFlight. An event is added only when the status actually changes.
			if (_avgVSpeedFTperMin >= 500)
			{
				if (_flightTracker.Status != InFlightStatus.Climb)
				{
					_flightTracker.Status = InFlightStatus.Climb;
					_flightTracker.AddFlightEvent(FlightEventType.ClimbStarted);
				}
			}
			else if (_avgVSpeedFTperMin <= -500)
			{
				if (_flightTracker.Status != InFlightStatus.Descent)
				{
					_flightTracker.Status = InFlightStatus.Descent;
					_flightTracker.AddFlightEvent(FlightEventType.DescentStarted);
				}
			}
			else
			{
				if (_flightTracker.Status != InFlightStatus.LevelFlight)
				{
					_flightTracker.Status = InFlightStatus.LevelFlight;
					_flightTracker.AddFlightEvent(FlightEventType.EnrouteStarted);
				}
			}

			SayWindIndicationsIfNeeded(simStatus);
		}

		bool ComputeApproachDetection(SimAircraftStatus simStatus, bool addEvent, bool isExit)
		{
			// Jets and heavies are limited by indicated altitude, 10000 ft, and other aircraft by
			// radio altitude, 3500 ft. When checking whether to stay in approach (isExit), the
			// limit rises to 12000 or 4500. This keeps the status from flipping at a single
			// boundary.
			int altitudeBorder = 0;
			if (_isHeavyOrJET)
			{
				altitudeBorder = 10000;
				if (isExit)
					altitudeBorder += 2000;
			}
			else
			{
				altitudeBorder = 3500;
				if (isExit)
					altitudeBorder += 1000;
			}

			if (_isHeavyOrJET && simStatus.AltimeterAltitude > altitudeBorder)
				return false;
			else if (!_isHeavyOrJET && simStatus.RadioAltitude > altitudeBorder)
				return false;
			else
			{
				// The intended arrival airport is tried before the alternate. Each radius depends
				// on the jet flag, the airport size and isExit.
				Airport intendedArrivalAirport = _flight.ArrivalIntendedAirport;
				double distance = Formulae.ComputeDistance(simStatus.Latitude, simStatus.Longitude, intendedArrivalAirport.Latitude, intendedArrivalAirport.Longitude);
				int radius = FlightScoreBusiness.GetApproachDetectionRadius(_isHeavyOrJET, intendedArrivalAirport.Size, isExit);

				if (distance <= radius)
				{
					_approachAirport = intendedArrivalAirport;
					_flightTracker.Status = InFlightStatus.Approach;
					// ComputeApproach re-checks with addEvent false, so staying in approach logs
					// no repeated ApproachStarted events.
					if (addEvent)
						_flightTracker.AddFlightEvent(FlightEventType.ApproachStarted, 0, 0, $"Approach to {_approachAirport.ICAO} started");

					return true;
				}

				Airport alternate = _flight.ArrivalAlternateAirport;
				double alternateDistance = Formulae.ComputeDistance(simStatus.Latitude, simStatus.Longitude, alternate.Latitude, alternate.Longitude);
				int alternateRadius = FlightScoreBusiness.GetApproachDetectionRadius(_isHeavyOrJET, alternate.Size, isExit);

				if (alternateDistance <= alternateRadius)
				{
					_approachAirport = alternate;
					_flightTracker.Status = InFlightStatus.Approach;
					if (addEvent)
						_flightTracker.AddFlightEvent(FlightEventType.ApproachStarted, 0, 0, $"Approach to {_approachAirport.ICAO} started");

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Landing is checked first. If no approach airport is set, or the aircraft leaves the
		/// wider exit limits, ComputeAirborne reclassifies the flight and may start a new approach.
		/// </summary>
		void ComputeApproach(SimAircraftStatus simStatus)
		{
			RegisterSimStatusForAvgVSpeed(simStatus);

			if (ComputeLandingDetection(simStatus))
				return;
			else if (_approachAirport == null)
				ComputeAirborne(simStatus);
			else if (!ComputeApproachDetection(simStatus, false, true))
				ComputeAirborne(simStatus);
		}

		bool ComputeLandingDetection(SimAircraftStatus simStatus)
		{
			if (!EnableLandingDetection)
				return false;

			if (simStatus.PlaneOnGround)
			{
				VoicesBusiness.PlayTrackingSound(
					"landing_time_logged",
					VMFlightTracking2.Instance.Voice,
					false
				);

				_flightTracker.Status = InFlightStatus.Landing;

				int windSpeed = simStatus.WindSpeedKT;
				int windDirection = simStatus.WindDirection;
				double heading = simStatus.HeadingTrue;

				// The heading used is the track from the most recent event older than 15 sim
				// seconds to the touchdown point; the true heading is used only when no such event
				// exists.
				FlightEventPoint lastEvent = _flightTracker.FlightEvents.LastOrDefault(e => (simStatus.FSZuluTime - e.SimDate).TotalSeconds > 15);
				if (lastEvent != null)
					heading = lastEvent.Aircraft.Latitude.ComputeHeading(lastEvent.Aircraft.Longitude, simStatus.Latitude, simStatus.Longitude);

				// The crosswind is |sin(wind direction − heading)| × wind speed. Example: wind
				// 270° at 20 kt and heading 240° give sin 30° × 20 = 10 kt.
				double crossWindComponent = Math.Abs(Math.Sin((windDirection - heading) * Math.PI / 180) * windSpeed);

				string wind = $"wind: {windDirection:N0}°/{windSpeed:N0}kts, cross wind component: {crossWindComponent:N0} kts";

				_flightTracker.AddFlightEvent(FlightEventType.Landed, simStatus.VerticalSpeedAtTouchdown, crossWindComponent, wind);
				_flightTracker.SendFlightTimes();

				return true;
			}

			return false;
		}

		void ComputeLanding(SimAircraftStatus simStatus)
		{
			if (DetectAirborneAgain(simStatus))
				return;

			// Below 40 kt ground speed the landing roll counts as finished.
			if (simStatus.GroundSpeed < 40)
			{
				_flightTracker.Status = InFlightStatus.ArrivalTaxi;
			}
		}

		void ComputeArrivalTaxi(SimAircraftStatus simStatus, bool forceEnginesOff = false)
		{

			if (DetectAirborneAgain(simStatus))
				return;

			else if (forceEnginesOff || (simStatus.EnginesAreOff && LocalConf.Current.AutomaticallyRegisterFlightAtEnginesShutdown))
				SetEngineOff();
		}

		/// <summary>
		/// Does nothing unless the flight is in ArrivalTaxi.
		/// </summary>
		public void ForceEngineOffAfterCrash()
		{
			if (_flightTracker.Status != InFlightStatus.ArrivalTaxi)
				return;

			SetEngineOff();
		}

		/// <summary>
		/// The EngineOff status leads to FinishTracking on the next ComputeBasics call. A checkride
		/// whose test is still current at shutdown has that test marked Failed before the file is
		/// saved.
		/// </summary>
		void SetEngineOff()
		{
			if (!_isGlider)
				VoicesBusiness.PlayTrackingSound("engine_off_time_logged", VMFlightTracking2.Instance.Voice, false);

			_flightTracker.AddFlightEvent(FlightEventType.EngineOff);
			_flightTracker.Status = InFlightStatus.EngineOff;

			// Register checkride test result
			if (_flight.Category == FlightCategory.Checkride &&
				_flightTracker.EventTrackerCheckride.CurrentTest != null)
			{
				_flightTracker.EventTrackerCheckride.CurrentTest.Status = CheckrideTestBase.CheckrideStatus.Failed;
				_flightTracker.EventTrackerCheckride.SaveCheckrideFile();
			}
		}

		/// <summary>
		/// Uses 30 ft, not the 20 ft of takeoff detection. It returns to InitialClimb without
		/// sending flight times.
		/// </summary>
		bool DetectAirborneAgain(SimAircraftStatus simStatus)
		{
			if (simStatus.RadioAltitude > 30 && !simStatus.PlaneOnGround)
			{
				VoicesBusiness.PlayTrackingSound("airborne_again", VMFlightTracking2.Instance.Voice, false);
				_flightTracker.Status = InFlightStatus.InitialClimb;
				_flightTracker.AddFlightEvent(FlightEventType.InitialClimb);
				return true;
			}
			return false;
		}

		void ComputeEngineOff(SimAircraftStatus simStatus)
		{
			_flightTracker.FinishTracking();
		}

		/// <summary>
		/// Samples are throttled by wall-clock time but windowed by sim time. The average is
		/// (newest − oldest altitude) / minutes between them: 1000 ft gained over 30 s gives 2000
		/// ft/min. With fewer than two samples the average keeps its last value, 0 at first, which
		/// reads as level flight.
		/// </summary>
		void RegisterSimStatusForAvgVSpeed(SimAircraftStatus simStatus)
		{
			if (DateTime.UtcNow - _lastRegisterForAvgVSpeed < TimeSpan.FromSeconds(1))
				return;

			if (_simStatusesForAvgVSpeed == null)
				_simStatusesForAvgVSpeed = new List<SimAircraftStatus>();

			int seconds = 30;
			DateTime minDate = simStatus.FSZuluTime.AddSeconds(-seconds);
			_simStatusesForAvgVSpeed.RemoveAll(s => s.FSZuluTime < minDate);
			_simStatusesForAvgVSpeed.Add(simStatus);

			if (_simStatusesForAvgVSpeed.Count >= 2)
			{
				SimAircraftStatus first = _simStatusesForAvgVSpeed.First();
				SimAircraftStatus last = _simStatusesForAvgVSpeed.Last();

				double altitudeDiff = last.Altitude - first.Altitude;
				TimeSpan timeDiff = last.FSZuluTime - first.FSZuluTime;
				double vSpeedMinutes = altitudeDiff / timeDiff.TotalMinutes;
				_avgVSpeedFTperMin = vSpeedMinutes;
				Trace.TraceInformation($"Average VSSpeed {seconds:N0} sec : {_avgVSpeedFTperMin:N0} ft/min");
			}

			_lastRegisterForAvgVSpeed = DateTime.UtcNow;
		}

		void SayWindIndicationsIfNeeded(SimAircraftStatus simStatus)
		{
			// Runs only until the announcement is made, and only when SayWindAtApproach is
			// enabled.
			if (_windIndicationsSaid || (!LocalConf.Current.SayWindAtApproach))
				return;

			// Outside races and at or below 700 ft radio altitude, the nearby-airport lookup runs
			// at most every 15 seconds.
			if (!_flightTracker.EventTrackerRace.RaceInProgress && simStatus.RadioAltitude <= 700)
			{
				if (DateTime.UtcNow - _lastWindCheck < TimeSpan.FromSeconds(15))
					return;

				_lastWindCheck = DateTime.UtcNow;

				Airport airport = LocalAirportsCache.Instance.NearestAirport(simStatus.Latitude, simStatus.Longitude);
				// Only an airport other than the departure one, closer than 3, triggers the
				// announcement.
				if (airport.ICAO != _flight.DepartureAirport.ICAO &&
					airport.Latitude.ComputeDistance(airport.Longitude, simStatus.Latitude, simStatus.Longitude) < 3)
				{
					// Zero wind marks the announcement done without speaking. Below 2 kt it is
					// announced as calm. From 90 kt up nothing is said and the check repeats
					// later.
					if (simStatus.WindSpeedKT <= 0)
						_windIndicationsSaid = true;
					else if (simStatus.WindSpeedKT < 2)
					{
						TextToSpeech.SendToSpeech("Weend calm");
						_windIndicationsSaid = true;
					}
					else if (simStatus.WindSpeedKT < 90)
					{
						// The direction is rounded to tens, and only results from 0 to 350 are
						// spoken. If the result is 360, the flag stays false and the check
						// repeats.
						double roundedHeading = Math.Round(simStatus.WindDirection / 10d) * 10;
						if (0 <= roundedHeading && roundedHeading < 360)
						{
							string spokenHeading = SpellableHeading(Convert.ToInt32(roundedHeading));
							string toSay = $"Weend {spokenHeading} at {simStatus.WindSpeedKT:N0} knots";
							if (simStatus.WindGustKT > 0)
								toSay += $" with gusts at {simStatus.WindGustKT:N0} knots.";

							TextToSpeech.SendToSpeech(toSay);
							_windIndicationsSaid = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Spells each digit separated by spaces, adding a leading "0 " below 100: 90 becomes "0 9
		/// 0" and 270 becomes "2 7 0". The final Substring drops the trailing space.
		/// </summary>
		public static string SpellableHeading(int heading)
		{
			string result = "";
			if (heading < 100)
				result = "0 ";

			string str = heading.ToString();
			for (int i = 0; i < str.Length; i++)
			{
				string car = str.Substring(i, 1);
				result += car + " ";
			}

			return result.Substring(0, result.Length - 1);
		}
	}
}
