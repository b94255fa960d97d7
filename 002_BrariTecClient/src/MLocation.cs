/*
 * Describes a map position that may belong to an aircraft or an airport. A comparer treats two
 * positions as the same place when they share an aircraft id or, failing that, an airport id. The
 * aircraft view model is looked up lazily from global data.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class MLocation
    {

        private VMGlobalAircraft _aircraft;

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Guid? AircraftId { get; set; }
        public Guid? AirportId { get; set; }

        public VMGlobalAircraft Aircraft
        {
            get
            {
                // The lookup result is cached per instance. A null result is retried on the next
                // read.
                if (AircraftId != null && _aircraft == null)
                {
                    _aircraft = GlobalData.Instance.FindGlobalAircraft(AircraftId.Value);
                }
                return _aircraft;
            }
        }
    }

    public class LocationEqualityComparer : IEqualityComparer<MLocation>
    {
        public bool Equals(MLocation x, MLocation y)
        {
            // Aircraft ids take priority, and airport ids are compared only when either side lacks
            // one. Locations with neither id never match, not even themselves.
            if (x.AircraftId != null && y.AircraftId != null)
            {
                return x.AircraftId.Value == y.AircraftId.Value;
            }
            else if (x.AirportId != null && y.AirportId != null)
            {
                return x.AirportId.Value == y.AirportId.Value;
            }
            return false;
        }

        public int GetHashCode(MLocation obj)
        {
            if (obj.AircraftId != null)
            {
                return obj.AircraftId.Value.GetHashCode();
            }
            else if (obj.AirportId != null)
            {
                return obj.AirportId.Value.GetHashCode();
            }
            else
            {
                // The hash follows the same priority as Equals, so locations that are equal by id
                // always share a hash. Locations with no id fall back to their coordinates.
                return (obj.Latitude.GetHashCode() + obj.Longitude.GetHashCode());
            }
        }
    }
}
