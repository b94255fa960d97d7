/*
 * Maps a rank XP total to a level from 0 to 4 with thresholds 200, 500, 1000 and 2000; a value
 * equal to a threshold lands in the higher level, so 500 gives 2.
 */
namespace BrariTec.SharedBusiness
{
    public static class SharedFreelanceRouteBusiness
    {
        public static int GetRankLevel(int rankXP)
        {
            if (rankXP < 200)
            {
                return 0;
            }
            else if (rankXP < 500)
            {
                return 1;
            }
            else if (rankXP < 1000)
            {
                return 2;
            }
            else if (rankXP < 2000)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }
    }
}
