/*
 * Builds a VMAircraftTypeAddons for the given addon and aircraft type, binds it as DataContext,
 * then runs its Init through ThreadCatch rather than inside the constructor.
 */
using System.Windows;

namespace BrariTec.Client
{
	/// <summary>
	/// Logique d'interaction pour WAircraftTypeAddons.xaml
	/// </summary>
	public partial class WAircraftTypeAddons : WindowBase
    {
		public WAircraftTypeAddons(BrariTec.Api.AircraftAddon simAddon, BrariTec.Api.AircraftType aircraftType) : base()
		{
			InitializeComponent();
			VMAircraftTypeAddons m = new VMAircraftTypeAddons(this, simAddon, aircraftType);
			DataContext = m;
			ThreadCatch tCatch = new ThreadCatch(() =>
			{
				m.Init();
			});
			tCatch.Start();
		}
	}
}
