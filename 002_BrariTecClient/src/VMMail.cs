/*
 * Wraps one mail for a list, with the label, read state and selection state that the views bind
 * to. Selection and reply are forwarded to the owning VMMails, which keeps the sent and received
 * selections exclusive and fills its compose fields. Marking a mail read happens once: it is set
 * locally first, then reported to the server and to the shared unread counter on a background
 * thread.
 */
using BrariTec.Api;
using System;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMail : BaseViewModel
    {
        private bool _isSelected;
        private bool _isRead;

        /// <summary>
        /// Owning list view model; the commands call back into it.
        /// </summary>
        private VMMails _parent;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public bool IsRead
        {
            get { return _isRead; }
            set { _isRead = value; OnPropertyChanged("IsRead"); }
        }

        public bool CanReply { get; set; }
        public string FromToDisplay { get; set; }
        public string FromToDisplayCompany { get; set; }

        public Mail Model { get; set; }

        public BaseCommand SelectReceivedMailCommand { get; set; }
        public BaseCommand SelectSentMailCommand { get; set; }
        public BaseCommand ReplyCommand { get; set; }

        public VMMail(VMMails parent, Mail model, bool isSentByMe)
        {
            this.Model = model;
            this._parent = parent;
            // Mails sent by this company always count as read; received ones count as read once
            // the server has recorded a read date.
            this.IsRead = isSentByMe || Model.ReadDate.HasValue;

            this.SelectReceivedMailCommand = new BaseCommand(CMDSelectReceivedMail);
            this.SelectSentMailCommand = new BaseCommand(CMDSelectSentMail);
            this.ReplyCommand = new BaseCommand(CMDReply);

            if (isSentByMe)
            {
                this.FromToDisplay = "To";
                this.FromToDisplayCompany = model.ToCompany.AirlineCode + " - " + model.ToCompany.World.Name;
            }
            else
            {
                this.FromToDisplay = "From";
                // A received mail with no sending company is shown with a fixed team label instead
                // of a code and world.
                this.FromToDisplayCompany = (model.FromCompany == null) ? "BrariTec Team" : model.FromCompany.AirlineCode + " - " + model.FromCompany.World.Name;
            }

            // A reply needs a sender company to address, so neither sent mails nor mails without a
            // sender can be replied to.
            this.CanReply = !isSentByMe && model.FromCompany != null;
        }

        void CMDReply()
        {
            if (Model.FromCompany == null)
                return;

            // Both selections are cleared so no mail stays shown next to the reply being composed.
            this._parent.SelectSentMail(null);
            this._parent.SelectReceivedMail(null);

            _parent.ToCompanyCode = Model.FromCompany.AirlineCode;
            // The prefix is added every time, so replying to "RE: Fuel" gives "RE: RE: Fuel".
            _parent.Subject = "RE: " + Model.Subject;
            // The parent's Worlds must already hold the sender's world, since First throws when no
            // world matches.
            _parent.SelectedWorld = _parent.Worlds.First(w => w.Id == Model.FromCompany.WorldId);
            _parent.ShowNewMessage = true;
        }

        void CMDSelectSentMail()
        {
            this._parent.SelectSentMail(this);
        }

        void CMDSelectReceivedMail()
        {
            this._parent.SelectReceivedMail(this);
        }

        public void SetReadIfNeeded()
        {
            if(!IsRead)
            {
                // Set before the thread starts, so a second selection while the call is pending
                // neither sends a second read nor decrements the counter twice.
                IsRead = true;

                var thread = new ThreadCatch(() =>
                {
                    SoapClient.SetMailRead(AccessParams, CurrentCompany.Id, Model.Id);

                    // The counter is read on the worker and written back on the UI thread, clamped
                    // at zero: 3 becomes 2, and 0 stays 0.
                    var unreadMailsCount = VMAdvancedRadMenu.Instance.UnreadMailsCount;
                    InvokeOnUIThread(() =>
                    {
                        VMAdvancedRadMenu.Instance.UnreadMailsCount = Math.Max(0, unreadMailsCount - 1);
                        VMAdvancedRadMenu.Instance.UpdateUnreadMailsCountLocal();
                    });
                });
                thread.Start();
            }
        }
    }
}
