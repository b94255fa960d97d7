/*
 * Drives the mailbox screen. It fetches all mails of the current company, filters them by search
 * text and splits them into sent and received lists of VMMail; it also manages a compose pane.
 * Init loads the worlds and then the mails, and Refresh and successful sends reload them. The
 * cached _mails list lets a search change re-filter without another server call. Selection goes
 * through SelectSentMail and SelectReceivedMail, and the OnPropertyChanged override derives
 * SelectedMail, CanSendMail and the pane's visibility.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMMails : BaseViewModel
    {
        /// <summary>
        /// Whichever of the sent or received selections was set last; OnPropertyChanged keeps it in
        /// step.
        /// </summary>
        private VMMail _selectedMail;
        private VMMail _selectedSentMail;
        private VMMail _selectedReceivedMail;

        private string _receivedTabTitle;
        private string _sentTabTitle;

        private string _searchText;

        private string _subject;
        private string _body;

        private World _selectedWorld;

        private bool _canSendMail;
        private bool _showNewMessage;

        private string _toCompanyCode;

        /// <summary>
        /// Last fetched mails, newest first and without flight plan mails. It is null until the
        /// first ReloadMails, and until then UpdateMailsLists returns at once.
        /// </summary>
        List<Mail> _mails;

        /// <summary>
        /// One-shot targets from the constructor: the mail to select after the first list build and
        /// the world to preselect. Each is cleared once used, so later reloads keep the user's own
        /// choice.
        /// </summary>
        private Guid? _mailId;
        private Guid? _worldId;

        public VMMail SelectedMail
        {
            get { return _selectedMail; }
            set { _selectedMail = value; OnPropertyChanged("SelectedMail"); }
        }

        public VMMail SelectedSentMail
        {
            get { return _selectedSentMail; }
            set { _selectedSentMail = value; OnPropertyChanged("SelectedSentMail"); }
        }

        public VMMail SelectedReceivedMail
        {
            get { return _selectedReceivedMail; }
            set { _selectedReceivedMail = value; OnPropertyChanged("SelectedReceivedMail"); }
        }

        public string ReceivedTabTitle
        {
            get { return _receivedTabTitle; }
            set { _receivedTabTitle = value; OnPropertyChanged("ReceivedTabTitle"); }
        }

        public string SentTabTitle
        {
            get { return _sentTabTitle; }
            set { _sentTabTitle = value; OnPropertyChanged("SentTabTitle"); }
        }

        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; OnPropertyChanged("SearchText"); }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; OnPropertyChanged("Subject"); }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; OnPropertyChanged("Body"); }
        }

        public World SelectedWorld
        {
            get { return _selectedWorld; }
            set { _selectedWorld = value; OnPropertyChanged("SelectedWorld"); }
        }

        public ObservableRangeCollection<World> Worlds { get; set; }
        public ObservableRangeCollection<Company> Companies { get; set; }
        public ObservableRangeCollection<VMMail> SentMails { get; set; }
        public ObservableRangeCollection<VMMail> ReceivedMails { get; set; }

        public bool CanSendMail
        {
            get { return _canSendMail; }
            set { _canSendMail = value; OnPropertyChanged("CanSendMail"); }
        }

        public bool ShowNewMessage
        {
            get { return _showNewMessage; }
            set { _showNewMessage = value; OnPropertyChanged("ShowNewMessage"); }
        }

        public string ToCompanyCode
        {
            get { return _toCompanyCode; }
            set { _toCompanyCode = value; OnPropertyChanged("ToCompanyCode"); }
        }

        public BaseCommand CreateTextMailCommand { get; set; }
        public BaseCommand SendCommand { get; set; }
        public BaseCommand RefreshCommand { get; set; }

        /// <summary>
        /// toCompanyCode prefills the recipient and, when non-null, makes Init open the compose
        /// pane. Assigning it here already runs the CanSendMail check while Subject is still null,
        /// so sending starts disabled.
        /// </summary>
        public VMMails(string toCompanyCode, Guid? mailId = null, Guid? worldId = null)
        {
            this._mailId = mailId;
            this._worldId = worldId;
            this.ToCompanyCode = toCompanyCode;

            this.Worlds = new ObservableRangeCollection<World>();
            this.SentMails = new ObservableRangeCollection<VMMail>();
            this.ReceivedMails = new ObservableRangeCollection<VMMail>();
            this.Companies = new ObservableRangeCollection<Company>();

            SendCommand = new BaseCommand(CMDSend);
            CreateTextMailCommand = new BaseCommand(CMDCreateTextMail);
            RefreshCommand = new BaseCommand(Refresh);
        }

        void CMDSend()
        {
            Async.Run(() =>
            {
                // The mail is sent as plain text from the current company, addressed by company
                // code within the selected world.
                var newMail = new Mail
                {
                    Subject = this.Subject,
                    Body = this.Body,
                    Data = null,
                    Type = MailType.Text,
                    FromCompanyId = GlobalData.Instance.CurrentCompany.Id
                };

                var result = GlobalData.Instance.SoapClient.SendMail(
                    GlobalData.Instance.AccessParams,
                    SelectedWorld.Id,
                    newMail,
                    ToCompanyCode);

                if (result.IsOk)
                {
                    // On success the compose fields are emptied and hidden, and the lists are
                    // reloaded so the new mail shows under Sent. Subject becomes empty rather than
                    // null, so CanSendMail stays true while the code is still valid.
                    Subject = string.Empty;
                    Body = string.Empty;
                    ShowNewMessage = false;

                    ReloadMails();
                }
                else
                {
                    // On failure the fields are kept as they are, and the server's message is
                    // shown on the UI thread.
                    BaseViewModel.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message, "Mail", MessageBoxButton.OK);
                    });
                }
            }, "Gathering data, please wait...");


        }

        void CMDCreateTextMail()
        {
            // Clearing the selections leaves SelectedMail null, which does not hide the pane, so
            // these three calls can run in any order.
            this.ShowNewMessage = true;
            SelectSentMail(null);
            SelectReceivedMail(null);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Every setter in this class goes through this override, so the derived state below is
            // recomputed on each change.
            if (propertyName == "Subject" || propertyName == "ToCompanyCode")
            {
                // Needs a code of 4 to 8 characters and a non-null subject, where an empty subject
                // is allowed. "ABCD" with subject "" passes; "ABC", or a null subject, fails. Body
                // is not checked.
                this.CanSendMail = 
                    !string.IsNullOrEmpty(ToCompanyCode) && ToCompanyCode.Length>=4 && ToCompanyCode.Length<=8
                    && (this.Subject != null);
            }
            else if(propertyName=="SearchText")
            {
                // Re-filters the cached mails without a server call.
                UpdateMailsLists();
            }
            else if(propertyName=="SelectedReceivedMail")
            {
                // SelectedMail mirrors the side that changed last, so selecting a received mail
                // after a sent one leaves the received one shown.
                SelectedMail = SelectedReceivedMail;
            }
            else if(propertyName=="SelectedSentMail")
            {
                SelectedMail = SelectedSentMail;
            }
            else if(propertyName=="SelectedMail")
            {
                if (SelectedMail != null)
                {
                    // Showing a mail hides the compose pane, while clearing the selection leaves
                    // the pane as it is.
                    ShowNewMessage = false; 
                }
            }
        }

        public override void Init()
        {
            base.Init();


            // Worlds are loaded before mails. A recipient code given to the constructor then opens
            // the compose pane through its command on the UI thread.
            ComputeWorlds();
            ReloadMails();

            if (ToCompanyCode != null)
            {
                BaseViewModel.InvokeOnUIThread(() =>
                {
                    CreateTextMailCommand.Execute(null);
                });
            }
        }

        public override void Refresh()
        {
            base.Refresh();

            // Clearing the search first re-filters the old cache, then ReloadMails fetches fresh
            // mails; the selections and the compose pane are reset after that.
            SearchText = null;
            ReloadMails();
            SelectSentMail(null);
            SelectReceivedMail(null);
            ShowNewMessage = false;
        }

        void ComputeWorlds()
        {
            var worldsFromWS = SoapClient.GetWorlds(AccessParams);
            InvokeOnUIThread(() =>
            {
                // Worlds are added in name order. A preselected world id wins; when it is absent
                // or not found, the current company's world is chosen, which must be in the list
                // because First throws otherwise.
                Worlds.AddRange(worldsFromWS.OrderBy(w => w.Name));
                if (_worldId != null)
                {
                    SelectedWorld = Worlds.FirstOrDefault(w => w.Id == _worldId);
                    _worldId = null;
                }

                if (SelectedWorld == null)
                    SelectedWorld = Worlds.First(w => w.Id == CurrentCompany.WorldId);
            });
        }

        //HELP VM We are reloading mails each time
        public void ReloadMails()
        {
            Guid companyId = GlobalData.Instance.CurrentCompany.Id;

            //Help VM Get all mails in a list
            _mails = GlobalData.Instance.SoapClient
                .GetMailsForCompany(GlobalData.Instance.AccessParams, companyId)
                .Where(m=>m.Type!=MailType.FlightPlanOFP)
                .OrderByDescending(m => m.CreationDate).ToList();

            UpdateMailsLists();
        }

        //Help VM Update Mails WithoutlodingAnything
        private void UpdateMailsLists()
        {
            if (_mails == null)
                return;

            Guid companyId = GlobalData.Instance.CurrentCompany.Id;

            //HELP VM Get mails in a list from _mails
            var mailFinal = this._mails;
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // Example: "fuel, KLM" gives the terms fuel and klm, and a mail is kept only if
                // each term appears in its lowercased subject or body. Text made only of
                // separators, such as ", ,", yields no terms, so every mail matches.
                var searchTerms = SearchText
                .Split(new char[] { ' ', ',' })
                .Select(t => { return t.Trim().ToLower(); })
                .Where(t => { return t.Length > 0; })
                .ToArray();

                mailFinal = _mails.Where(m => {
                    return MailContainsText(m, searchTerms);
                }).ToList();
            }

            mailFinal = mailFinal.ToList();

            //HELP VM Get mails i sent or received in the list
            var sentMails = mailFinal.Where(m => m.FromCompanyId == companyId)
                .Select(m => new VMMail(this, m, true)).ToList();

            var receivedMails = mailFinal.Where(m => m.ToCompanyId == companyId)
                .Select(m => new VMMail(this, m, false)).ToList();

            // Counts reflect the filtered lists, for example "Sent (3)".
            SentTabTitle = $"Sent ({sentMails.Count})";
            ReceivedTabTitle = $"Received ({receivedMails.Count})";

            InvokeOnUIThread(() =>
            {
                SentMails.Clear();
                ReceivedMails.Clear();
                SentMails.AddRange(sentMails);
                ReceivedMails.AddRange(receivedMails);

                if (_mailId != null)
                {
                    // Selects the constructor's mail once. FirstOrDefault gives null when that
                    // mail is not among the received ones, and null just clears the selection.
                    SelectReceivedMail(receivedMails.FirstOrDefault(m => m.Model.Id == _mailId.Value));
                    _mailId = null;
                }
            });
        }

        public void SelectSentMail(VMMail vMMail)
        {
            // Clearing the other side first keeps the two selections exclusive and leaves
            // SelectedMail on this one. A null argument skips that call, which ends the mutual
            // recursion with SelectReceivedMail.
            if (vMMail != null)
                SelectReceivedMail(null);
            
            if (SelectedSentMail != null)
                SelectedSentMail.IsSelected = false;

            SelectedSentMail = vMMail;

            if (SelectedSentMail != null)
                SelectedSentMail.IsSelected = true;
        }

        public void SelectReceivedMail(VMMail vMMail)
        {
            if (vMMail != null)
                SelectSentMail(null);

            if (SelectedReceivedMail != null)
                SelectedReceivedMail.IsSelected = false;

            SelectedReceivedMail = vMMail;

            if (SelectedReceivedMail != null)
            {
                SelectedReceivedMail.IsSelected = true;
                // Selecting a received mail marks it read; the server is told only the first time.
                SelectedReceivedMail.SetReadIfNeeded();
            }
        }

        private bool MailContainsText(Mail mail, string[] terms)
        {
            // Starts true so an empty term list matches every mail; the loop stops at the first
            // term found in neither subject nor body.
            bool contains = true;
            foreach (var t in terms)
            {
                contains =
                    (mail.Subject != null && mail.Subject.ToLower().Contains(t)) ||
                    (mail.Body != null && mail.Body.ToLower().Contains(t));
                if (!contains) break;
            }
            return contains;
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool ShouldAutoRefresh()
        {
            return true;
        }

        public override bool CanDetach()
        {
            return true;
        }
    }
}
