/*
 * Maps a People record's category, online flag and status to display values: color strings, image
 * paths under /Views/Images/PeopleStatus/ and a status sentence. Every method is static and keeps
 * no state, so they can be called in any order.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public static class PeopleBusiness
    {
        /// <summary>
        /// Gets the category color.
        /// </summary>
        /// <param name="people">The people.</param>
        public static string GetCategoryColor(People people)
        {
            // Returns a hex color for the three known categories and the named color "DarkGray"
            // for any other, so whatever consumes it must accept both hex strings and color names.
            // Mechanic shares "#70C1B3" with the online color.
            if (people.Category == PeopleCategory.CabinCrew)
                return "#247BA0";
            else if (people.Category == PeopleCategory.Pilot)
                return "#F25F5C";
            else if (people.Category == PeopleCategory.Mechanic)
                return "#70C1B3";
            else
                return "DarkGray";
        }

        /// <summary>
        /// Gets the online color.
        /// </summary>
        /// <param name="people">The people.</param>
        public static string GetOnlineColor(People people)
        {
            // Online uses the same hex as the Mechanic category; offline falls back to the named
            // color "DarkGray".
            if (people.IsOnline)
                return "#70C1B3";
            else
                return "DarkGray";
        }

        /// <summary>
        /// Gets the status image.
        /// </summary>
        /// <param name="peopleStatus">The people status.</param>
        /// <param name="bigSize">if set to <c>true</c> [big size].</param>
        public static string GetStatusImage(PeopleStatus peopleStatus, bool bigSize)
        {
            // Every handled case appends a file name to this folder prefix; a status without a
            // case returns the bare folder path, which names no image.
            var retVal = "/Views/Images/PeopleStatus/";

            switch (peopleStatus)
            {
                // bigSize picks the file with "120" in its name; Warp has a single file, so
                // bigSize has no effect there.
                case PeopleStatus.Idle:
                    if (bigSize)
                        retVal += "waiting120.png";
                    else
                        retVal += "waiting.png";
                    break;
                case PeopleStatus.Sleeping:
                    if (bigSize)
                        retVal += "sleep120.png";
                    else
                        retVal += "sleep.png";
                    break;
                case PeopleStatus.Training:
                    if (bigSize)
                        retVal += "trainning120.png";
                    else
                        retVal += "trainning.png";
                    break;
                // Transporting and Resting fall through to the same move image, while Relocating
                // uses the separate moving image.
                case PeopleStatus.Transporting:
                case PeopleStatus.Resting:
                    if (bigSize)
                        retVal += "move120.png";
                    else
                        retVal += "move.png";
                    break;
                case PeopleStatus.PreparingFlight:
                    if (bigSize)
                        retVal += "preparing-flight120.png";
                    else
                        retVal += "preparing-flight.png";
                    break;
                case PeopleStatus.Flying:
                    if (bigSize)
                        retVal += "flying120.png";
                    else
                        retVal += "flying.png";
                    break;
                case PeopleStatus.Working:
                    if (bigSize)
                        retVal += "work120.png";
                    else
                        retVal += "work.png";
                    break;
                case PeopleStatus.Relocating:
                    if (bigSize)
                        retVal += "moving120.png";
                    else
                        retVal += "moving.png";
                    break;
                case PeopleStatus.Ready:
                    if (bigSize)
                        retVal += "ready120.png";
                    else
                        retVal += "ready.png";
                    break;
                case PeopleStatus.Warp:
                    retVal += "warp.png";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Small-size variant of GetStatusImage with the same file names, except that Flying yields
        /// null instead of a path, so callers must treat null as no image.
        /// </summary>
        public static string GetStatusImageForFleet(PeopleStatus peopleStatus)
        {
            var retVal = "/Views/Images/PeopleStatus/";

            switch (peopleStatus)
            {
                case PeopleStatus.Idle:
                    retVal += "waiting.png";
                    break;
                case PeopleStatus.Sleeping:
                    retVal += "sleep.png";
                    break;
                case PeopleStatus.Training:
                    retVal += "trainning.png";
                    break;
                case PeopleStatus.Transporting:
                case PeopleStatus.Resting:
                    retVal += "move.png";
                    break;
                case PeopleStatus.PreparingFlight:
                    retVal += "preparing-flight.png";
                    break;
                case PeopleStatus.Flying:
                    retVal = null;
                    break;
                case PeopleStatus.Working:
                    retVal += "work.png";
                    break;
                case PeopleStatus.Relocating:
                    retVal += "moving.png";
                    break;
                case PeopleStatus.Ready:
                    retVal += "ready.png";
                    break;
                case PeopleStatus.Warp:
                    retVal += "warp.png";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Return People Status Text
        /// </summary>
        /// <param name="people"></param>
        public static string GetStatusText(People people)
        {
            /* if has busy until, put end when status */
            /* if has flight duty end, put a message saying, flight duty will end on */
            var busyUntil = people.BusyUntil;
            // Starts empty so an unhandled status still yields a string that the suffixes below
            // can extend.
            var retVal = "";
            switch (people.Status)
            {
                case PeopleStatus.Idle:
                    // Idle mechanics are described by the FBO of their current airport; with no
                    // current airport the ?. leaves a blank, giving "Affected to  FBO".
                    if (people.Category == PeopleCategory.Mechanic)
                    {
                        retVal = "Affected to " + people.CurrentAirport?.ICAO + " FBO";
                    }
                    else
                    {
                        retVal = "Idling";
                    }

                    break;
                case PeopleStatus.Sleeping:
                    retVal = "Sleeping";
                    break;
                case PeopleStatus.Training:
                    // With a training aircraft class the text shows its ShortName and Name;
                    // without one it reads "Training Skills".
                    if (people.TrainingAircraftClass != null)
                        retVal = $"Training Qualification {people.TrainingAircraftClass.ShortName} ({people.TrainingAircraftClass.Name})";
                    else
                        retVal = $"Training Skills";
                    break;
                case PeopleStatus.Relocating:
                    // Relocating names HomeAirport, while Transporting names CurrentAirport; a
                    // null airport prints as empty text inside the sentence.
                    retVal = $"Relocating to {people.HomeAirport?.ICAO} ({people.HomeAirport?.Name})";
                    break;
                case PeopleStatus.Transporting:
                    retVal = $"Transfering to {people.CurrentAirport?.ICAO} ({people.CurrentAirport?.Name})";
                    break;
                case PeopleStatus.PreparingFlight:
                    retVal = $"Preparing Flight";
                    break;
                case PeopleStatus.Flying:
                    retVal = $"Active Flight in progress";
                    break;
                case PeopleStatus.Working:
                    retVal = $"Working at Workshop";
                    break;
                case PeopleStatus.Ready:
                    retVal = "Awaiting orders";
                    break;
                case PeopleStatus.Warp:
                    retVal = "In Warp";
                    break;
            }

            // The busy suffix is left off for Idle even when BusyUntil is set; string
            // interpolation formats the value with the current culture.
            if (busyUntil.HasValue && people.Status != PeopleStatus.Idle)
                retVal += $" ends shortly after {busyUntil.Value}";

            // The flight duty line goes on a new line only when FlightDutyEnd is set and UserID
            // has no value, so a person with a UserID never shows it.
            if (people.FlightDutyEnd.HasValue)
            {
                if (!people.UserID.HasValue)
                {
                    retVal += "\n";
                    retVal += $"Flight Duty ends at {people.FlightDutyEnd.Value}";
                }
            }

            return retVal;
        }
    }
}
