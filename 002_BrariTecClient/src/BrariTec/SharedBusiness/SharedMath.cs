/*
 * Wraps a value into 0 up to mod, so -30 modulo 360 gives 330.
 */
namespace BrariTec.SharedBusiness
{
    public static class SharedMath
    {
        public static double Modulo(double d, uint mod)
        {
            var modResult = d % mod;
            if (modResult < 0)
            {
                modResult += mod;
            }
            return modResult;
        }
    }
}
