/*
 * Static helpers that turn industry data into display details: a lazily loaded, company-scoped
 * cache of merchandise types, 3D model names for containers and machines, a color for an
 * efficiency value, and image paths or loaded images for merchandise and machine pictures.
 * Container model names come from the merchandise type and fill level, and machine model names get
 * their "[ORE]" placeholder replaced according to the recipe outputs. Merchandise pictures with
 * several variants pick a variant number from a Guid seed, so one seed always gives the same
 * picture. The machine image overloads build on the path-only methods and fall back to an empty
 * image on null or on an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using System.Windows.Media;

namespace BrariTec.Client
{
    public static class IndustryBusiness
    {
        /// <summary>
        /// Cached list that stays null until LoadMerchandiseTypesIfNeeded runs. The public setter
        /// lets other code replace it, and setting it back to null makes the next load call fetch
        /// again.
        /// </summary>
        public static List<MerchandiseType> AllMerchandiseTypes { get; set; }

        public static void LoadMerchandiseTypesIfNeeded()
        {
            // Only null triggers a fetch, so an empty list returned by the server is kept and is
            // not requested again.
            if (AllMerchandiseTypes == null)
            {
                // Needs GlobalData.Instance with a current company already set, because the
                // request is scoped to that company's Id. If the company changes later, the old
                // list stays cached unless the property is reset.
                AllMerchandiseTypes = GlobalData.Instance.SoapClient.GetMerchandiseTypes(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
            }
        }

        /// <summary>
        /// True only for the four oil well and mining facility types listed. Every other machine
        /// type, including the refineries, gives false.
        /// </summary>
        public static bool IsMachineEfficiencyLinkedToLocation(MachineTypeShortId shortId)
        {
            switch (shortId)
            {
                case MachineTypeShortId.OilWell:
                case MachineTypeShortId.SmallOilWell:
                case MachineTypeShortId.MiningFacility:
                case MachineTypeShortId.SmallMiningFacility:
                    {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// The body model goes first and the sign model second. GetContainer3DModel always returns
        /// a name, and the sign is left out when there is no merchandise type, so the list holds
        /// one or two names.
        /// </summary>
        public static List<string> GetContainer3DModels(Container container)
        {
            List<string> result = new List<string>();
            string container3DModel = GetContainer3DModel(container);
            string containerSign3DModel = GetContainerSign3DModel(container);
            if (container3DModel != null)
            {
                result.Add(container3DModel);
            }
            if (containerSign3DModel != null)
            {
                result.Add(containerSign3DModel);
            }
            return result;
        }

        private static string GetContainer3DModel(Container container)
        {
            // Containers holding either fuel tank type, crude oil tank or sulfuric acid use a
            // liquid model whose look does not depend on the fill level.
            bool isLoadLiquid = container.MerchandiseType != null && (container.MerchandiseType.ShortId == MerchandiseTypeShortId.Fuel100LLTank || container.MerchandiseType.ShortId == MerchandiseTypeShortId.FuelJETTank || container.MerchandiseType.ShortId == MerchandiseTypeShortId.CrudeOilTank || container.MerchandiseType.ShortId == MerchandiseTypeShortId.SulfuricAcid);
            // Only a capacity of exactly 100 counts as small. Any other capacity, larger or
            // smaller, uses the big models.
            bool isSmallContainer = container.MerchandiseMaxQuantity == 100;
            if (isLoadLiquid)
            {
                if (isSmallContainer)
                {
                    return "oa-c-liquid-small";
                }
                return "oa-c-liquid-big";
            }
            // The fill ratio picks one of five levels: exactly 0, up to 0.25, up to 0.5, up to
            // 0.75, or anything above, including ratios over 1. For example, 30 of 100 gives 0.3,
            // which fails the 0.25 test and stops at the 0.5 test, returning the small 50 model.
            double ratio = (double)container.MerchandiseQuantity / (double)container.MerchandiseMaxQuantity;
            if (isSmallContainer)
            {
                if (ratio == 0.0)
                {
                    return "oa-c-small-0";
                }
                if (ratio <= 0.25)
                {
                    return "oa-c-small-25";
                }
                if (ratio <= 0.5)
                {
                    return "oa-c-small-50";
                }
                if (ratio <= 0.75)
                {
                    return "oa-c-small-75";
                }
                return "oa-c-small-100";
            }
            // These are the same bands as the small branch, with the big prefix. For example, 750
            // of 1000 gives 0.75, which meets the <= 0.75 test and returns the big 75 model.
            if (ratio == 0.0)
            {
                return "oa-c-big-0";
            }
            if (ratio <= 0.25)
            {
                return "oa-c-big-25";
            }
            if (ratio <= 0.5)
            {
                return "oa-c-big-50";
            }
            if (ratio <= 0.75)
            {
                return "oa-c-big-75";
            }
            return "oa-c-big-100";
        }

        private static string GetContainerSign3DModel(Container container)
        {
            if (container.MerchandiseType == null)
            {
                return null;
            }
            // Concatenation calls ToString on the enum value, so the sign name ends with the
            // ShortId member's name.
            return "oa-cs-" + container.MerchandiseType.ShortId;
        }

        public static string GetMachine3DModel(Machine machine)
        {
            // Starts from the machine type's model name. Only mining facilities and ore refineries
            // have their "[ORE]" placeholder replaced; every other type returns the name
            // unchanged.
            string result = machine.MachineType.Model3DName;
            if (machine.MachineType.ShortId == MachineTypeShortId.MiningFacility || machine.MachineType.ShortId == MachineTypeShortId.SmallMiningFacility)
            {
                // With no recipe, the ore is iron. Otherwise the outputs are tested in the order
                // written and the first match wins, so a recipe with two listed outputs takes the
                // earlier one, and a recipe with none of them falls back to iron.
                if (machine.Recipe == null)
                {
                    result = result.Replace("[ORE]", "iron");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.CrudeOilTank))
                {
                    result = result.Replace("[ORE]", "copper");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.GraphiteOre))
                {
                    result = result.Replace("[ORE]", "graphite");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.IronOre))
                {
                    result = result.Replace("[ORE]", "iron");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.LithiumOre))
                {
                    result = result.Replace("[ORE]", "lithium");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.Bauxite))
                {
                    result = result.Replace("[ORE]", "bauxite");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.Coal))
                {
                    result = result.Replace("[ORE]", "coal");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.Limestone))
                {
                    result = result.Replace("[ORE]", "limestone");
                }
                else
                {
                    result = result.Replace("[ORE]", "iron");
                }
            }
            else if (machine.MachineType.ShortId == MachineTypeShortId.OreRefinery || machine.MachineType.ShortId == MachineTypeShortId.SmallOreRefinery)
            {
                // Refineries use the same first-match order on recipe outputs, again defaulting to
                // iron when there is no recipe or no listed output matches.
                if (machine.Recipe == null)
                {
                    result = result.Replace("[ORE]", "iron");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.SteelBar))
                {
                    result = result.Replace("[ORE]", "iron");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.CopperPlate))
                {
                    result = result.Replace("[ORE]", "copper");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.GraphiteBlock))
                {
                    result = result.Replace("[ORE]", "graphite");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.IronBar))
                {
                    result = result.Replace("[ORE]", "iron");
                }
                else if (machine.Recipe.Outputs.Any((MerchandiseIO i) => i.MerchandiseType.ShortId == MerchandiseTypeShortId.LithiumBar))
                {
                    result = result.Replace("[ORE]", "lithium");
                }
                else
                {
                    result = result.Replace("[ORE]", "iron");
                }
            }
            return result;
        }

        /// <summary>
        /// When not nourished, the efficiency is ignored and a named gray is returned. Otherwise
        /// six bands are separated by strict greater-than bounds at 1.0, 0.8, 0.6, 0.4 and 0.2, so
        /// 1.0 itself lands in the above-0.8 band and 0.2 itself in the lowest band. The returned
        /// string is in a form CreateBrush can parse.
        /// </summary>
        public static string GetEfficiencyColor(double efficiency, bool isNourished = true)
        {
            string colorStr = null;
            if (!isNourished)
            {
                colorStr = "DarkGray";
            }
            else if (efficiency > 1.0)
            {
                colorStr = "#9B00FF";
            }
            else if (efficiency > 0.8)
            {
                colorStr = "#00D200";
            }
            else if (efficiency > 0.6)
            {
                colorStr = "#9BFF00";
            }
            else if (efficiency > 0.4)
            {
                colorStr = "#FFE600";
            }
            else if (efficiency > 0.2)
            {
                colorStr = "#FFAA32";
            }
            else
            {
                colorStr = "#FF1E5A";
            }
            return colorStr;
        }


        /// <summary>
        /// The path is the ShortId name plus an optional variant number; types without variants get
        /// an empty suffix. With a null seed, a Pallets type yields Pallets1.png, because
        /// GetSeededImageIndex returns 1 when there is no seed.
        /// </summary>
        public static string GetMerchandiseTypeImageSourceStr(MerchandiseType merchandiseType, Guid? seed = default)
        {
            if (merchandiseType == null)
            {
                return "/Views/Industry/Images/merchandises/None.png";
            }
            string strId = "";
            if (merchandiseType.ShortId == MerchandiseTypeShortId.Servers)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Pallets)
            {
                strId = GetSeededImageIndex(seed, 10).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Cars)
            {
                strId = GetSeededImageIndex(seed, 8).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.ElectronicComponent)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.RealEstate)
            {
                strId = GetSeededImageIndex(seed, 4).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Concrete)
            {
                strId = GetSeededImageIndex(seed, 4).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Plastic)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            return $"/Views/Industry/Images/merchandises/{merchandiseType.ShortId}{strId}.png";
        }

        /// <summary>
        /// Uses the same suffix selection as GetMerchandiseTypeImageSourceStr, plus a Hydrogen case
        /// with four variants. It then loads the image, converting it to grayscale when asked.
        /// </summary>
        public static ImageSource GetMerchandiseTypeImageSource(MerchandiseType merchandiseType, bool grayScale = false, Guid? seed = default)
        {
            if (merchandiseType == null)
            {
                return App.ImageSourceFromPath("/Views/Industry/Images/merchandises/None.png");
            }
            string strId = "";
            if (merchandiseType.ShortId == MerchandiseTypeShortId.Servers)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Pallets)
            {
                strId = GetSeededImageIndex(seed, 10).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Cars)
            {
                strId = GetSeededImageIndex(seed, 8).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.ElectronicComponent)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.RealEstate)
            {
                strId = GetSeededImageIndex(seed, 4).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Concrete)
            {
                strId = GetSeededImageIndex(seed, 4).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Plastic)
            {
                strId = GetSeededImageIndex(seed, 2).ToString();
            }
            else if (merchandiseType.ShortId == MerchandiseTypeShortId.Hydrogen)
            {
                strId = GetSeededImageIndex(seed, 4).ToString();
            }
            if (grayScale)
            {
                return App.ImageGrayScaleFromPath($"/Views/Industry/Images/merchandises/{merchandiseType.ShortId}{strId}.png");
            }
            return App.ImageSourceFromPath($"/Views/Industry/Images/merchandises/{merchandiseType.ShortId}{strId}.png");
        }

        /// <summary>
        /// These three path-only helpers share the machines folder and are named after the ShortId,
        /// with no suffix, an _encyclopedia suffix or a _small suffix. They dereference
        /// machineType, so the ImageSource overloads check for null first.
        /// </summary>
        public static string GetMachineTypeImageSource(MachineType machineType)
        {
            return $"/Views/Industry/Images/machines/{machineType.ShortId}.jpg";
        }

        public static string GetMachineTypeEncyclopediaImageSource(MachineType machineType)
        {
            return $"/Views/Industry/Images/machines/{machineType.ShortId}_encyclopedia.jpg";
        }

        public static string GetMachineTypeSmallImageSource(MachineType machineType)
        {
            return $"/Views/Industry/Images/machines/{machineType.ShortId}_small.jpg";
        }

        /// <summary>
        /// A null type, or any exception while building the path or loading it (including the
        /// grayscale conversion), returns the empty placeholder image instead.
        /// </summary>
        public static ImageSource GetMachineTypeImageSource(MachineType machineType, bool grayScale)
        {
            try
            {
                if (machineType == null)
                {
                    return App.ImageSourceFromPath("/Views/images/empty.png");
                }
                if (grayScale)
                {
                    return App.ImageGrayScaleFromPath(GetMachineTypeImageSource(machineType));
                }
                return App.ImageSourceFromPath(GetMachineTypeImageSource(machineType));
            }
            catch (Exception)
            {
                return App.ImageSourceFromPath("/Views/images/empty.png");
            }
        }

        /// <summary>
        /// Has the same null and exception fallback as the full-picture overload, but uses the
        /// encyclopedia path.
        /// </summary>
        public static ImageSource GetMachineTypeEncyclopediaImageSource(MachineType machineType, bool grayScale)
        {
            try
            {
                if (machineType == null)
                {
                    return App.ImageSourceFromPath("/Views/images/empty.png");
                }
                if (grayScale)
                {
                    return App.ImageGrayScaleFromPath(GetMachineTypeEncyclopediaImageSource(machineType));
                }
                return App.ImageSourceFromPath(GetMachineTypeEncyclopediaImageSource(machineType));
            }
            catch (Exception)
            {
                return App.ImageSourceFromPath("/Views/images/empty.png");
            }
        }

        /// <summary>
        /// Has the same null and exception fallback as the full-picture overload, but uses the
        /// small-picture path.
        /// </summary>
        public static ImageSource GetMachineTypeSmallImageSource(MachineType machineType, bool grayScale)
        {
            try
            {
                if (machineType == null)
                {
                    return App.ImageSourceFromPath("/Views/images/empty.png");
                }
                if (grayScale)
                {
                    return App.ImageGrayScaleFromPath(GetMachineTypeSmallImageSource(machineType));
                }
                return App.ImageSourceFromPath(GetMachineTypeSmallImageSource(machineType));
            }
            catch (Exception)
            {
                return App.ImageSourceFromPath("/Views/images/empty.png");
            }
        }

        /// <summary>
        /// Accepts any string ColorConverter can parse, such as a color name or a # hex value from
        /// GetEfficiencyColor. A string it cannot parse makes ConvertFromString throw.
        /// </summary>
        public static Brush CreateBrush(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }

        /// <summary>
        /// Returns a variant number from 1 to maxIndex inclusive, or 1 when there is no seed. The
        /// first four bytes of the Guid seed a new Random, so one Guid always maps to the same
        /// variant. For maxIndex 4, Next(1, 5) returns 1, 2, 3 or 4.
        /// </summary>
        private static int GetSeededImageIndex(Guid? seed, int maxIndex)
        {
            if (!seed.HasValue)
            {
                return 1;
            }
            Random seededRandom = new Random(BitConverter.ToInt32(seed.Value.ToByteArray(), 0));
            return seededRandom.Next(1, maxIndex + 1);
        }

    }
}
