/*
 * Keeps the client's chat state in one shared view model. Each incoming ChatBroadcast goes through
 * AddMessage, which first rebuilds the channel from any definition it carries. It then routes the
 * message as a formatted VMChatMessage row into the matching VMChatChannel, and copies that row
 * into any alias channels. Channels live in two lists: _allChannels, locked and holding hidden
 * channels too, and the bound Channels collection, which gets only visible channels and is changed
 * on the UI thread. SendMessageCommand sends typed text over the TCP client, and the
 * OnPropertyChanged override links selection, visibility and unread flags.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMChat : BaseViewModel
    {
        public BaseCommand SendMessageCommand { get; set; }
        public BaseCommand ToggleVisibilityCommand { get; set; }

        private static VMChat _instance;
        /// <summary>
        /// Created on first read and reused afterwards; the public constructor still allows other
        /// instances to exist beside this one.
        /// </summary>
        public static VMChat Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMChat();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Holds only visible channels and is only modified inside InvokeOnUIThread callbacks;
        /// routing looks channels up in _allChannels instead.
        /// </summary>
        public ObservableRangeCollection<VMChatChannel> Channels { get; set; }

        private VMChatChannel _selectedChannel;
        public VMChatChannel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                _selectedChannel = value;
                OnPropertyChanged("SelectedChannel");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private bool _isVisibile;
        public bool IsVisible
        {
            get { return _isVisibile; }
            set
            {
                _isVisibile = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Set when a non-anonymous message arrives while the panel is hidden; the
        /// OnPropertyChanged override clears it whenever IsVisible is assigned, whatever the value.
        /// </summary>
        private bool _hasNewMessages;
        public bool HasNewMessages
        {
            get { return _hasNewMessages; }
            set
            {
                _hasNewMessages = value;
                OnPropertyChanged("HasNewMessages");
            }
        }

        /// <summary>
        /// Incremented on every AddMessage call, even when no channel matches, and on every
        /// SelectedChannel assignment; nothing in this class resets it.
        /// </summary>
        private int _newMessagesCount;
        public int NewMessagesCount
        {
            get { return _newMessagesCount; }
            set
            {
                _newMessagesCount = value;
                OnPropertyChanged("NewMessagesCount");
            }
        }

        private VMChatMessage _selectedMessage;
        public VMChatMessage SelectedMessage
        {
            get { return _selectedMessage; }
            set
            {
                _selectedMessage = value;
                OnPropertyChanged("SelectedMessage");
            }
        }

        /// <summary>
        /// Every channel ever created, hidden ones included; all reads and writes take
        /// _allChannelsLock because CreateChannelIfNeeded runs on the caller's thread while other
        /// code runs on the UI thread.
        /// </summary>
        private List<VMChatChannel> _allChannels;
        private readonly object _allChannelsLock = new object();

        public VMChat()
        {
            _allChannels = new List<VMChatChannel>();

            Channels = new ObservableRangeCollection<VMChatChannel>();

            // Sends only when there is non-blank text and a selected channel, naming the channel
            // by its Model.Shortname, then clears the input. No row is added here; rows are only
            // created through AddMessage.
            SendMessageCommand = new BaseCommand(() =>
            {
                if (!string.IsNullOrWhiteSpace(Message) && SelectedChannel != null)
                {
                    GlobalData.Instance.TCPWorld.TCPClient.SendChat(new ChatParams { Message = Message, ChannelShortname = SelectedChannel.Model.Shortname });
                    Message = null;
                }
            });
            ToggleVisibilityCommand = new BaseCommand(() =>
            {
                IsVisible = !IsVisible;
            });
        }

        /// <summary>
        /// Runs on the UI thread so Channels is cleared there; the lock is taken inside the
        /// callback so _allChannels cannot change while each channel's messages are cleared.
        /// </summary>
        public void Clean()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Channels.Clear();
                lock (_allChannelsLock)
                {
                    foreach (var channel in _allChannels)
                    {
                        channel.Clean();
                    }
                    _allChannels.Clear();
                }
            });
        }

        /// <summary>
        /// CreateChannelIfNeeded runs synchronously on the calling thread, including its history
        /// request, before routing is queued to the UI thread. Because it replaces any same-named
        /// channel whenever a definition is present, the channel found below is then a freshly
        /// built one holding only the loaded history.
        /// </summary>
        public void AddMessage(ChatBroadcast message)
        {
            CreateChannelIfNeeded(message.ChannelDefinition);

            ViewModelBase.InvokeOnUIThread(() =>
            {
                VMChatChannel destinationChannel;
                lock (_allChannelsLock)
                {
                    // Matching ignores case through ToLower, whereas CreateChannelIfNeeded and the
                    // alias lookup compare shortnames exactly. With no match the message is
                    // dropped, but NewMessagesCount is still incremented below.
                    destinationChannel = _allChannels.FirstOrDefault(c => c.Model.Shortname.ToLower() == message.ChannelShortname.ToLower());
                }
                if (destinationChannel != null)
                {
                    var chatRow = destinationChannel.AddMessage(message);

                    // With aliases, the same row object is added to each alias channel found in
                    // Channels, and only those aliases get the unread mark; the destination
                    // channel is then not flagged itself.
                    if (destinationChannel.Model.ShortnameAliases != null && destinationChannel.Model.ShortnameAliases.Count > 0)
                    {
                        foreach (var alias in destinationChannel.Model.ShortnameAliases)
                        {
                            var aliasChannel = Channels.FirstOrDefault(c => c.Model.Shortname == alias);
                            if (aliasChannel != null)
                            {
                                aliasChannel.Messages.Add(chatRow);
                                // Anonymous messages, and messages for the currently selected
                                // channel, never mark a channel as unread.
                                if (SelectedChannel != aliasChannel && !message.IsAnonymous)
                                {
                                    aliasChannel.HasNewMessages = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (SelectedChannel != destinationChannel && !message.IsAnonymous)
                        {
                            destinationChannel.HasNewMessages = true;
                        }
                    }
                    if (!IsVisible && !message.IsAnonymous)
                    {
                        HasNewMessages = true;
                    }
                }
                NewMessagesCount++;
            });
        }

        /// <summary>
        /// A null definition does nothing. Otherwise any channel with exactly the same Shortname is
        /// removed from both lists, and a new VMChatChannel is built. The new channel takes the
        /// definition's current Name, Color and flags, and starts without the old channel's
        /// messages.
        /// </summary>
        private void CreateChannelIfNeeded(ChatChannel channelDef)
        {
            if (channelDef != null)
            {
                VMChatChannel existingChannel;
                lock (_allChannelsLock)
                {
                    existingChannel = _allChannels.FirstOrDefault(c => c.Model.Shortname == channelDef.Shortname);
                }
                if (existingChannel != null)
                {
                    lock (_allChannelsLock)
                    {
                        _allChannels.Remove(existingChannel);
                    }
                    if (Channels.Contains(existingChannel))
                    {
                        // _allChannels changes at once under the lock, but the removal from
                        // Channels is queued to the UI thread. The re-add below is queued after
                        // it, so the UI sees the removal first.
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            Channels.Remove(existingChannel);
                        });
                    }
                }

                var channel = new VMChatChannel { Model = channelDef, Name = channelDef.Name };
                lock (_allChannelsLock)
                {
                    _allChannels.Add(channel);
                }


                // Hidden channels stay only in _allChannels: messages are routed to them, but they
                // never appear in Channels and load no history.
                if (!channelDef.IsHidden)
                {
                    // Blocking SOAP call made on the caller's thread before switching to the UI
                    // thread, so AddMessage's caller waits for it.
                    var channelHistory = GlobalData.Instance.SoapClient.GetChatHistory(channelDef.Shortname);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        Channels.Add(channel);
                        // The first visible channel added becomes the selection when nothing is
                        // selected, which also bumps NewMessagesCount through the override.
                        if (SelectedChannel == null)
                        {
                            SelectedChannel = Channels.First();
                        }
                        if (channelHistory.IsOk)
                        {
                            foreach (var chat in channelHistory.Content)
                            {
                                // History rows follow the live row layout with an empty prefix and
                                // no Model, e.g. a 14:05 "hi" from ABC in channel General gives
                                // "14:05 [General] [ABC]: hi". ChannelShortname is filled with the
                                // bracketed channel name.
                                string channelName = string.Format("[{0}]", channel.Name);
                                string companyName = string.Format("[{0}]", chat.Company.Shortname);
                                string formatted = string.Format("{0:HH:mm} {1}{2} {3}: {4}", chat.Date, "", channelName, companyName, chat.Message);
                                channel.Messages.Add(new VMChatMessage { AllMessage = formatted, ChannelShortname = channelName, CompanyShortName = chat.Company.Shortname, Color = channel.Model.Color, Message = chat.Message });
                            }
                        }

                    });
                }
            }
        }

        /// <summary>
        /// Runs the base notification first, then reacts. Assigning IsVisible clears the global
        /// unread flag, and selecting a channel clears that channel's flag.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "IsVisible")
            {
                HasNewMessages = false;
            }
            else if (propertyName == "SelectedChannel")
            {
                if (SelectedChannel != null)
                {
                    SelectedChannel.HasNewMessages = false;
                }
                NewMessagesCount++;
            }
            else if (propertyName == "SelectedMessage")
            {
                // Selecting a row acts as a click: if the input is empty and the row has a
                // company, the input is prefilled with a /tell. The selection is then reset to
                // null, which re-enters this override but stops at the null check.
                if (SelectedMessage != null)
                {
                    if (string.IsNullOrWhiteSpace(Message) && !string.IsNullOrWhiteSpace(SelectedMessage.CompanyShortName))
                    {
                        TellCompany(SelectedMessage.CompanyShortName);
                    }
                    SelectedMessage = null;
                }
            }
        }

        public void TellCompany(Company company)
        {
            TellCompany(company.Shortname);
        }

        public void TellCompany(string shortname)
        {
            // Produces e.g. "/tell ABC " with a trailing space for the text to follow, and opens
            // the panel; nothing is sent until SendMessageCommand runs.
            Message = "/tell " + shortname + " ";
            IsVisible = true;
        }
    }

    /// <summary>
    /// One channel's rows and unread flag; Name is the displayed label, derived from Model.Name, so
    /// Model must be set before HasNewMessages is touched.
    /// </summary>
    public class VMChatChannel : BaseViewModel
    {
        public ChatChannel Model { get; set; }

        public ObservableRangeCollection<VMChatMessage> Messages { get; set; }

        private bool _hasNewMessages;
        public bool HasNewMessages
        {
            get { return _hasNewMessages; }
            set
            {
                _hasNewMessages = value;
                OnPropertyChanged("HasNewMessages");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public VMChatChannel()
        {
            Messages = new ObservableRangeCollection<VMChatMessage>();
        }

        /// <summary>
        /// Anonymous messages show as Prefix followed by Message, with no time, channel or company,
        /// e.g. "* " and "hi" give "* hi". Others use "time prefix[channel] [company]: text", e.g.
        /// "14:05 [General] [ABC]: hi" when Prefix is null, since string.Format prints null as
        /// empty.
        /// </summary>
        public VMChatMessage AddMessage(ChatBroadcast message)
        {
            VMChatMessage chatRow;
            if (message.IsAnonymous)
            {
                string all = string.Format("{0}{1}", message.Prefix, message.Message);
                chatRow = new VMChatMessage { ChannelShortname = null, Color = Model.Color, CompanyShortName = null, Message = message.Message, AllMessage = all, Model = message };
            }
            else
            {
                string channelName = string.Format("[{0}]", Model.Name);
                string companyName = string.Format("[{0}]", message.CompanyShortname);
                string formatted = string.Format("{0:HH:mm} {1}{2} {3}: {4}", message.Date, message.Prefix, channelName, companyName, message.Message);

                chatRow = new VMChatMessage { ChannelShortname = channelName, Color = Model.Color, CompanyShortName = message.CompanyShortname, Message = message.Message, AllMessage = formatted, Model = message };
            }

            // A broadcast colour overrides the channel's default colour.
            if (message.Color != null)
            {
                chatRow.Color = message.Color;
            }

            Messages.Add(chatRow);

            // The sound plays only for hidden channels, and only for non-anonymous messages
            // without a prefix.
            if (Model.IsHidden && !message.IsAnonymous && message.Prefix == null)
            {
                Helper.PlaySound(@"Resources\Sounds\multimedia_button_click_003.mp3", false);
            }
            return chatRow;
        }

        public void Clean()
        {
            Messages.Clear();
        }

        /// <summary>
        /// Every HasNewMessages assignment rewrites Name: true gives Model.Name plus "*", e.g.
        /// "General*", and false gives plain Model.Name.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "HasNewMessages")
            {
                if (HasNewMessages)
                {
                    Name = Model.Name + "*";
                }
                else
                {
                    Name = Model.Name;
                }
            }
        }
    }

    /// <summary>
    /// One display row: AllMessage is the full formatted line, and Model is the source broadcast,
    /// which stays null for history rows.
    /// </summary>
    public class VMChatMessage : BaseViewModel
    {
        public string ChannelShortname { get; set; }
        public string CompanyShortName { get; set; }
        public string Message { get; set; }
        public string Color { get; set; }
        public string AllMessage { get; set; }
        public ChatBroadcast Model;
    }
}
