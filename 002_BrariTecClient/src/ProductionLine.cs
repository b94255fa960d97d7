/*
 * Builds and lays out a production-chain graph of machine nodes joined by connector nodes.
 * AddMachineNode keeps one node per recipe id and pushes an existing node and its suppliers deeper
 * when a larger level is requested. AddConnectorNode merges connectors that share the same
 * endpoints, merchandise and flags, and wires new ones into the machines' Inputs and Outputs
 * lists. Once the graph is built, ComputeMachinesPosAndIO places each machine by level. It then
 * sizes machine counts from the weekly demand on their outputs, turns unconsumed output into
 * by-product connectors, sets display heights and prices every connector.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class ProductionLine
    {
        public List<MachineNode> Machines { get; set; }
        public List<ConnectorNode> Connectors { get; set; }

        public ProductionLine()
        {
            Machines = new List<MachineNode>();
            Connectors = new List<ConnectorNode>();
        }

        /// <summary>
        /// Returns the existing node when one already uses this recipe id, so a recipe shared by
        /// several branches becomes one machine; the arguments other than level are then ignored.
        /// </summary>
        public MachineNode AddMachineNode(List<MachineType> machineTypes, Recipe recipe, MerchandiseType merchandiseType, int level, List<Recipe> recipes)
        {
            MachineNode machineNode = Machines.FirstOrDefault(m => m.Recipe.Id == recipe.Id);
            if (machineNode == null)
            {
                // First throws if no machine type matches the recipe's MachineTypeId.
                MachineType machineType = machineTypes.First(t => t.Id == recipe.MachineTypeId);
                machineNode = new MachineNode
                {
                    MachineType = machineType,
                    Recipe = recipe,
                    Level = level,
                    Recipes = recipes,
                    MerchandiseType = merchandiseType
                };
                Machines.Add(machineNode);
            }
            else
            {
                // Levels only ever increase here; for example, an existing node at level 1
                // requested at level 3 gets delta 2, and ChangeLevel also moves every upstream
                // supplier by 2.
                if (machineNode.Level < level)
                {
                    int delta = level - machineNode.Level;
                    machineNode.ChangeLevel(delta);
                }
            }
            return machineNode;
        }

        public ConnectorNode AddConnectorNode(
            ConnectorNode connector)
        {
            // Machines are compared by reference, and all six fields must match for two connectors
            // to count as the same link.
            ConnectorNode existingConnector = Connectors.FirstOrDefault(c => c.MerchandiseType.Id == connector.MerchandiseType.Id
                                                                             && c.OutMachine == connector.OutMachine
                                                                             && c.InMachine == connector.InMachine
                                                                             && c.IsByProduct == connector.IsByProduct
                                                                             && c.IsBoughtFromTradingHall == connector.IsBoughtFromTradingHall
                                                                             && c.IsMainOutput == connector.IsMainOutput);
            if (existingConnector != null)
            {
                // On a match the quantities are summed into the stored connector and the argument
                // is discarded, so callers must use the returned instance.
                existingConnector.Quantity = existingConnector.Quantity + connector.Quantity;
                return existingConnector;
            }
            // A null machine end marks a connector leaving or entering the line, and it is then
            // linked on one side only.
            if (connector.OutMachine != null)
            {
                connector.OutMachine.Outputs.Add(connector);
            }
            if (connector.InMachine != null)
            {
                connector.InMachine.Inputs.Add(connector);
            }
            Connectors.Add(connector);
            return connector;
        }

        /// <summary>
        /// Expects the graph to be complete, because machine counts are derived from the connectors
        /// already attached to each machine's Outputs.
        /// </summary>
        public void ComputeMachinesPosAndIO(List<MachineType> machineTypes, List<Recipe> recipes)
        {
            if (Machines.Count == 0)
            {
                return;
            }

            // Machines

            int maxLevel = Machines.Max(m => m.Level);

            // Machines are handled in list order; posX puts higher levels further left, e.g. with
            // maxLevel 2 a level-0 machine gets 2.66 and a level-2 machine 0.
            foreach (var machine in Machines)
            {
                // Compute machine position

                double posX = (maxLevel - machine.Level) * 1.33;
                // Stacks machines of one level: posY is the summed Height of same-level machines
                // placed earlier in the list, e.g. after heights 2 and 1 the next one gets 3.
                int posY = Machines.Where(m => m.Level == machine.Level && m.IsPositioned).Sum(m => m.Height);

                machine.PosX = posX;
                machine.PosY = posY;
                machine.IsPositioned = true;

                // Grouping outputs by merchandise type to know merchandise quantities produced

                List<IGrouping<Guid, ConnectorNode>> connectorNodesByMerchandise = machine.Outputs.GroupBy(o => o.MerchandiseType.Id).ToList();

                // For each merchandise the machine ships out, the demanded weekly amount is
                // compared with what one machine makes in a week.
                foreach (var connectorNodesGroup in connectorNodesByMerchandise)
                {
                    Guid merchandiseTypeId = connectorNodesGroup.Key;

                    // Production needed

                    double amountNeeded = connectorNodesGroup.ToList().Sum(o => o.Quantity);

                    // Weekly rate of one machine is output per run divided by hours per run, times
                    // 168; e.g. 4 units every 2 hours gives 336 per week.
                    double amountProducedPerWeek = (machine.Recipe.Outputs.First(o => o.MerchandiseTypeId == merchandiseTypeId).Quantity / machine.Recipe.ProductionTimeInHours ) * 24 * 7;
                    double amountToProduce = amountNeeded / amountProducedPerWeek;

                    // Quantity becomes the largest requirement over all shipped merchandises, e.g.
                    // 168 needed against 336 per machine gives 0.5.
                    if (machine.Quantity < amountToProduce)
                        machine.Quantity = amountToProduce;
                }

                // Compute byProducts

                foreach (var recipeOutput in machine.Recipe.Outputs)
                {
                    // Weekly production of every recipe output at the chosen machine quantity,
                    // including outputs nothing downstream asked for.
                    double quantityProducedPerWeek = (machine.Quantity * recipeOutput.Quantity) / machine.Recipe.ProductionTimeInHours * 24 * 7;

                    double quantityOutputByMachine = 0;
                    var connectorNodesGroup = connectorNodesByMerchandise.FirstOrDefault(g => g.Key == recipeOutput.MerchandiseTypeId);
                    if (connectorNodesGroup != null)
                    {
                        quantityOutputByMachine = connectorNodesGroup.Sum(o => o.Quantity);
                    }

                    // Surplus is what is produced minus what outgoing connectors already take;
                    // e.g. Quantity 0.5 with a second output of 2 per 2 hours yields 84 with no
                    // consumer.
                    double byProductQuantity = quantityProducedPerWeek - quantityOutputByMachine;

                    // The small threshold keeps floating-point leftovers from the division above
                    // from showing up as by-products.
                    if (byProductQuantity > 0.000001)
                    {
                        string tooltipText = null;
                        List<Recipe> recipesUsingByProduct = recipes.Where(r => r.Inputs.Any(i => i.MerchandiseTypeId == recipeOutput.MerchandiseTypeId)).ToList();

                        if (recipesUsingByProduct.Count > 0)
                        {
                            // Collects each distinct machine type whose recipes take this
                            // merchandise as input; First throws if a type id is missing from
                            // machineTypes.
                            List<MachineType> machineTypesUsingByProduct = recipesUsingByProduct.Select(r => r.MachineTypeId).Distinct().Select(id => machineTypes.First(t => t.Id == id)).ToList();

                            string text = string.Join("\r", machineTypesUsingByProduct.Select(m => m.Name ?? ""));
                            tooltipText = "Can be used in the following production zones: \r\n" + text;
                        }

                        // The by-product connector is added to this machine's Outputs before its
                        // height is computed below, so it takes a display slot.
                        AddConnectorNode(new ConnectorNode()
                        {
                            IsByProduct = true,
                            Quantity = byProductQuantity,
                            MerchandiseType = recipeOutput.MerchandiseType,
                            OutMachine = machine,
                            InMachine = null,
                            ByProductHelpTooltip = tooltipText
                        });
                    }
                }

                // Height

                int inputsCount = machine.Inputs.Count;
                int outputsCount = machine.Outputs.Count;

                if(machine.Level == 0)
                {
                    outputsCount++; // To allow displaying main output
                }

                // One height unit per three connectors on the busier side; e.g. 4 inputs and 2
                // outputs give ceil(4/3) = 2.
                int height = (int)Math.Ceiling(Math.Max(outputsCount, inputsCount) / 3d);
                machine.Height = height;
            }

            // Connectors

            foreach (var connector in Connectors)
            {
                // Runs after the machine loop, so by-product connectors created above are priced
                // too.
                connector.EstimatedValue = connector.MerchandiseType.BasePricePerUnit * Convert.ToDecimal(connector.Quantity);
            }
        }
    }

    public class MachineNode
    {
        /// <summary>
        /// Number of machines needed, possibly fractional, set from the demanded output in
        /// ComputeMachinesPosAndIO.
        /// </summary>
        public double Quantity { get; set; }
        public int Level { get; set; }
        public double PosX { get; set; }
        public double PosY { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Set when the node is positioned; only positioned nodes count toward the posY of later
        /// nodes on the same level.
        /// </summary>
        public bool IsPositioned { get; set; }
        public Recipe Recipe { get; set; }
        public MachineType MachineType { get; set; }

        // From machine to element at its left
        public List<ConnectorNode> Inputs { get; set; }

        // From machine to element at its right
        public List<ConnectorNode> Outputs { get; set; }

        public List<Recipe> Recipes { get; set; }
        public MerchandiseType MerchandiseType { get; set; }

        /// <summary>
        /// PosX and PosY stay -1 and Height stays 1 until ComputeMachinesPosAndIO assigns them.
        /// </summary>
        public MachineNode()
        {
            Inputs = new List<ConnectorNode>();
            Outputs = new List<ConnectorNode>();

            PosX = -1;
            PosY = -1;
            Height = 1;
        }

        /// <summary>
        /// Shifts this node and, recursively through each input connector's producing machine,
        /// every supplier by the same delta, so suppliers remain deeper than their consumers.
        /// </summary>
        public void ChangeLevel(int delta)
        {
            Level = Level + delta;
            foreach (var connector in Inputs)
            {
                if (connector.OutMachine != null)
                {
                    connector.OutMachine.ChangeLevel(delta);
                }
            }
        }
    }

    /// <summary>
    /// Link between a producing machine (OutMachine, where it sits in Outputs) and a consuming
    /// machine (InMachine, where it sits in Inputs).
    /// </summary>
    public class ConnectorNode
    {
        public bool IsMainOutput { get; set; }
        public decimal EstimatedValue { get; set; }
        /// <summary>
        /// Weekly amount carried, compared against weekly machine production and multiplied by
        /// BasePricePerUnit for EstimatedValue.
        /// </summary>
        public double Quantity { get; set; }
        public bool IsByProduct { get; set; }
        public bool IsBoughtFromTradingHall { get; set; }

        public MerchandiseType MerchandiseType { get; set; }

        public MachineNode InMachine { get; set; }
        public MachineNode OutMachine { get; set; }

        // Converted coordinates for display
        public System.Windows.Rect OutDisplayRect { get; set; }
        public System.Windows.Rect InDisplayRect { get; set; }
        public string ByProductHelpTooltip { get; set; }
    }
}
