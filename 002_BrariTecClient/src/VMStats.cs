/*
 * Stats view model that adds nothing beyond base initialisation.
 */
using BrariTec.Api;

namespace BrariTec.Client {
	public class VMStats : BaseViewModel {

		public VMStats() {
		}

		public override void Init() {
			base.Init();
		}
	}
}
