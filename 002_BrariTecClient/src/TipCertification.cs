/*
 * Tip that points the user to a checkride for the first owned aircraft whose class they hold no
 * certification for.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
    public class TipCertification : Tip
    {
        private VMGlobalAircraft _aircraftWithoutCertification;

        public TipCertification()
        {
            Title = "Get the aircraft certification";
            Action1Text = "Checkride";
        }

        /// <summary>
        /// Does nothing until Compute has found an aircraft.
        /// </summary>
        public override void Action1()
        {
            if (_aircraftWithoutCertification != null)
            {
                VMAircraftButtons.TakeCheckRide(_aircraftWithoutCertification.Aircraft);
            }
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            var certifications = GlobalData.Instance.People.ClassCertifications;
            // Gliders, whose class short name is GLD, and freelance aircraft are left out; the
            // rest are ordered by class Order, so the lowest class lacking a certification is
            // picked first.
            var aircrafts = GlobalData.Instance.Aircrafts.OrderBy(a => a.AircraftType.AircraftClass.Order)
                .Where(a => a.AircraftType.AircraftClass.ShortName != "GLD" && !a.Aircraft.IsFreelanceAircraft).ToList();
            // An aircraft qualifies when no certification matches its class id; with no
            // certifications at all, All returns true and the first aircraft in the ordered list
            // is chosen.
            _aircraftWithoutCertification = aircrafts.FirstOrDefault(a => certifications.All(c => c.AircraftClassId != a.AircraftType.AircraftClassId));
            if (_aircraftWithoutCertification == null)
            {
                return false;
            }
            Description = $"You lack the certification for flying the {_aircraftWithoutCertification.Aircraft.AircraftType.DisplayName}";
            if (_aircraftWithoutCertification.Aircraft.IsFreelanceAircraft)
            {
                Description += " to get the Freelance Jobs x2 XP and reputation bonus";
            }
            // The button names the class, so a class with short name ABC gives ABC Checkride.
            Action1Text = $"{_aircraftWithoutCertification.Aircraft.AircraftType.AircraftClass.ShortName} Checkride";
            return true;
        }
    }
}
