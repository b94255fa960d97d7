/*
 * Maps each recorded flight point to a map colour for drawing flight tracks, with one subclass per
 * measure: height above ground, height above sea level and vertical speed. Each subclass reads one
 * value from the point's aircraft state, picks a band from a fixed ladder of thresholds, and
 * parses that band's hex string into a WPF Color. Track-building code calls GetColor once per
 * point.
 */
using BrariTec.SharedBusiness;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Subclasses supply a display label and a per-point colour, so a caller can swap one measure
    /// for another without changing how tracks are built.
    /// </summary>
    public abstract class FlightTracksColorer
    {
        public abstract string Name { get; }
        public abstract Color GetColor(FlightEventPoint ev);
    }

    public class FlightTracksAltitudeAGLColorer : FlightTracksColorer
    {
        public override string Name => "Altitude AGL";

        public override Color GetColor(FlightEventPoint ev)
        {

            double alt = ev.Aircraft.RadioAltitude;
            string colorStr = null;
            // Bands are checked from the lowest up with strict less-than, so each threshold
            // belongs to the band above it: 500 gets the second colour, 1200 the third, and
            // anything from 10000 up gets the last.
            if (alt < 500) colorStr = "#F4781E";
            else if (alt < 1000) colorStr = "#FCAA1B";
            else if (alt < 1500) colorStr = "#F3EC19";
            else if (alt < 2000) colorStr = "#89C541";
            else if (alt < 2500) colorStr = "#21AF4B";
            else if (alt < 3000) colorStr = "#0EA1C6";
            else if (alt < 4000) colorStr = "#1A60AD";
            else if (alt < 5000) colorStr = "#283695";
            else if (alt < 7500) colorStr = "#4B3E9C";
            else if (alt < 10000) colorStr = "#622D91";
            else colorStr = "#A03894";

            // ColorConverter parses the "#RRGGBB" text into a fully opaque Color.
            return (Color)ColorConverter.ConvertFromString(colorStr);
        }
    }

    public class FlightTracksAltitudeMSLColorer : FlightTracksColorer
    {
        public override string Name => "Altitude MSL";

        public override Color GetColor(FlightEventPoint ev)
        {
            // Same bands and colours as the AGL colourer; only the source value differs.
            double alt = ev.Aircraft.Altitude;
            string colorStr = null;
            if (alt < 500) colorStr = "#F4781E";
            else if (alt < 1000) colorStr = "#FCAA1B";
            else if (alt < 1500) colorStr = "#F3EC19";
            else if (alt < 2000) colorStr = "#89C541";
            else if (alt < 2500) colorStr = "#21AF4B";
            else if (alt < 3000) colorStr = "#0EA1C6";
            else if (alt < 4000) colorStr = "#1A60AD";
            else if (alt < 5000) colorStr = "#283695";
            else if (alt < 7500) colorStr = "#4B3E9C";
            else if (alt < 10000) colorStr = "#622D91";
            else colorStr = "#A03894";

            return (Color)ColorConverter.ConvertFromString(colorStr);
        }
    }

    public class FlightTracksVSpeedColorer : FlightTracksColorer
    {
        public override string Name => "Vertical Speed";

        public override Color GetColor(FlightEventPoint ev)
        {
            double vSpeed = ev.Aircraft.VerticalSpeed;
            string colorStr = null;
            // Bands are checked from the highest down with strict greater-than, so 2.5 gets the
            // fourth colour, exactly 0 falls to the seventh, and anything at or below -4 gets the
            // last.
            if (vSpeed > 5) colorStr = "#153905";
            else if (vSpeed > 4) colorStr = "#24600a";
            else if (vSpeed > 3) colorStr = "#348112";
            else if (vSpeed > 2) colorStr = "#42a517";
            else if (vSpeed > 1) colorStr = "#5fd929";
            else if (vSpeed > 0) colorStr = "#f5e02d";
            else if (vSpeed > -1) colorStr = "#f57d2d";
            else if (vSpeed > -2) colorStr = "#f5ba2d";
            else if (vSpeed > -3) colorStr = "#f5492d";
            else if (vSpeed > -4) colorStr = "#bf1c1c";
            else colorStr = "#5d0f76";

            return (Color)ColorConverter.ConvertFromString(colorStr);
        }
    }
}
