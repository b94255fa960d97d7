namespace BrariTec.SharedBusiness
{
    public static class SharedBalanceBusiness
    {
        /// <summary>Credits per lb per NM of ground transport (1 Cr. per 1000 lbs per NM).</summary>
        public const double WORKLOAD_UNIT_COST = 0.001;

        public static double GetWorkloadUnitCost()
        {
            return WORKLOAD_UNIT_COST;
        }
    }
}
