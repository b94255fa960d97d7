/*
 * Pairs one map location with the factory view models placed there; the list starts empty.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMFactoriesGroup
    {
        public Location Location { get; set; }
        public List<VMFactory> Factories { get; set; }
        public VMFactoriesGroup()
        {
            this.Factories = new List<VMFactory>();
        }
    }
}
