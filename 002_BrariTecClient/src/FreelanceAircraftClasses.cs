/*
 * Resolves an aircraft type's class short name in upper case. It prefers the class object attached
 * to the type and falls back to a table built once from the reference list by class Id.
 */
using System;
using System.Collections.Generic;

using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Snapshot of the aircraft class reference data, keyed by class Id / ShortName.
    /// </summary>
    public class FreelanceAircraftClasses
    {
        /// <summary>
        /// Values are stored upper-cased so callers can compare against fixed upper-case names like
        /// "HELO"; a later class with the same Id overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<Guid, string> _shortNameById = new Dictionary<Guid, string>();

        public FreelanceAircraftClasses(IEnumerable<AircraftClass> classes)
        {
            if (classes == null)
                return;
            foreach (AircraftClass c in classes)
            {
                if (!string.IsNullOrEmpty(c.ShortName))
                    _shortNameById[c.Id] = c.ShortName.ToUpperInvariant();
            }
        }

        public string ShortName(AircraftType aircraftType)
        {
            if (aircraftType == null)
                return null;
            if (aircraftType.AircraftClass != null && !string.IsNullOrEmpty(aircraftType.AircraftClass.ShortName))
                return aircraftType.AircraftClass.ShortName.ToUpperInvariant();
            // Null means neither the attached class nor the table has a short name for the type's
            // class.
            return _shortNameById.TryGetValue(aircraftType.AircraftClassId, out string s) ? s : null;
        }
    }
}
