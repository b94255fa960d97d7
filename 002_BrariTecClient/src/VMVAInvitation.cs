/*
 * Backs one pending VA invitation row whose accept and decline commands share a single flow. After
 * a Yes confirmation, the answer is sent in the background. On success, an acceptance also reloads
 * the company's current VA and membership into GlobalData and updates the navigation, and then the
 * parent list is reloaded. The result is reported on the UI thread, and an accepted invitation
 * opens the VA members page.
 */
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAInvitation : BaseViewModel
    {
        private VAMember _member;
        private VMVAInvitations _parent;

        public string VADisplay { get; set; }
        public BaseCommand AcceptCommand { get; set; }
        public BaseCommand DeclineCommand { get; set; }

        public VMVAInvitation(VAMember i, VMVAInvitations parent)
        {
            _parent = parent;
            _member = i;
            // Built once from the invitation's VA name and airline code, and reused in the
            // confirmation and success messages.
            VADisplay = $"{_member.VA.Name} ({_member.VA.AirlineCode})";
            AcceptCommand = new BaseCommand(() =>
            {
                AcceptInvitation(true);
            });

            DeclineCommand = new BaseCommand(() =>
            {
                AcceptInvitation(false);
            });
        }

        private void AcceptInvitation(bool accept)
        {
            string verbCommand = accept ? "accept" : "decline";
            if (MessageBox.Show($"Do you want to {verbCommand} the {VADisplay} invitation ?", "VA", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    var result = GlobalData.Instance.SoapClient.VAMemberAcceptInvitation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _member.VAId, accept);

                    if (result.IsOk)
                    {
                        if (accept)
                        {
                            // The globals are refreshed before the parent reload and before
                            // navigating, so the members page opened below sees the joined VA.
                            GlobalData.Instance.CurrentVA = GlobalData.Instance.SoapClient.VAGetVA(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
                            GlobalData.Instance.CurrentVAMember = GlobalData.Instance.SoapClient.VAGetMember(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
                            VMNavigation.Instance.UpdateVA();
                        }
                        // Reloaded after a successful accept or decline so the list reflects the
                        // server's new state; Load posts its own UI update.
                        _parent.Load();
                    }

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            if (accept)
                            {
                                MessageBox.Show("You joined " + VADisplay);
                                Navigation.NavigateToVAMembers();
                            }
                            else
                            {
                                MessageBox.Show("Invitation declined");
                            }

                        }
                        else
                        {
                            MessageBox.Show(result.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }
        }
    }
}
