/*
 * Holds one fuel tank's capacity, name, order and fill percent.
 */
namespace BrariTec.Client
{
    public class SimFuelTank
    {

        public double Capacity;

        public string Name;

        public int SimOrder;

        public double FuelPercent;
    }
}
