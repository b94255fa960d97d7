/*
 * Checkride step that repeats the taxi-and-takeoff instruction on each update and passes once
 * radio altitude exceeds 20.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class  CheckrideTestTaxy : CheckrideTestBase
	{
		public CheckrideTestTaxy()
		{
			Name = "Taxi and takeoff";
		}

		public override void Start(SimAircraftStatus e)
		{
			SendInstructions("Taxi to the runway and takeoff.");
		}

		protected override void ComputeIntern(SimAircraftStatus e)
		{
			SendInstructions("Taxi to the runway and takeoff.", 180);

			if (e.RadioAltitude > 20)
				Status = CheckrideStatus.Passed;
		}
	}
}
