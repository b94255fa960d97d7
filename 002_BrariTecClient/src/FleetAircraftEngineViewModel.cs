/*
 * Wraps one API Engine in a view model, set by the constructor.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class FleetAircraftEngineViewModel : BaseViewModel
    {
        public Engine Engine { get; set; }
        public FleetAircraftEngineViewModel(Engine eng)
        {
            Engine = eng;
        }
    }
}
