/*
 * Runs the add-friend form, which has two independent paths. One invites an existing company by
 * code or email using Message1. The other sends an email invitation to FriendEmail using Message2.
 * Both run the service call inside Async.Run, report through a message box on the UI thread and,
 * on success, return to the friends page.
 */
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFriendsAdd : BaseViewModel
    {
        /// <summary>
        /// Message1 goes with the company invitation, and Message2 goes with the email invitation.
        /// </summary>
        private string _message1;

        private string _message2;
        
        private string _friendEmail;

        private string _companyCodeOrEmail;

        public string Message1
        {
            get { return _message1; }
            set
            {
                _message1 = value;
                OnPropertyChanged("Message1");
            }
        }

        public string Message2
        {
            get { return _message2; }
            set
            {
                _message2 = value;
                OnPropertyChanged("Message2");
            }
        }

        public string FriendEmail
        {
            get { return _friendEmail; }
            set
            {
                _friendEmail = value;
                OnPropertyChanged("FriendEmail");
            }
        }

        public string CompanyCodeOrEmail
        {
            get { return _companyCodeOrEmail; }
            set
            {
                _companyCodeOrEmail = value;
                OnPropertyChanged("CompanyCodeOrEmail");
            }
        }

        /// <summary>
        /// Invite an existing company to become friend
        /// </summary>
        public BaseCommand AddCommand { get; set; }

        /// <summary>
        /// Send an invitation by mail
        /// </summary>
        public BaseCommand MailInvitationCommand { get; set; }

        public VMFriendsAdd()
        {
            AddCommand = new BaseCommand(AddFriend);
            MailInvitationCommand = new BaseCommand(MailInvitation);
        }

        /// <summary>
        /// Only the base initialisation runs, so field values typed earlier stay on this instance.
        /// </summary>
        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// The result's IsOk flag decides the outcome. On failure, the server's own message is
        /// shown and the page stays open so the input can be corrected.
        /// </summary>
        private void AddFriend()
        {
            Async.Run(() =>
            {
                WSBrariTecResult result = GlobalData.Instance.SoapClient.ContactInvite(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, CompanyCodeOrEmail, Message1);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if(result.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Invitation has been sent.", "Partnership", MessageBoxButton.OK);
                        Navigation.NavigateToFriends();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Message, "Partnership", MessageBoxButton.OK);
                    }
                });
            }, "Sending Partnership request...");
        }

        /// <summary>
        /// No result is read here, so the success message and the navigation follow whenever the
        /// call returns without throwing.
        /// </summary>
        private void MailInvitation()
        {
            Async.Run(() =>
            {
                GlobalData.Instance.SoapClient.SendMailInvitation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, FriendEmail, Message2);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "Invitation has been sent.", "Partnership", MessageBoxButton.OK);
                    Navigation.NavigateToFriends();
                });
            }, "Sending mail invitation...");
        }
    }
}
