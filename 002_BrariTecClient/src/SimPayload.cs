/*
 * Describes one payload station by its order, weight in pounds, name and category.
 */
namespace BrariTec.Client
{
    public class SimPayload
    {
        public int SimOrder { get; set; }

        public double WeightLbs { get; set; }

        public string Name { get; set; }

        public SimPayloadCategory Category { get; set; }
    }
}
