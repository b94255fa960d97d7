/*
 * Encyclopedia view model that owns the machines and production line sub-view-models. Init fetches
 * the company's machine types once, sorted with enabled types first and then by name. It passes
 * that same list to ProductionLineBusiness and the machines view model, then initializes
 * production lines. Refresh only refreshes the two children and does not fetch again.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    public class VMIndustriesEncyclopedia : BaseViewModel
    {
        public VMEncyclopediaMachines VMEncyclopediaMachines { get; set; }
        /// <summary>
        /// Servant à la visualisation des lignes de productions
        /// </summary>
        public VMEncyclopediaProdLine VMEncyclopediaProdLine { get; set; }
        public VMIndustriesEncyclopedia()
        {
            VMEncyclopediaMachines = new VMEncyclopediaMachines();
            VMEncyclopediaProdLine = new VMEncyclopediaProdLine();
        }

        public override void Init()
        {
            base.Init();
            // OrderBy on a bool puts false first, so disabled types sort after all enabled ones.
            List<MachineType> allMachineTypes = SoapClient.GetMachineTypes(AccessParams, CurrentCompany.Id).Content.OrderBy(t => t.IsDisabled).ThenBy(t => t.Name).ToList();
            ProductionLineBusiness.Init(allMachineTypes);
            VMEncyclopediaMachines.Init(allMachineTypes);
            VMEncyclopediaProdLine.Init();
        }

        public override void Refresh()
        {
            base.Refresh();
            VMEncyclopediaMachines.Refresh();
            VMEncyclopediaProdLine.Refresh();
        }

        public override bool CanDetach() => true;

    }
}
