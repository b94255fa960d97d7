/*
 * Empty view model with only a parameterless constructor, no state or commands.
 */
using BrariTec.Api;


namespace BrariTec.Client
{
    public class CompanyVM : BaseViewModel
    {
        public CompanyVM()
        {
        }


    }
}
