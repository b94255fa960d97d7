/*
 * Builds a flight plan file from text templates under Resources/pln: a base document plus one
 * fragment for airports and one for other points. CreateFlightPlanFileForMSFS fills the airport
 * fragment for departure, then the point fragment for each given waypoint in order, then the
 * airport fragment for the intended arrival. It then swaps the base placeholders for titles,
 * names, ICAO codes and positions, writes the text to the path from FilesBusiness.FlightPlanFile
 * and returns that path. The two ToDMSString helpers turn decimal degrees into hemisphere-prefixed
 * degree, minute and second text.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using static BrariTec.Client.VMConfigureFlightPlan;

namespace BrariTec.Client
{
    public static class MSFSFlightPlanBusiness
    {
        public static string CreateFlightPlanFileForMSFS(Flight flight, List<VMWaypoint> wps)
        {
            // A fixed culture formats the number the same way on any machine culture.
            var le = new CultureInfo("en-us");
            string content = System.IO.File.ReadAllText("Resources/pln/base.txt");
            string atcWaypointContentAirport = System.IO.File.ReadAllText("Resources/pln/atc_waypoint_airport.txt");
            string atcWaypointContentPoi = System.IO.File.ReadAllText("Resources/pln/atc_waypoint_poi.txt");

            var departureAirport = flight.DepartureAirport;
            var intendedArrivalAirport = flight.ArrivalIntendedAirport;
            var alternateArrivalAirport = flight.ArrivalAlternateAirport;

            var title = $"{departureAirport.ICAO} to {intendedArrivalAirport.ICAO}";
            // Nothing changes this value, so [CRUISING_ALT] is always filled with 0.
            double cruisingAlt = 0;

            StringBuilder atcWaypoints = new StringBuilder();

            atcWaypoints.AppendLine(GetAirportWaypoint(atcWaypointContentAirport, departureAirport));

            // A null list yields a plan whose waypoint section holds only the departure and
            // arrival airports.
            if (wps != null)
                foreach (var wp in wps)
                    atcWaypoints.AppendLine(GetWaypoint(atcWaypointContentPoi, wp));

            atcWaypoints.AppendLine(GetAirportWaypoint(atcWaypointContentAirport, intendedArrivalAirport));

            // Each Replace swaps every occurrence of its placeholder; the alternate airport fills
            // header fields only and is not added to the waypoint list.
            string contentFinal = content.Replace("[TITLE]", title)
                .Replace("[CRUISING_ALT]", cruisingAlt.ToString(le))

                .Replace("[DEPARTURE_ID]", departureAirport.ICAO)
                .Replace("[DEPARTURE_LLA]", ToDMSString(departureAirport.Latitude, departureAirport.Longitude))

                .Replace("[DESTINATION_ID]", intendedArrivalAirport.ICAO)
                .Replace("[DESTINATION_LLA]", ToDMSString(intendedArrivalAirport.Latitude, intendedArrivalAirport.Longitude))

                .Replace("[ALTERNATE_ID]", alternateArrivalAirport.ICAO)
                .Replace("[ALTERNATE_LLA]", ToDMSString(alternateArrivalAirport.Latitude, alternateArrivalAirport.Longitude))

                .Replace("[DESCR]", title)

                .Replace("[DEPARTURE_NAME]", departureAirport.Name)
                .Replace("[DESTINATION_NAME]", intendedArrivalAirport.Name)
                .Replace("[ALTERNATE_NAME]", alternateArrivalAirport.Name)

                .Replace("[ATC_WAYPOINTS]", atcWaypoints.ToString());


            var fileName = FilesBusiness.FlightPlanFile(flight.Id);
            System.IO.File.WriteAllText(fileName, contentFinal);

            return fileName;
        }

        private static string GetWaypoint(string format, VMWaypoint wp)
        {
            string waypointName = wp.SimName.Replace("\"", "").Replace("&", ""); //Remove invalid charachter for xml
            string cleanName = "";

            // Only ASCII letters, digits and spaces survive, so "St. Mary's" becomes "St Marys"; a
            // name with none of these gives an empty ID.
            foreach (var c in waypointName)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || (c == ' '))
                {
                    cleanName += c;
                }
            }

            // Caps the ID at 12 characters, e.g. "Lake Michigan Shore" becomes "Lake Michiga".
            if (cleanName.Length > 12)
                cleanName = cleanName.Substring(0, 12);


            return format
             .Replace("[ID]", cleanName)
             .Replace("[WORLD_POSITION]", ToDMSString(wp.Latitude, wp.Longitude));
        }

        private static string GetAirportWaypoint(string format, Airport airport)
        {
            return format
                .Replace("[ID]", airport.ICAO)
                .Replace("[WORLD_POSITION]", ToDMSString(airport.Latitude, airport.Longitude));
        }

        private static string ToDMSString(double lat, double lng)
        {
            string strLat = "";
            // Zero is not greater than zero, so a latitude of exactly 0 is written with S, and a
            // longitude of 0 with W below.
            if (lat > 0)
            {
                strLat = "N" + ToDMSString(lat);
            }
            else
            {
                strLat = "S" + ToDMSString(-lat);
            }

            string strLng = "";
            if (lng > 0)
            {
                strLng = "E" + ToDMSString(lng);
            }
            else
            {
                strLng = "W" + ToDMSString(-lng);
            }

            // The altitude part is always the fixed value +000000.00.
            return strLat + "," + strLng + ",+000000.00";
        }

        /// <summary>
        /// Expects a non-negative value, which the caller ensures by negating southern and western
        /// coordinates. Trace for 47.5125: d = 47, m = 0.5125*60 = 30.75 → 30, s = 0.75*60 = 45 →
        /// 45, tenths = 0, giving 47° 30' 45.0". Every part is floored rather than rounded, and
        /// only one digit of tenths of a second is kept.
        /// </summary>
        private static string ToDMSString(double coor)
        {
            double d, m, s, ms;
            d = coor;
            m = (coor - Math.Floor(coor)) * 60;
            s = (m - Math.Floor(m)) * 60;
            ms = (s - Math.Floor(s)) * 10;
            d = Math.Floor(d);
            m = Math.Floor(m);
            s = Math.Floor(s);
            ms = Math.Floor(ms);
            return string.Format($"{d}° {m}\' {s}.{ms}\"");
        }
    }
}
