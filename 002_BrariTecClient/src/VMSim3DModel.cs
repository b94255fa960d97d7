/*
 * Shows or removes one server-defined 3D model in the simulator, depending on how far the aircraft
 * is from it. Compute adds the model at 5 NM or less and removes it through Reset at 7 NM or more.
 * Between 5 and 7 NM nothing changes, so the model does not flicker around a single threshold. The
 * add and remove calls run on background threads, and _model3DLock keeps them from running at the
 * same time.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMSim3DModel : BaseViewModel
    {
        private bool _model3DDisplayed;
        private uint _model3DId;
        private readonly object _model3DLock = new object();

        public Sim3DModel Sim3DModel { get; set; }

        public VMSim3DModel(Sim3DModel model)
        {
            Sim3DModel = model;
        }

        public void Compute(SimAircraftStatus e)
        {
            double distance = Formulae.ComputeDistance(e.Latitude, e.Longitude, Sim3DModel.Latitude, Sim3DModel.Longitude);

            if (distance <= 5 && !_model3DDisplayed)
            {
                // Set before the thread starts, so later Compute calls do not add the model a
                // second time while the add is still running.
                _model3DDisplayed = true;
                ThreadCatch th = new ThreadCatch(() =>
                {
                    lock (_model3DLock)
                    {
                        _model3DId = GlobalData.Instance.SimLinkManager.SimConnector.Add3DModel(Sim3DModel.Name,
                            Sim3DModel.Latitude, Sim3DModel.Longitude, Sim3DModel.Altitude, Sim3DModel.OnGround, Sim3DModel.DisableSim,
                            Sim3DModel.Heading);
                        // If Reset cleared the flag before or during the add, the model just
                        // created is removed here so it does not stay in the sim.
                        if (!_model3DDisplayed)
                        {
                            GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(_model3DId);
                            _model3DId = 0;
                        }
                    }
                });
                th.Start();
            }
            else if (distance >= 7 && _model3DDisplayed)
            {
                Reset();
            }
        }

        public void Reset()
        {
            if (_model3DDisplayed)
            {
                _model3DDisplayed = false;
                ThreadCatch th = new ThreadCatch(() =>
                {
                    lock (_model3DLock)
                    {
                        GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(_model3DId);
                        // Zero means no model is currently added.
                        _model3DId = 0;
                    }
                });
                th.Start();
            }
        }
    }
}
