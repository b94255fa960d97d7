/*
 * Checks how ProductionLineBusiness builds a production line of machine nodes and merchandise
 * connectors back from a wanted output. It also checks SharedIndustryBusiness's transport cost,
 * transport and move durations, and production time. The test hands ProductionLineBusiness.Init
 * the machine types and their recipes before calling GenerateProductionLine, which picks recipes
 * from them. The line test traces bread from flour from bought wheat and checks each machine count
 * and weekly quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    public class IndustryTests
    {
        private static MerchandiseIO IO(MerchandiseType type, int quantity)
        {
            return new MerchandiseIO { MerchandiseType = type, MerchandiseTypeId = type.Id, Quantity = quantity };
        }

        private static MerchandiseType Merchandise(string name, bool basicGear = false)
        {
            return new MerchandiseType { Id = Guid.NewGuid(), Name = name, BasePricePerUnit = 2m, IsBasicGear = basicGear };
        }

        [Fact]
        public void ProductionLine_BreadFromFlourFromBoughtWheat()
        {
            MerchandiseType wheat = Merchandise("Wheat"), flour = Merchandise("Flour"), bran = Merchandise("Bran"), bread = Merchandise("Bread"), crumbs = Merchandise("Crumbs");
            MachineType bakery = new MachineType { Id = Guid.NewGuid(), Name = "Bakery" };
            MachineType mill = new MachineType { Id = Guid.NewGuid(), Name = "Mill" };
            // 4 bread every 4 h: 168 a week; the side-product recipe makes less but also crumbs.
            Recipe bake = new Recipe { Id = Guid.NewGuid(), MachineTypeId = bakery.Id, ProductionTimeInHours = 4, Inputs = new List<MerchandiseIO> { IO(flour, 2) }, Outputs = new List<MerchandiseIO> { IO(bread, 4) } };
            Recipe bakeWithCrumbs = new Recipe { Id = Guid.NewGuid(), MachineTypeId = bakery.Id, ProductionTimeInHours = 4, Inputs = new List<MerchandiseIO> { IO(flour, 1) }, Outputs = new List<MerchandiseIO> { IO(bread, 1), IO(crumbs, 1) } };
            // 2 flour and 1 bran every 2 h from 3 wheat.
            Recipe grind = new Recipe { Id = Guid.NewGuid(), MachineTypeId = mill.Id, ProductionTimeInHours = 2, Inputs = new List<MerchandiseIO> { IO(wheat, 3) }, Outputs = new List<MerchandiseIO> { IO(flour, 2), IO(bran, 1) } };
            bakery.Recipes = new List<Recipe> { bakeWithCrumbs, bake };
            mill.Recipes = new List<Recipe> { grind };
            ProductionLineBusiness.Init(new List<MachineType> { bakery, mill });

            // 336 bread a week is two bakeries at 168 each. Together they eat 2 flour per 4 h
            // each, 168 flour a week, which is exactly one mill at 2 per 2 h. That mill eats 252
            // wheat and yields 84 bran a week.
            ProductionLine line = ProductionLineBusiness.GenerateProductionLine(bread, 336, new Dictionary<Guid, Recipe>());

            MachineNode bakeries = line.Machines.Single(m => m.Recipe == bake);
            MachineNode mills = line.Machines.Single(m => m.Recipe == grind);
            Assert.Equal(2, line.Machines.Count);
            Assert.Equal(2.0, bakeries.Quantity, 6);
            Assert.Equal(1.0, mills.Quantity, 6);
            // The final machine is level 0 and its supplier level 1.
            Assert.Equal(0, bakeries.Level);
            Assert.Equal(1, mills.Level);
            // Suppliers sit left of their consumers.
            Assert.True(mills.PosX < bakeries.PosX);
            // Wheat has no recipe, so it is bought and feeds the mill.
            ConnectorNode bought = line.Connectors.Single(c => c.IsBoughtFromTradingHall);
            Assert.Same(wheat, bought.MerchandiseType);
            Assert.Equal(252, bought.Quantity, 6);
            Assert.Same(mills, bought.InMachine);
            // Bran is produced but consumed by nothing, so it leaves the line as a by-product.
            ConnectorNode byProduct = line.Connectors.Single(c => c.IsByProduct);
            Assert.Same(bran, byProduct.MerchandiseType);
            Assert.Equal(84, byProduct.Quantity, 6);
            Assert.Equal(168, line.Connectors.Single(c => c.MerchandiseType == flour && !c.IsByProduct).Quantity, 6);
            Assert.Equal(672m, line.Connectors.Single(c => c.IsMainOutput).EstimatedValue);

            // A preferred recipe replaces the single-output choice.
            ProductionLine preferred = ProductionLineBusiness.GenerateProductionLine(bread, 42, new Dictionary<Guid, Recipe> { { bread.Id, bakeWithCrumbs } });
            Assert.Contains(preferred.Machines, m => m.Recipe == bakeWithCrumbs);
            Assert.Contains(preferred.Connectors, c => c.IsByProduct && c.MerchandiseType == crumbs);
        }

        [Fact]
        public void TransportCost_FuelByTankShare_GoodsWithFixedFee()
        {
            // Fuel (short id 56) pays 10 per NM beyond 250 for a full 36850 lbs tank, by share.
            Assert.Equal(1500m, SharedIndustryBusiness.GetMerchandiseTransportCost(400, 36850, 56));
            Assert.Equal(750m, SharedIndustryBusiness.GetMerchandiseTransportCost(400, 18425, 56));
            Assert.Equal(0m, SharedIndustryBusiness.GetMerchandiseTransportCost(200, 36850, 56));

            decimal light = SharedIndustryBusiness.GetMerchandiseTransportCost(100, 10, 1);
            decimal heavy = SharedIndustryBusiness.GetMerchandiseTransportCost(100, 1000, 1);
            // Even 10 units cost over 500, which reflects the fixed fee, while zero distance costs
            // nothing.
            Assert.True(light > 500m);
            Assert.True(heavy > light);
            Assert.Equal(0m, SharedIndustryBusiness.GetMerchandiseTransportCost(0, 1000, 1));
            // At 270 NM the move takes three times the 15 h transport.
            Assert.Equal(15, SharedIndustryBusiness.GetMerchandiseTransportDurationInHours(270));
            Assert.Equal(45, SharedIndustryBusiness.GetFactoryMoveDurationInHours(270));
        }

        [Fact]
        public void ProductionTime_GrowsBelow80PercentEfficiency()
        {
            // At 95% efficiency the time is unchanged; 40% doubles it and 0% triples it, points
            // that lie on one line from 1× at 80% to 3× at 0%.
            Assert.Equal(10, SharedIndustryBusiness.GetCurrentProductionTimeInHours(10, 0.95));
            Assert.Equal(20, SharedIndustryBusiness.GetCurrentProductionTimeInHours(10, 0.4), 6);
            Assert.Equal(30, SharedIndustryBusiness.GetCurrentProductionTimeInHours(10, 0), 6);
        }
    }
}
