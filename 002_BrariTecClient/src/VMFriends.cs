/*
 * Runs the friends screen: it loads the current company's social mappings and sorts them into
 * accepted friends, pending requests it sent and pending requests it received. If all three lists
 * are empty, Reload sends the user to the add-friend page. Each VMFriend row keeps a reference to
 * its parent list. Its accept, decline, cancel and delete actions call the service inside
 * Async.Run, show a message box on the UI thread and then ask the parent to reload, so the lists
 * always come from the server again.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Each VMFriend created here holds a reference back to this instance, so row actions refresh
    /// this list and not another one.
    /// </summary>
    public class VMFriends : BaseViewModel
    {
        public ObservableRangeCollection<VMFriend> Friends { get; set; }

        public ObservableRangeCollection<VMFriend> SentFriends { get; set; }

        public ObservableRangeCollection<VMFriend> ReceivedFriends { get; set; }

        public BaseCommand AddFriendCommand { get; set; }

        public VMFriends()
        {
            Friends = new ObservableRangeCollection<VMFriend>();
            SentFriends = new ObservableRangeCollection<VMFriend>();
            ReceivedFriends = new ObservableRangeCollection<VMFriend>();
            AddFriendCommand = new BaseCommand(() =>
            {
                // Navigate to friend add
                Navigation.NavigateToFriendsAdd();
            });
        }

        public override void Init()
        {
            base.Init();
            Reload();
        }

        public override void Refresh()
        {
            base.Refresh();
            Reload();
        }

        /// <summary>
        /// The fetch runs on the calling thread, and the partition runs in the UI callback.
        /// Accepted mappings go to Friends whichever side sent them. A pending mapping is classed
        /// by which side holds the current company id: From gives Sent and To gives Received.
        /// </summary>
        public void Reload()
        {
            // get friends
            List<SocialMapping> friends = GlobalData.Instance.SoapClient.GetMySocialMappings(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            List<VMFriend> vmfriends = friends.Select(m => new VMFriend(this, m)).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Friends.Clear();
                Friends.AddRange(vmfriends.Where(f => f.Model.Status == SocialStatus.Accepted));
                SentFriends.Clear();
                SentFriends.AddRange(vmfriends.Where(f => f.Model.Status != SocialStatus.Accepted && f.Model.FromCompanyId == GlobalData.Instance.CurrentCompany.Id));
                ReceivedFriends.Clear();
                ReceivedFriends.AddRange(vmfriends.Where(f => f.Model.Status != SocialStatus.Accepted && f.Model.ToCompanyId == GlobalData.Instance.CurrentCompany.Id));
                // Because row actions end with a reload, removing the last friend or request also
                // lands the user on the add-friend page.
                if (Friends.Count == 0 && SentFriends.Count == 0 && ReceivedFriends.Count == 0)
                {
                    // Navigate to friend add
                    Navigation.NavigateToFriendsAdd();
                }
            });
        }

        /// <summary>
        /// Used by the row actions so the reload runs through Async.Run instead of on the UI
        /// callback that triggered it.
        /// </summary>
        public void ReloadWithLoader()
        {
            Async.Run(() => Reload(), "...");
        }
    }

    /// <summary>
    /// One social mapping shown as a row. The display fields are fixed at construction, and the
    /// commands act on Model.
    /// </summary>
    public class VMFriend : BaseViewModel
    {
        private string _message;

        private string _status;

        private VMFriends _parent;

        public SocialMapping Model { get; set; }

        public string Name { get; set; }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        public BaseCommand AcceptCommand { get; set; }

        public BaseCommand DeclineCommand { get; set; }

        public BaseCommand DeleteCommand { get; set; }

        public BaseCommand CancelCommand { get; set; }

        /// <summary>
        /// Name shows the other party: the To company when the current company sent the request,
        /// otherwise the From company. Message is always the sender's message, whichever side is
        /// viewing.
        /// </summary>
        public VMFriend(VMFriends parent, SocialMapping m)
        {
            _parent = parent;

            AcceptCommand = new BaseCommand(Accept);
            DeclineCommand = new BaseCommand(Decline);
            DeleteCommand = new BaseCommand(Delete);
            CancelCommand = new BaseCommand(Cancel);

            Model = m;
            if (m.FromCompanyId == GlobalData.Instance.CurrentCompany.Id)
            {
                Name = m.ToCompany.Name;
            }
            else
            {
                Name = m.FromCompany.Name;
            }
            Message = m.FromCompanyMessage;

            UpdateStatusDisplay();
        }

        /// <summary>
        /// Shows the enum member name of the mapping's status, for example "Accepted".
        /// </summary>
        private void UpdateStatusDisplay()
        {
            Status = Model.Status.ToString();
        }

        /// <summary>
        /// Accept and Decline pass the From and To ids exactly as stored. Cancel and Delete instead
        /// pass the current company first and the other party second.
        /// </summary>
        private void Accept()
        {
            Async.Run(() => 
            {
                GlobalData.Instance.SoapClient.ContactAccept(GlobalData.Instance.AccessParams, Model.FromCompanyId, Model.ToCompanyId);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "Request accepted", "Friends", MessageBoxButton.OK);
                    _parent.ReloadWithLoader();
                });
            }, "Accepting request...");
        }

        private void Decline()
        {
            Async.Run(() =>
            {
                GlobalData.Instance.SoapClient.ContactDecline(GlobalData.Instance.AccessParams, Model.FromCompanyId, Model.ToCompanyId);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "Request declined", "Friends", MessageBoxButton.OK);
                    _parent.ReloadWithLoader();
                });
            }, "Declining request...");
        }

        /// <summary>
        /// Nothing happens unless the user confirms with OK. The service call is made only after
        /// confirmation.
        /// </summary>
        private void Cancel()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to cancel this invitation ?", "Cancel", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Async.Run(() =>
                {
                    // Finds the other party: ToCompanyId by default, or FromCompanyId when To is
                    // the current company. For example, with From=A, To=B and current company B,
                    // the friend becomes A.
                    var me = GlobalData.Instance.CurrentCompany.Id;
                    var friend = Model.ToCompanyId;
                    if (friend == me)
                    {
                        friend = Model.FromCompanyId;
                    }
                    GlobalData.Instance.SoapClient.ContactDelete(GlobalData.Instance.AccessParams, me, friend);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Invitation canceled", "Friends", MessageBoxButton.OK);
                        _parent.ReloadWithLoader();
                    });
                }, "Canceling...");
            }
        }

        /// <summary>
        /// Delete uses the same server call and the same other-party rule as Cancel, but asks with
        /// Yes/No buttons and reports "Friend deleted".
        /// </summary>
        private void Delete()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to cancel this partnership ?", "Cancel", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    var me = GlobalData.Instance.CurrentCompany.Id;
                    var friend = Model.ToCompanyId;
                    if (friend == me)
                    {
                        friend = Model.FromCompanyId;
                    }
                    GlobalData.Instance.SoapClient.ContactDelete(GlobalData.Instance.AccessParams, me, friend);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Friend deleted", "Friends", MessageBoxButton.OK);
                        _parent.ReloadWithLoader();
                    });
                }, "Deleting friend...");
            }
        }
    }
}
