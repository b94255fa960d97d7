/*
 * Fetches one FBO workshop's details for the current company on a background thread started by
 * Init, exposing them through the change-notifying Workshop property. On failure the exception is
 * logged, a message box shows it, and the owning window closes.
 */
using BrariTec.Api;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFBOWorkshop : BaseViewModel
    {
        private FBOWorkshopDetails _workshop;
        private Guid _fboId;
        private Window _window;

        public FBOWorkshopDetails Workshop
        {
            get
            {
                return this._workshop;
            }
            set
            {
                this._workshop = value;
                OnPropertyChanged("Workshop");
            }
        }

        public VMFBOWorkshop(Guid fboId, Window window)
        {
            _fboId = fboId;
            _window = window;
        }

        public override void Init()
        {
            base.Init();

            ThreadCatch t = new ThreadCatch(() =>
            {
                try
                {
                    Workshop = SoapClient.GetFBOWorkshopDetails(AccessParams, CurrentCompany.Id, _fboId).Content;
                }
                catch (Exception e)
                {
                    App.LogException(e);
                    // The catch runs on the worker thread, so the message box and closing are
                    // marshalled back to the UI thread.
                    InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(_window, e.Message);
                        _window.Close();
                    });
                }
            });
            t.Start();
        }
    }
}
