/*
 * Turns a recorded list of flight event points into display items that each carry a label, a
 * colour string and the simulator date.
 */
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFlightEvent : BaseViewModel
    {        
        public string Name { get; set; }
        public string FillColor { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// By default every event before the first PhaseStarted event is dropped; if no such event
        /// exists, the whole list is kept.
        /// </summary>
        public static List<VMFlightEvent> Compute(List<FlightEventPoint> events, bool shouldSkipBeforeEngineStart = true)
        {
            // The search starts at the first PhaseStarted, so for events [A, PhaseStarted, B] the
            // skip count is 1 and A is left out.
            var evStart = events.FirstOrDefault(e => e.Event == FlightEventType.PhaseStarted);
            var start = 0;

            if (evStart != null)
            {
                if (shouldSkipBeforeEngineStart)
                    start = events.IndexOf(evStart);
            }

            // Events of type NONE are removed after the skip, and the original order is kept.
            return events.Skip(start).Where(ev => ev.Event != FlightEventType.NONE).Select(ev => new VMFlightEvent(ev)).ToList();
        }
        public VMFlightEvent(FlightEventPoint ev)
        {
            Name = ev.GetEventDisplay();
            FillColor = ev.GetEventColor();            
            Date = ev.SimDate;
        }


    }
}
