namespace BrariTec.Client
{
	/// <summary>
	/// Checks the initial phase once per sample and loses its single point on any sample with the
	/// landing lights off.
	/// </summary>
	public class VM_FST_IC_LandingLightsOn : VMFlightScoreTracker
	{
		public VM_FST_IC_LandingLightsOn(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_IC_LandingLightsOn";

		public override void InitIntern()
		{
			Name = "Landing lights on";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			// There is no warning delay here, so one sample with the lights off is enough to lose
			// the point.
			if (!e.LightLandingOn)
				DecreaseScoreWithMessage(e, "Landing lights off");
		}
	}
}
