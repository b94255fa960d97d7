/*
 * An empty view model that adds no members to BaseViewModel.
 */
namespace BrariTec.Client;

public class VMFlightFollowChoseCrew : BaseViewModel
{
}
