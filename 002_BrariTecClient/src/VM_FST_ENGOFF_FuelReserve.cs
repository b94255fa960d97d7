/*
 * Five-point engine-off check of remaining fuel, in which a single penalty step removes all five
 * points. The total fuel in gallons is converted to pounds for the aircraft type's fuel kind. That
 * weight is then divided by the type's estimated cruise fuel flow, and a ratio below 0.5 records a
 * LandWithoutSafetyFuelReserve event carrying that ratio.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System.Runtime.CompilerServices;

namespace BrariTec.Client
{
	public class VM_FST_ENGOFF_FuelReserve : VMFlightScoreTracker
	{
		public VM_FST_ENGOFF_FuelReserve(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ENGOFF_FuelReserve";

		public override void InitIntern()
		{
			Name = "Fuel reserve > 30min";

			Score = 5;
			MaxScore = 5;
			ScoreUpdateStep = 5;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			double currentFuelQty = e.FuelTotalGallons;
			double currentFuelQtyLbs = SharedFormulae.FuelGallonsToLbs(_aircraft.AircraftType.fuelType, currentFuelQty);

			int estimatedCruiseFF = _aircraft.AircraftType.estimatedCruiseFF;
			// The pounds value is a double, so this is floating-point division even though the
			// flow is an int; for example, 120 lbs over a flow of 300 gives 0.4, which is below
			// 0.5 and penalizes.
			double fuelTimeLeft =  currentFuelQtyLbs / estimatedCruiseFF;


			if(fuelTimeLeft < 0.5)
				DecreaseScoreWithEvent(e, FlightEventType.LandWithoutSafetyFuelReserve, fuelTimeLeft);
		}
	}
}
