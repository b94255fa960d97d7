/*
 * Declares an empty public class with no fields or methods.
 */
namespace BrariTec.SharedBusiness
{
    public class HalloweenScore
    {
    }
}
