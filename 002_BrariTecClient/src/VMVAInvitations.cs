/*
 * Lists the company's pending VA invitations, each wrapped in a VMVAInvitation that holds a
 * reference back to this list. Init and Refresh both call Load, and Load is public so that a row
 * can reload the list after it is answered.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAInvitations : BaseViewModel
    {
        public ObservableRangeCollection<VMVAInvitation> Invitations { get; set; }

        public VMVAInvitations()
        {
            Invitations = new ObservableRangeCollection<VMVAInvitation>();
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public void Load()
        {
            var result = GlobalData.Instance.SoapClient.VAGetVAInvitations(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);

            if (result.IsOk)
            {
                // Rows are built on the calling thread, and only the Clear and AddRange on the
                // bound collection are posted to the UI thread.
                List<VMVAInvitation> invitations = result.Content.Select(i => new VMVAInvitation(i, this)).ToList();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Invitations.Clear();
                    Invitations.AddRange(invitations);
                });
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(result.Message);
                });
            }
        }
    }
}
