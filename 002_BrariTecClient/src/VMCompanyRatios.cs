/*
 * Exposes the shared GlobalData singleton for binding and, on Init, asks it to refresh the current
 * company's data.
 */
namespace BrariTec.Client
{
    public class VMCompanyRatios : BaseViewModel
    {
        public GlobalData GlobalData
        {
            get
            {
                return GlobalData.Instance;
            }
        }

        public VMCompanyRatios() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            GlobalData.RefreshCompanyData();
        }
    }
}
