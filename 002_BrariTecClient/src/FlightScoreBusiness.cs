/*
 * Static helpers for flight scoring. They compute the approach detection radius, test the aircraft
 * class through AircraftClass.ShortName, and store a score as one JSON file per flight. Save maps
 * the VMFlightScore phases and trackers into FlightScore, FlightScorePhase and FlightScoreEntry,
 * then writes the JSON to FilesBusiness.FlightScoreFile(flightId). Load and LoadJson read that
 * same path and return null when the file does not exist.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace BrariTec.Client
{
    public static class FlightScoreBusiness
    {
        public static FlightScore GenerateModel(VMFlightScore vm)
        {
            return null;
        }

        /// <summary>
        /// Compute the approach detection radius based on the arriving airport's size, jet or not and exit or not
        /// </summary>
        public static int GetApproachDetectionRadius(bool isHeavyOrJet, int airportSize, bool isExit)
        {
            // Examples: a jet gets 30 whatever the airport size. A non-jet at an airport of size 3
            // gets 2 + 3×2 = 8. An exit adds 1, giving 31 or 9.
            int beforeFinal = 0;
            if (isHeavyOrJet)
            {
                beforeFinal = 30;
            }
            else
            {
                beforeFinal = 2 + airportSize * 2;
            }

            if (isExit)
            {
                beforeFinal++;
            }

            return beforeFinal;
        }

        public static bool IsJetOrHeavyJetOrTurbo(Aircraft aircraft)
        {
            var aircraftTypeClassShortName = aircraft.AircraftType.AircraftClass.ShortName;
            // Exact, case-sensitive matches for JET and HEAVYJET, plus any class name that starts
            // with SET or MET.
            return aircraftTypeClassShortName == "JET" || aircraftTypeClassShortName == "HEAVYJET"
                || aircraftTypeClassShortName.StartsWith("SET") || aircraftTypeClassShortName.StartsWith("MET");
        }

        public static bool IsJetOrHeavyJet(Aircraft aircraft)
        {
            var aircraftTypeClassShortName = aircraft.AircraftType.AircraftClass.ShortName;
            // Unlike IsJetOrHeavyJetOrTurbo, SET and MET classes return false here.
            return aircraftTypeClassShortName == "JET" || aircraftTypeClassShortName == "HEAVYJET";
        }

        public static bool IsHELO(Aircraft aircraft)
        {
            var aircraftTypeClassShortName = aircraft.AircraftType.AircraftClass.ShortName;
            return aircraftTypeClassShortName == "HELO";
        }

        /// <summary>
        /// Serialize a VMFlightScore (view model) object and save it to a file
        /// </summary>
        public static void Save(Guid flightId, VMFlightScore vmScore)
        {
            var score = new FlightScore();
            foreach (var phase in vmScore.Phases)
            {
                var sPhase = new FlightScorePhase()
                {
                    Name = phase.Name,
                    PhaseId = phase.PhaseId,
                    IsActive = phase.IsActive,
                    IsCompleted = phase.IsCompleted,
                    PhaseColor = phase.PhaseColor,
                };

                foreach (var tracker in phase.Trackers)
                {
                    var sTracker = new FlightScoreEntry()
                    {
                        Name = tracker.Name,
                        TrackerId = tracker.TrackerId,
                        Score = tracker.Score,
                        MaxScore = tracker.MaxScore,
                        ScoreUpdateStep = tracker.ScoreUpdateStep,
                        Events = tracker.MapEvents?.Select(e => e.Event).ToList()
                    };
                    sPhase.Entries.Add(sTracker);
                }

                score.Phases.Add(sPhase);
            }

            string json = JsonConvert.SerializeObject(score);
            // WriteAllText overwrites any earlier score file for this flight.
            File.WriteAllText(FilesBusiness.FlightScoreFile(flightId), json);
        }

        /// <summary>
        /// Load the json content of a flight score file
        /// </summary>
        public static string LoadJson(Guid flightId)
        {
            string filePath = FilesBusiness.FlightScoreFile(flightId);
            if (!File.Exists(filePath))
            {
                return null;
            }
            // Returns the raw text without parsing it, so malformed content is passed through to
            // the caller.
            string json = File.ReadAllText(filePath);
            return json;
        }

        public static FlightScore Load(Guid flightId)
        {
            string filePath = FilesBusiness.FlightScoreFile(flightId);
            if (!File.Exists(filePath))
            {
                return null;
            }
            string json = File.ReadAllText(filePath);
            // Malformed JSON makes Json.NET throw, and the exception reaches the caller.
            return JsonConvert.DeserializeObject<FlightScore>(json);
        }
    }
}
