/*
 * Grades a landing from the aircraft status captured at touchdown. Vertical speed, G force, and
 * airspeed against the aircraft type's VS0 are each graded A to E, and the combined result keeps
 * the highest enum value of the three. The event-list overload finds the first Landed event and
 * hands its Aircraft status to the status overload, which calls the three graders and adds the
 * text and color. Null input at either entry point yields null rather than a rating.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    /// <summary>
    /// Business Class for handling rating of flight landings
    /// </summary>
    public static class FlightRatingBusiness
    {
        /// <summary>
        /// Compute flight rating based on landings
        /// </summary>
        /// <param name="flight"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public static FlightRating ComputeLandingResult(Flight flight, List<FlightEventPoint> events)
        {
            // A null list or a list with no Landed event gives a null status, so the overload
            // below returns null.
            FlightEventPoint landingEvent = (events == null ? null : events.FirstOrDefault(e => e.Event == FlightEventType.Landed));
            return ComputeLandingResult(flight, landingEvent == null ? null : landingEvent.Aircraft);
        }

        /// <summary>
        /// Compute flight rating based on landings
        /// </summary>
        /// <param name="flight"></param>
        /// <param name="simStatus"></param>
        /// <returns></returns>
        public static FlightRating ComputeLandingResult(Flight flight, SimAircraftStatus simStatus)
        {
            if (simStatus == null)
            {
                return null;
            }
            // Each grader fills Color but not Text; only the combined rating gets a Text.
            FlightRating tmpRating1 = GetLandingRateRating(simStatus);
            FlightRating tmpRating2 = GetLandingGForceRating(simStatus);
            FlightRating tmpRating3 = GetLandingSpeedRating(simStatus, flight);

            // Compute the max rating obtained in each of the previous grades
            FlightRatingEnum maxRatingEnum = new List<FlightRatingEnum> { tmpRating1.Rating, tmpRating2.Rating, tmpRating3.Rating }.Max();

            // Return the corresponding FlightRating object
            return new FlightRating()
            {
                Rating = maxRatingEnum,
                Text = GetRatingText(maxRatingEnum),
                Color = GetRatingColor(maxRatingEnum),
            };

        }
        public static FlightRating GetLandingRateRating(SimAircraftStatus simStatus)
        {
            if (simStatus == null)
            {
                return null;
            }
            FlightRating rating = new FlightRating();
            // Touchdown vertical speed, with its sign dropped, is converted by MpSToFpM before
            // being compared with the thresholds. Example: 250 gives B, and exactly 200 already
            // falls to B because each bound is exclusive.
            double fpm = SharedFormulae.MpSToFpM(Math.Abs(simStatus.VerticalSpeedAtTouchdown));
            if (fpm < 200)
            {
                rating.Rating = FlightRatingEnum.A;
            }
            else if (fpm < 300)
            {
                rating.Rating = FlightRatingEnum.B;
            }
            else if (fpm < 400)
            {
                rating.Rating = FlightRatingEnum.C;
            }
            else if (fpm < 500)
            {
                rating.Rating = FlightRatingEnum.D;
            }
            else
            {
                rating.Rating = FlightRatingEnum.E;
            }
            rating.Color = GetRatingColor(rating.Rating);
            return rating;
        }

        public static FlightRating GetLandingGForceRating(SimAircraftStatus simStatus)
        {
            if (simStatus == null)
            {
                return null;
            }
            FlightRating rating = new FlightRating();
            double gForce = simStatus.GForce;
            // Example: -0.6 becomes 1.2, which is not below 1.2 and so grades C; a positive 1.15
            // grades B.
            if (gForce < 0)
            {
                // Negative values are inverted and doubled for the purpose of our computation
                gForce *= -2;
            }
            if (gForce < 1.1)
            {
                rating.Rating = FlightRatingEnum.A;
            }
            else if (gForce < 1.2)
            {
                rating.Rating = FlightRatingEnum.B;
            }
            else if (gForce < 1.4)
            {
                rating.Rating = FlightRatingEnum.C;
            }
            else if (gForce < 1.7)
            {
                rating.Rating = FlightRatingEnum.D;
            }
            else
            {
                rating.Rating = FlightRatingEnum.E;
            }
            rating.Color = GetRatingColor(rating.Rating);
            return rating;
        }

        public static FlightRating GetLandingSpeedRating(SimAircraftStatus simStatus, Flight flight)
        {
            if (simStatus == null)
            {
                return null;
            }
            FlightRating rating = new FlightRating();
            double touchdownSpeed = simStatus.AirpeedKnots;

            // Reference speed is 1.3 times VS0, with VS0 floored at 25. Example: VS0 50 gives 65,
            // so a touchdown at 70 is A (below 75) and at 80 is B (below 85); VS0 10 uses 25,
            // giving 32.5.
            double designSpeed = 0;
            // Aircraft takes precedence over AircraftAddon when both are set.
            if (flight.Aircraft != null)
            {
                designSpeed = Math.Max(flight.Aircraft.AircraftType.designSpeedVS0, 25);
                designSpeed = designSpeed * 1.3;
            }
            else if (flight.AircraftAddon != null)
            {
                designSpeed = Math.Max(flight.AircraftAddon.AircraftType.designSpeedVS0, 25);
                designSpeed = designSpeed * 1.3;
            }
            else
            {
                // With neither set, the rating is returned with its default Rating and no Color.
                return rating;
            }
            if (touchdownSpeed < designSpeed + 10)
            {
                rating.Rating = FlightRatingEnum.A;
            }
            else if (touchdownSpeed < designSpeed + 20)
            {
                rating.Rating = FlightRatingEnum.B;
            }
            else if (touchdownSpeed < designSpeed + 30)
            {
                rating.Rating = FlightRatingEnum.C;
            }
            else if (touchdownSpeed < designSpeed + 40)
            {
                rating.Rating = FlightRatingEnum.D;
            }
            else
            {
                rating.Rating = FlightRatingEnum.E;
            }
            rating.Color = GetRatingColor(rating.Rating);
            return rating;
        }

        /// <summary>
        /// Values outside A to E give null.
        /// </summary>
        private static string GetRatingText(FlightRatingEnum rating)
        {
            switch (rating)
            {
                case FlightRatingEnum.A:
                    return "Very smooth";
                case FlightRatingEnum.B:
                    return "Smooth";
                case FlightRatingEnum.C:
                    return "Regular";
                case FlightRatingEnum.D:
                    return "Hard";
                case FlightRatingEnum.E:
                    return "Very hard";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Color names for A to E; any other value gives null.
        /// </summary>
        private static string GetRatingColor(FlightRatingEnum rating)
        {
            switch (rating)
            {
                case FlightRatingEnum.A:
                    return "Green";
                case FlightRatingEnum.B:
                    return "YellowGreen";
                case FlightRatingEnum.C:
                    return "Yellow";
                case FlightRatingEnum.D:
                    return "Orange";
                case FlightRatingEnum.E:
                    return "Red";
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Result of a landing grade: the grade, its label and a color name.
    /// </summary>
    public class FlightRating
    {
        public FlightRatingEnum Rating { get; set; }

        public string Text { get; set; }

        public string Color { get; set; }
    }
}
