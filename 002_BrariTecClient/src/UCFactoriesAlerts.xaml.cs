/*
 * Collects factory problems for the current company into alert view models shown by the
 * UCFactoriesAlerts control. VMFactoriesAlerts.Load fetches owned merchandise, factories,
 * transports and factory categories through the SOAP client. It then runs per-factory,
 * per-machine, per-container and per-airport checks and swaps the result into Issues on the UI
 * thread. Each VMFactoryIssue subclass turns one finding into a name, an orange or red colour and
 * a description with bold markup, and may override Action1. The fatigue alert reads
 * OwnedMerchandises from the last Load and removes itself from Issues once its relief window
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCFactoriesAlerts.xaml
    /// </summary>
    public partial class UCFactoriesAlerts : UserControl
    {
        public UCFactoriesAlerts()
        {
            InitializeComponent();
        }
    }

    public class VMFactoriesAlerts : BaseViewModel
    {
        /// <summary>
        /// Observable list of alerts: Load replaces its contents wholesale, and an issue's Action1
        /// can remove entries from it.
        /// </summary>
        public ObservableRangeCollection<VMFactoryIssue> Issues { get; set; }

        /// <summary>
        /// Kept after Load so that fatigue alerts can offer relief from merchandise held at the
        /// factory's airport.
        /// </summary>
        public List<Merchandise> OwnedMerchandises { get; set; }

        public VMFactoriesAlerts()
        {
            this.Issues = new ObservableRangeCollection<VMFactoryIssue>();
        }

        /// <summary>
        /// Builds every issue in a local list first and changes Issues only inside
        /// InvokeOnUIThread.
        /// </summary>
        public void Load()
        {
            this.OwnedMerchandises = this.SoapClient.GetOwnedMerchandises(this.AccessParams, this.CurrentCompany.Id, null, null).Content;
            // Only FoodRations merchandise counts in the per-airport food check further down.
            var createdCompanyMerchandises = this.OwnedMerchandises.Where(m => m.MerchandiseType.ShortId == MerchandiseTypeShortId.FoodRations);
            var factories = this.SoapClient.GetFactories(this.AccessParams, this.CurrentCompany.Id, false).Content;
            var transports = this.SoapClient.GetMerchandiseTransports(this.AccessParams, this.CurrentCompany.Id).Content;
            // Ids of categories whose ShortId is Bankrupt; a factory in one of these is never
            // treated as empty.
            var bankruptCategoriesId = this.SoapClient.GetFactoryCategories(this.AccessParams, this.CurrentCompany.Id).Content.Where(c => c.ShortId == FactoryCategoryShortId.Bankrupt).Select(c => c.Id).ToList();

            List<VMFactoryIssue> issues = new List<VMFactoryIssue>();

            foreach (Factory f in factories)
            {
                // Factory alerts
                bool isBankrupt = f.FactoryCategoryId != null && bankruptCategoriesId.Contains((Guid)f.FactoryCategoryId);
                // Empty means every machine is NotConstructed, which includes a factory with no
                // machines at all.
                bool isEmpty = !isBankrupt && !f.Machines.Any(m => m.Status != MachineStatus.NotConstructed);
                DateTime deconstructDate = SharedBusiness.SharedIndustryBusiness.GetDeconstructionDate(f.LastActivityDate, isEmpty);

                // Alerts when deconstruction is less than 15 days away. Dates already past also
                // alert, because the difference is then negative.
                if (deconstructDate - DateTime.UtcNow < TimeSpan.FromDays(15))
                    issues.Add(new VMFactoryIssue_Inactive(this, f, deconstructDate, isEmpty));

                // Machines alerts
                foreach (Machine m in f.Machines)
                {
                    // Any non-null idle reason raises an alert, whatever the machine's status.
                    if (m.IdleReason != null)
                        issues.Add(new VMFactoryIssue_MachineIdle(this, f, m));

                    if (m.Status == MachineStatus.Prod)
                    {
                        // Input containers
                        foreach (Container c in m.InputContainers)
                        {
                            // Only the first input connector of the container is checked. A
                            // container with none gets an error alert with no source.
                            var inputConnector = c.Inputs.FirstOrDefault();
                            if (inputConnector == null)
                                issues.Add(new VMFactoryIssue_LowInputMaterials(this, f, m, c, null));
                            else
                            {
                                var srcContainer = f.Containers.FirstOrDefault(c2 => c2.Id == inputConnector.InputContainerId);
                                // Warns when the source container has no OutputMachineId and holds
                                // less than twice this container's capacity: 150 units against a
                                // capacity of 100 (threshold 200) alerts. A source not found among
                                // the factory's containers raises nothing.
                                if (srcContainer != null && srcContainer.OutputMachineId == null &&
                                    srcContainer.MerchandiseQuantity < c.MerchandiseMaxQuantity * 2)
                                    issues.Add(new VMFactoryIssue_LowInputMaterials(this, f, m, c, srcContainer));
                            }
                        }
                    }

                    if (m.Status == MachineStatus.Idle || m.Status == MachineStatus.Prod)
                    {
                        // Tired workers
                        foreach (WorkGroup w in m.WorkGroups)
                        {
                            // Efficiency below 0.6 is flagged only when no transport is recorded
                            // for this work group definition on this machine.
                            if (w.Efficiency < 0.6 && transports.FirstOrDefault(t => t.WorkGroupDefinitionId == w.WorkGroupDefinitionId &&
                                t.MachineId == m.Id) == null)
                                issues.Add(new VMFactoryIssue_WorkersFatigue(this, f, m, w));
                        }
                    }
                }

                // Containers alerts
                foreach (Container c in f.Containers)
                {
                    // The double cast keeps the fill ratio fractional: 85/100 = 0.85 alerts, while
                    // 80/100 = 0.8 does not.
                    if (c.EnableAlerts && c.MerchandiseQuantity / (double)c.MerchandiseMaxQuantity > 0.8)
                        issues.Add(new VMFactoryIssue_ContainerFull(this, f, c));
                }
            }

            // Food alerts
            // Group factories by airport
            foreach (var group in factories.GroupBy(f => f.AirportId).ToList())
            {
                // Factories of every category, bankrupt ones included, count toward their airport.
                Guid airportId = group.Key;
                List<Factory> factoriesOfAirport = group.ToList();

                // Get count of food rations at this airport
                int foodRationsAtAirport = createdCompanyMerchandises.Where(f => f.CurrentAirportId == airportId).Sum(f => f.Quantity);

                // Get count of employees in factories of this airport
                int employeesInFactoriesOfAirport = factoriesOfAirport.SelectMany(f => f.Machines).Where(m => (m.Status == MachineStatus.Idle || m.Status == MachineStatus.Prod)).SelectMany(m => m.WorkGroups).Sum(m => m.WorkGroupDefinition.Quantity);

                // Requires at least three rations per employee on idle or producing machines. With
                // 10 employees and 25 rations, 25 < 30, so every factory at that airport gets an
                // alert. With no such employees the test is 0 < 0, and nothing is raised.
                if (foodRationsAtAirport < 3 * employeesInFactoriesOfAirport)
                {
                    foreach (Factory f in factoriesOfAirport)
                        issues.Add(new VMFactoryIssue_LowFoodRations(this, f, foodRationsAtAirport));
                }
            }

            InvokeOnUIThread(() =>
            {
                Issues.Clear();
                // LINQ OrderBy is stable, so the issues of one factory keep the order in which
                // they were added.
                Issues.AddRange(issues.OrderBy(i => i.Factory.Name));
            });
        }
    }

    /// <summary>
    /// Common base for alerts. It holds the factory and the parent list, a command that opens the
    /// factory's management view, and a second action that does nothing unless a subclass overrides
    /// it.
    /// </summary>
    public abstract class VMFactoryIssue : BaseViewModel
    {
        public const string COLOR_WARNING = "Orange";
        public const string COLOR_ERROR = "Red";

        public string Name { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public string Action1Text { get; set; }
        public string Action1ImageSource { get; set; }

        public Factory Factory { get; set; }
        public VMFactoriesAlerts Parent { get; set; }
        public BaseCommand ManageFactoryCommand { get; set; }
        public BaseCommand Action1Command { get; set; }

        protected VMFactoryIssue(VMFactoriesAlerts parent, Factory factory)
        {
            this.Parent = parent;
            this.Factory = factory;
            this.Action1Command = new BaseCommand(Action1);

            this.ManageFactoryCommand = new BaseCommand(() => { Navigation.NavigateToFactoryManage(factory.Id); });
            // Placeholder icon used until a subclass sets its own action image.
            this.Action1ImageSource = "/Views/Images/empty.png";
        }

        public virtual void Action1() { }
    }

    // ** FACTORY ISSUES ** //     

    public class VMFactoryIssue_WorkersFatigue : VMFactoryIssue
    {
        WorkGroup _workgroup;
        Machine _machine;

        /// <summary>
        /// Only created for efficiency below 0.6, so fatigue here is always above 40%; efficiency
        /// below 0.2 makes it an error. For efficiency 0.15, fatigue is 0.85, and {3:P0} shows it
        /// as 85 % in the current culture's percent format.
        /// </summary>
        public VMFactoryIssue_WorkersFatigue(VMFactoriesAlerts parent, Factory factory, Machine machine, WorkGroup wg) : base(parent, factory)
        {
            this._workgroup = wg;
            this._machine = machine;
            this.Name = "Workers tired";
            this.Action1ImageSource = "/Views/Industry/Images/machine_settings/relieve.png";
            this.Action1Text = "Relief";
            
            var workerType = wg.WorkGroupDefinition;
            var fatigue = 1 - wg.Efficiency;

            if (wg.Efficiency < 0.2)
            {
                this.Color = VMFactoryIssue.COLOR_ERROR;
                this.Description = string.Format("<bold>{0} x {1}</bold> - <bold>{2}</bold> are exhausted (fatigue: {3:P0})", workerType.Quantity, workerType.MerchandiseType.Name, machine.MachineType.Name, fatigue);
            }
            else
            {
                this.Color = VMFactoryIssue.COLOR_WARNING;
                this.Description = string.Format("<bold>{0} x {1}</bold> - <bold>{2}</bold> are tired (fatigue: {3:P0})", workerType.Quantity, workerType.MerchandiseType.Name, machine.MachineType.Name, fatigue);
            }
        }

        /// <summary>
        /// Opens the relief window for this work group, offering the owned merchandise located at
        /// the factory's airport. When the window returns true, the alert is dropped from the
        /// parent's list without a reload.
        /// </summary>
        public override void Action1()
        {
            base.Action1();

            var vmWG = new VMDRWorkGroup(_workgroup.WorkGroupDefinition, _workgroup, _machine, Factory, null);
            var availableMerchandises = Parent.OwnedMerchandises.Where(m => m.CurrentAirportId == Factory.AirportId).ToList();
            vmWG.ComputeRelieveWindow(availableMerchandises, Factory.Airport);

            if (Navigation.NavigateToWorkGroupRelieveWindow(vmWG, Application.Current.MainWindow) == true)
                Parent.Issues.Remove(this);
        }
    }

    public class VMFactoryIssue_ContainerFull : VMFactoryIssue
    {
        public VMFactoryIssue_ContainerFull(VMFactoriesAlerts parent, Factory factory, Container container) : base(parent, factory)
        {          
            // Load raises this only above 80% full: exactly full is an error, and anything in
            // between is a warning.
            if (container.MerchandiseQuantity == container.MerchandiseMaxQuantity)
            {
                this.Name = "Container full";
                this.Color = VMFactoryIssue.COLOR_ERROR;
                this.Description = string.Format("<bold>{0}</bold> container <bold>full</bold> ({1}/{2})", container.MerchandiseType.Name, container.MerchandiseQuantity, container.MerchandiseMaxQuantity);
            }
            else
            {
                this.Name = "Container near full";
                this.Color = VMFactoryIssue.COLOR_WARNING;
                this.Description = string.Format("<bold>{0}</bold> container <bold>nearly full</bold> ({1}/{2})", container.MerchandiseType.Name, container.MerchandiseQuantity, container.MerchandiseMaxQuantity);
            }
        }
    }

    public class VMFactoryIssue_MachineIdle : VMFactoryIssue
    {
        public VMFactoryIssue_MachineIdle(VMFactoriesAlerts parent, Factory factory, Machine machine) : base(parent, factory)
        {
            this.Name = "Production halted";
            this.Color = VMFactoryIssue.COLOR_ERROR;
            // IdleReason is shown as text after the machine type name.
            this.Description = "<bold>" + machine.MachineType.Name + "</bold>: " + machine.IdleReason;
        }
    }

    public class VMFactoryIssue_LowFoodRations : VMFactoryIssue
    {
        public VMFactoryIssue_LowFoodRations(VMFactoriesAlerts parent, Factory factory, int foodRationsAtAirport) : base(parent, factory)
        {
            this.Name = "Low Food Rations";

            // Load raises this only below three rations per employee. Zero rations is an error and
            // any other amount a warning; the count is shown in both cases.
            if (foodRationsAtAirport == 0)
            {
                this.Color = VMFactoryIssue.COLOR_ERROR;
                this.Description = string.Format("<bold>No food rations</bold> available ({0})", foodRationsAtAirport);
            }
            else
            {
                this.Color = VMFactoryIssue.COLOR_WARNING;
                this.Description = string.Format("<bold>Low food rations</bold> available ({0})", foodRationsAtAirport);
            }
        }
    }

    public class VMFactoryIssue_LowInputMaterials : VMFactoryIssue
    {
        public VMFactoryIssue_LowInputMaterials(VMFactoriesAlerts parent, Factory factory, Machine machine, Container inputContainer,
            Container srcInputContainer) : base(parent, factory)
        {
            this.Name = "Low Materials";

            // A null source comes from an input container with no connector. A null or empty
            // source is an error; otherwise the warning shows the source's remaining quantity.
            if (srcInputContainer == null || srcInputContainer.MerchandiseQuantity == 0)
            {
                this.Color = VMFactoryIssue.COLOR_ERROR;
                this.Description = "<bold>No " + inputContainer.MerchandiseType.Name + "</bold> available for <bold>" + machine.MachineType.Name + "</bold>";
            }
            else
            {
                this.Color = VMFactoryIssue.COLOR_WARNING;
                this.Description = string.Format("<bold>Low {0}</bold> available for <bold>{1}</bold> ({2} remaining)", inputContainer.MerchandiseType.Name, machine.MachineType.Name, srcInputContainer.MerchandiseQuantity);
            }
        }
    }

    public class VMFactoryIssue_Inactive : VMFactoryIssue
    {
        /// <summary>
        /// Always a warning. The cause text depends on isEmpty, and both dates use the current
        /// culture's short date format.
        /// </summary>
        public VMFactoryIssue_Inactive(VMFactoriesAlerts parent, Factory factory, DateTime deconstructionDate, bool isEmpty) : base(parent, factory)
        {
            this.Name = "Factory inactive";
            this.Color = VMFactoryIssue.COLOR_WARNING;
            string cause = isEmpty ? "no machine is built in it" : "inactivity";
            this.Description = "Factory will be <bold>deconstructed</bold> the <bold>" + deconstructionDate.ToShortDateString() + "</bold> due to " + cause + ". Last activity: " + factory.LastActivityDate.ToShortDateString();
        }
    }
}
