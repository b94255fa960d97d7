/*
 * Builds the view models behind the freelance navigation menu and its pilot info bar.
 * VMMenuHeader, VMMenuGroup and VMMenuItem form a header, group and item tree, and each child gets
 * a back-reference to its parent when it is added through AddGroup or Add. VMMenuShortcut wraps
 * one item and decides whether it can be clicked. VMNavigationMenuFreelance is a lazily created
 * shared instance used as the data context of both the menu control and the info bar. Its Compute
 * methods read Navigation.CurrentPage and the back stack, and none of them re-run on their own, so
 * callers invoke them again after navigating. ComputeMenus rebuilds the list of PC_NavigationMenu
 * entries on the UI thread, and each entry swaps its icon and text colour whenever its IsSelected
 * is assigned.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Top of the menu tree. Only Header raises a change notification. Color, Groups and Items are
    /// plain properties, so replacing them is not seen by bindings.
    /// </summary>
    public class VMMenuHeader : BaseViewModel
    {
        /// <summary>
        /// --------------------------------------------------------------------
        /// Header properties
        /// --------------------------------------------------------------------
        /// </summary>
        private string _header;
        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        public string Color { get; set; }

        public List<VMMenuGroup> Groups { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Items
        /// --------------------------------------------------------------------
        /// </summary>
        public ObservableRangeCollection<VMMenuItem> Items { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Constructor
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuHeader(string header, string color)
        {
            // Both collections start empty, so AddGroup and item additions never meet a null list.
            Groups = new List<VMMenuGroup>();
            Items = new ObservableRangeCollection<VMMenuItem>();

            Header = header;
            Color = color;
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Add a group
        /// --------------------------------------------------------------------
        /// </summary>
        public void AddGroup(VMMenuGroup g)
        {
            // The group's back-reference is overwritten here, so it points at whichever header
            // added it last.
            Groups.Add(g);
            g.VMMenuHeader = this;
        }
    }

    /// <summary>
    /// A titled group of items under one header. Unlike the other menu classes it does not derive
    /// from BaseViewModel, so changes to Header or Color raise no notification.
    /// </summary>
    public class VMMenuGroup
    {
        /// <summary>
        /// --------------------------------------------------------------------
        /// Parent menu
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuHeader VMMenuHeader { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Header properties
        /// --------------------------------------------------------------------
        /// </summary>
        public string Header { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Items
        /// --------------------------------------------------------------------
        /// </summary>
        public ObservableRangeCollection<VMMenuItem> Items { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Constructor
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuGroup(string header, string color)
        {
            Items = new ObservableRangeCollection<VMMenuItem>();

            // ToUpper uses the current culture, so "Flights" is stored as "FLIGHTS". A null header
            // throws here, so callers must pass a string.
            Header = header.ToUpper();
            Color = color;
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Add a new menu item
        /// --------------------------------------------------------------------
        /// </summary>
        public void Add(VMMenuItem item)
        {
            // The parent link is set before the item enters the collection, so anything reacting
            // to the collection change already sees item.Group.
            item.Group = this;
            Items.Add(item);
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Clear
        /// --------------------------------------------------------------------
        /// </summary>
        public void Clear()
        {
            // This only empties the collection. Removed items keep their Group reference.
            Items.Clear();
        }
    }

    /// <summary>
    /// One clickable menu entry. It carries the page type it opens, the command it runs, optional
    /// shortcut text, and a small badge ("pastil") whose text and colours are bindable.
    /// </summary>
    public class VMMenuItem : BaseViewModel
    {
        /// <summary>
        /// --------------------------------------------------------------------
        /// Menu Id
        /// --------------------------------------------------------------------
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Menu load
        /// --------------------------------------------------------------------
        /// </summary>
        public string Icon { get; set; }
        public string InputGestureText { get; set; }
        /// <summary>
        /// VMMenuShortcut.ComputeIsEnabled compares this against the current page's type. A null
        /// value means the item is not tied to any page.
        /// </summary>
        public Type PageType { get; set; }
        public BaseCommand Command { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Menu item properties
        /// --------------------------------------------------------------------
        /// </summary>
        private string _header;
        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        private string _pastilText;
        public string PastilText
        {
            get => _pastilText;
            set
            {
                _pastilText = value;
                OnPropertyChanged(nameof(PastilText));
            }
        }

        private string _pastilBackgroundColor;
        public string PastilBackgroundColor
        {
            get => _pastilBackgroundColor;
            set
            {
                _pastilBackgroundColor = value;
                OnPropertyChanged(nameof(PastilBackgroundColor));
            }
        }

        private string _pastilForegroundColor;
        public string PastilForegroundColor
        {
            get => _pastilForegroundColor;
            set
            {
                _pastilForegroundColor = value;
                OnPropertyChanged(nameof(PastilForegroundColor));
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // There is no equality check, so assigning the same value still notifies and,
                // through the OnPropertyChanged override, still fires IsSelectedChanged.
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        private string _tooltip;
        public string Tooltip
        {
            get => _tooltip;
            set
            {
                _tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Actions
        /// --------------------------------------------------------------------
        /// </summary>
        public Action<VMMenuItem> IsSelectedChanged { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Parent group
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuGroup Group { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Constructors
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuItem(int id, string header, string icon, Type pageType,
            BaseCommand command)
        {
            Id = id;
            Header = header;
            Command = command;

            if (icon != null)
            {
                // An icon name such as "search" becomes
                // "/Views/Navigation/Images/AdvancedMenuShortcuts/search.png". Without a name,
                // Icon stays null.
                Icon = $"/Views/Navigation/Images/AdvancedMenuShortcuts/{icon}.png";
            }

            PageType = pageType;

            // Default badge colours, given as colour names, that apply until a caller overrides
            // them.
            PastilBackgroundColor = "Red";
            PastilForegroundColor = "White";

            // Tooltip is copied only once, so later changes to Header do not update it.
            Tooltip = Header;
        }

        public VMMenuItem(int id, string header, string icon, Type pageType,
            Key key, ModifierKeys mod, BaseCommand command) : this(id, header, icon, pageType, command)
        {
            var modifierKey = string.Empty;
            // The switch only matches single modifiers. A combination such as Control|Shift
            // matches no case and leaves the prefix empty.
            switch (mod)
            {
                case ModifierKeys.None:
                    modifierKey = "";
                    break;
                case ModifierKeys.Alt:
                    modifierKey = "Alt";
                    break;
                case ModifierKeys.Control:
                    modifierKey = "Ctrl";
                    break;
                case ModifierKeys.Shift:
                    modifierKey = "Shft";
                    break;
                case ModifierKeys.Windows:
                    modifierKey = "Win";
                    break;
            };

            // Key.F with ModifierKeys.Control gives "Ctrl+F", and with ModifierKeys.None it gives
            // "+F". The binding added next is attached to the main window, so
            // Application.Current.MainWindow must already exist when this constructor runs.
            InputGestureText = $"{modifierKey}+{key}";

            // ATTENTION A CES KEYS BINDINGS ASSOCIES AUX RACCOURCIS
             Application.Current.MainWindow.InputBindings.Add(new InputBinding(command, new KeyGesture(key, mod)));
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Property changed
        /// --------------------------------------------------------------------
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The base notification runs before the callback. The callback receives the item
            // itself, so one handler can serve many items.
            if (propertyName == nameof(IsSelected))
            {
                IsSelectedChanged?.Invoke(this);
            }
        }
    }

    /// <summary>
    /// Wraps a menu item for a shortcut bar and adds its own enabled, hit-test and separator flags.
    /// IsEnabled starts true and is recalculated by ComputeIsEnabled.
    /// </summary>
    public class VMMenuShortcut : BaseViewModel
    {
        /// <summary>
        /// --------------------------------------------------------------------
        /// Item
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuItem MenuItem { get; set; }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Properties
        /// --------------------------------------------------------------------
        /// </summary>
        private bool _isEnabled;
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        private bool _isHitTestVisible;
        public bool IsHitTestVisible
        {
            get => _isHitTestVisible;
            set
            {
                _isHitTestVisible = value;
                OnPropertyChanged(nameof(IsHitTestVisible));
            }
        }

        private bool _addSeparator;
        public bool AddSeparator
        {
            get => _addSeparator;
            set
            {
                _addSeparator = value;
                OnPropertyChanged(nameof(AddSeparator));
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Constructor
        /// --------------------------------------------------------------------
        /// </summary>
        public VMMenuShortcut(VMMenuItem menuItem)
        {
            MenuItem = menuItem;
            IsEnabled = true;
            IsHitTestVisible = true;
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute is enabled
        /// --------------------------------------------------------------------
        /// </summary>
        public void ComputeIsEnabled()
        {
            // The shortcut is disabled only while the current page is exactly of the item's page
            // type. For example, an item for PGRanks is greyed out while a PGRanks page is shown.
            // Items without a page type, or any item when there is no current page, stay enabled.
            if (MenuItem.PageType == null)
            {
                IsEnabled = true;
            }
            else
            {
                var current = Navigation.CurrentPage;

                if (current == null)
                {
                    IsEnabled = true;
                }
                else
                {
                    IsEnabled = current.GetType() != MenuItem.PageType;
                }
            }
        }
    }


    /// <summary>
    /// Logique d'interaction pour UCNavigationMenuFreelance.xaml
    /// </summary>
    public partial class UCNavigationMenuFreelance : UserControl
    {
        public UCNavigationMenuFreelance()
        {
            InitializeComponent();
            // Binds to the shared instance rather than a new view model, so this menu and the
            // pilot info bar display the same state.
            this.DataContext = VMNavigationMenuFreelance.Instance;
        }
    }

    /// <summary>
    /// VM
    /// </summary>
    public class VMNavigationMenuFreelance : BaseViewModel
    {
        /// 
        /// Singleton
        /// 
        #region Singleton

        // La variable statique interne qui contient l'unique instance
        private static VMNavigationMenuFreelance _instance;

        // Une propriété publique statique permettant d'accéder à l'instance
        public static VMNavigationMenuFreelance Instance
        {
            get
            {
                // Si l'instance n'existe pas, on la crée
                if (_instance == null)
                {
                    // Created on first access through Instance, so the constructor and its
                    // DateChanged subscription run once for the shared instance.
                    _instance = new VMNavigationMenuFreelance();
                }

                // On renvoie l'instance
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// --------------------------------------------------------------------
        /// Page
        /// --------------------------------------------------------------------
        /// </summary>
        private People _pilot;
        public People Pilot
        {
            get => _pilot;
            set
            {
                _pilot = value;
                OnPropertyChanged(nameof(Pilot));
            }
        }

        private WSCompanyData _companyData;
        public WSCompanyData CompanyData
        {
            get => _companyData;
            set
            {
                _companyData = value;
                OnPropertyChanged(nameof(CompanyData));
            }
        }

        private bool _canGoBack;
        public bool CanGoBack
        {
            get => _canGoBack;
            set
            {
                _canGoBack = value;
                OnPropertyChanged(nameof(CanGoBack));
            }
        }

        private bool _canGoForward;
        public bool CanGoForward
        {
            get => _canGoForward;
            set
            {
                _canGoForward = value;
                OnPropertyChanged(nameof(CanGoForward));
            }
        }

        private bool _canDetachCurrentPage;
        public bool CanDetachCurrentPage
        {
            get => _canDetachCurrentPage;
            set
            {
                _canDetachCurrentPage = value;
                OnPropertyChanged(nameof(CanDetachCurrentPage));
            }
        }

        private bool _canRefreshCurrentPage;
        public bool CanRefreshCurrentPage
        {
            get => _canRefreshCurrentPage;
            set
            {
                _canRefreshCurrentPage = value;
                OnPropertyChanged(nameof(CanRefreshCurrentPage));
            }
        }

        /// <summary>
        /// Pixel width of the experience bar, computed by RefreshCompanyData on a 410-pixel scale.
        /// </summary>
        private double _xpBarWidth;
        public double XPBarWidth
        {
            get => _xpBarWidth;
            set
            {
                _xpBarWidth = value;
                OnPropertyChanged(nameof(XPBarWidth));
            }
        }

        /// <summary>
        /// True only while the current page's type is in the list checked by
        /// ComputeNavigationInfoBar.
        /// </summary>
        private bool _showInfoBar;
        public bool ShowInfoBar
        {
            get => _showInfoBar;
            set
            {
                _showInfoBar = value;
                OnPropertyChanged(nameof(ShowInfoBar));
            }
        }

        /// <summary>
        /// Holds an ICAO code or an aircraft identifier set by ComputeAvatarCurrentLocation, and
        /// null when there is no pilot.
        /// </summary>
        private string _avatarCurrentLocation;
        public string AvatarCurrentLocation
        {
            get => _avatarCurrentLocation;
            set
            {
                _avatarCurrentLocation = value;
                OnPropertyChanged(nameof(AvatarCurrentLocation));
            }
        }

        private string _utcDisplay;
        public string UTCDisplay
        {
            get => _utcDisplay;
            set
            {
                _utcDisplay = value;
                OnPropertyChanged(nameof(UTCDisplay));
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Commands
        /// --------------------------------------------------------------------
        /// </summary>
        public BaseCommand GoBackCommand { get; set; }
        public BaseCommand GoForwardCommand { get; set; }
        public BaseCommand RefreshCommand { get; set; }

        /// <summary>
        /// ComputeMenus rebuilds this list wholesale, and ComputeNavigationMenusEnabled refreshes
        /// the selection state of its entries.
        /// </summary>
        public ObservableRangeCollection<PC_NavigationMenu> NavigationMenus { get; set; }


        /// <summary>
        /// --------------------------------------------------------------------
        /// Constructor
        /// --------------------------------------------------------------------
        /// </summary>
        public VMNavigationMenuFreelance()
        {
            // The commands are created first, so any binding made against the instance finds them
            // already set.
            SetupNavigationCommands();
            GlobalData.Instance.DateChanged += Instance_DateChanged;

            NavigationMenus = new ObservableRangeCollection<PC_NavigationMenu>();
        }

        private void Instance_DateChanged(object sender, DateChangedEventArgs e)
        {
            // The handler only copies text that the event arguments have already formatted.
            UTCDisplay = e.UTCDisplay;
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Refresh some infos
        /// --------------------------------------------------------------------
        /// </summary>
        public void RefreshCompanyData()
        {
            // Returns without touching any property when CurrentCompany is null, so the previously
            // shown pilot, company data and location remain.
            if (CurrentCompany == null)
                return;

            // Pilot must be assigned before ComputeAvatarCurrentLocation runs at the end, because
            // that method reads it.
            Pilot = GlobalData.Instance.People;
            CompanyData = GlobalData.Instance.CurrentCompanyData;

            if(CompanyData != null)
            {
                // Experience is scaled to a 410-pixel bar. For example, XP 250 of 1000 needed
                // gives 102.5.
                double width = (double)(((double)CompanyData.XP) / ((double)CompanyData.XPNeeded) * 410.0);

                // Any non-zero progress is shown at least 32 pixels wide. XP 50 of 1000 gives 20.5
                // and is raised to 32, while XP 0 stays at 0.
                if (width > 0 && width < 32)
                {
                    width = 32;
                }

                XPBarWidth = width;
            }

            ComputeAvatarCurrentLocation();
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute navigation buttons
        /// --------------------------------------------------------------------
        /// </summary>
        public void ComputeNavigationButtons()
        {
            var current = Navigation.CurrentPage;

            // IndexOf returns -1 for a page that is not in the back stack, which disables back.
            // With three pages and the current one at index 1, both buttons are enabled. At index
            // 0 only forward is enabled, and at index 2 only back.
            CanGoBack = Navigation.BackStack.IndexOf(current) > 0;
            CanGoForward = Navigation.BackStack.IndexOf(current) < (Navigation.BackStack.Count - 1);

            // The page's view model decides whether detach and refresh are allowed. Pages whose
            // data context is not a BaseViewModel get both disabled.
            if (current != null && current.DataContext != null && current.DataContext is BaseViewModel)
            {
                CanDetachCurrentPage = (current.DataContext as BaseViewModel).CanDetach();
                CanRefreshCurrentPage = (current.DataContext as BaseViewModel).CanRefresh();
            }
            else
            {
                CanDetachCurrentPage = false;
                CanRefreshCurrentPage = false;
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute navigation info bar
        /// --------------------------------------------------------------------
        /// </summary>
        public void ComputeNavigationInfoBar()
        {
            var current = Navigation.CurrentPage;

            // Only the freelance dashboard shows the info bar. Adding a page type to this array
            // shows the bar on that page as well.
            Type[] typesToCompute = new Type[]
            {
                typeof(PGFreelanceDashboard)
            };

            ShowInfoBar = typesToCompute.Contains(current.GetType());
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute special navigation menus enabled / if has new message
        /// --------------------------------------------------------------------
        /// </summary>
        public void ComputeNavigationMenusEnabled()
        {
            var current = Navigation.CurrentPage;

            foreach (var m in NavigationMenus)
            {
                // An entry is selected when the page's exact type equals its PageType and its
                // optional selector also returns true. Entries with a null PageType, such as
                // CHRISTMAS and EXIT, never match. LIVE MAP and FLIGHT LOGS both use PGFlights,
                // and their selectors test IsAllOngoingFlightsMap in opposite ways, so at most one
                // of them is selected.
                m.IsSelected = current.GetType() == m.PageType && (m.SetSelectedFunc == null || m.SetSelectedFunc(current));
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute avatar current location
        /// --------------------------------------------------------------------
        /// </summary>
        private void ComputeAvatarCurrentLocation()
        {
            if (Pilot == null)
            {
                // Without a pilot the location is cleared.
                AvatarCurrentLocation = null;
                return;
            }

            // The location is chosen in this order: the pilot's own airport, then the airport of
            // the pilot's current aircraft, then that aircraft's identifier. A null ICAO code or
            // identifier becomes an empty string. If the pilot has neither an airport nor an
            // aircraft, the previous value is left unchanged.
            if (Pilot.CurrentAirportId.HasValue)
            {
                Airport airport = LocalAirportsCache.Instance.GetAirportQuick(Pilot.CurrentAirportId.Value);
                AvatarCurrentLocation = airport.ICAO != null ? airport.ICAO : "";
            }
            else if (Pilot.CurrentAircraft != null)
            {
                // Hangar de depart
                if (Pilot.CurrentAircraft.CurrentAirportId.HasValue)
                {
                    Airport airport = LocalAirportsCache.Instance.GetAirportQuick(Pilot.CurrentAircraft.CurrentAirportId.Value);
                    AvatarCurrentLocation = airport.ICAO != null ? airport.ICAO : "";
                }
                else
                {
                    AvatarCurrentLocation = Pilot.CurrentAircraft.Identifier != null ? Pilot.CurrentAircraft.Identifier : "";
                }
            }
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Compute menus
        /// --------------------------------------------------------------------
        /// </summary>
        public void ComputeMenus()
        {
            // NavigationMenus is bound to the view, so the Telerik helper runs the rebuild on the
            // UI thread, where collection changes have to happen.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // The list is cleared and rebuilt on each call. Entries therefore follow the order
                // of the Add calls below and reflect WLightUpChristmas.IsRunning and CanManageVA
                // as they are at the time of the call.
                NavigationMenus.Clear();

                // Jobs
                NavigationMenus.Add(new PC_NavigationMenu("JOBS", "job", typeof(PGFreelanceDashboard), () =>
                {
                    Navigation.NavigateToFreelanceDashboard();
                }));

                // Cashflow
                NavigationMenus.Add(new PC_NavigationMenu("CASHFLOW", "cashflow", typeof(PGAccountCashFlow), () =>
                {
                    Navigation.NavigateToCashFlow();
                }));

                // Maps
                NavigationMenus.Add(new PC_NavigationMenu("LIVE MAP", "map", typeof(PGFlights), () =>
                {
                    Navigation.NavigateToFlights(null, null, null, null, null, null, true);
                }, SetLiveMapSelectedFunc));

                // ACARS / Mails
                NavigationMenus.Add(new PC_NavigationMenu("MAILS", "mail", typeof(PGMails), () =>
                {
                    Navigation.NavigateToMails();
                }));


                // Christmas
                if (WLightUpChristmas.IsRunning)
                {
                    // This entry has no page type, so it is never marked selected. The constructor
                    // derives "mail" icon paths, and the three assignments below replace them so
                    // the same gift image shows in both states.
                    PC_NavigationMenu pcNavAcars = new PC_NavigationMenu("CHRISTMAS", "mail", null, () =>
                    {
                        WLightUpChristmas.OpenFromMenu();
                    });
                    pcNavAcars.ImageSourceNormal = "/Views/Images/LightUpChristmas/cadeau-ferme.png";
                    pcNavAcars.ImageSourceSelected = "/Views/Images/LightUpChristmas/cadeau-ferme.png";
                    pcNavAcars.ImageSource = "/Views/Images/LightUpChristmas/cadeau-ferme.png";
                    NavigationMenus.Add(pcNavAcars);
                }

                // Flight Logs
                NavigationMenus.Add(new PC_NavigationMenu("FLIGHT LOGS", "flightlogs", typeof(PGFlights), () =>
                {
                    // The company is read when the entry is clicked, not when the menu is built.
                    Navigation.NavigateToFlights(null, null, GlobalData.Instance.CurrentCompany);
                }, SetFlightLogsSelectedFunc));

                // Aircraft Market
                NavigationMenus.Add(new PC_NavigationMenu("AIRCRAFT MARKET", "aircraftmarket", typeof(PGAircraftMarket), () =>
                {
                    // Its selector accepts either market page class.
                    Navigation.NavigateToAircraftMarketManual();
                }, SetAircraftMarketSelectedFunc));

                // Ranks
                NavigationMenus.Add(new PC_NavigationMenu("RANKS", "ranks", typeof(PGRanks), () =>
                {
                    // CurrentCompany is read when the entry is clicked, so it reflects the company
                    // selected at that moment.
                    Navigation.NavigateToRanks(CurrentCompany.Id);
                }));

                // Preferences
                NavigationMenus.Add(new PC_NavigationMenu("PREFERENCES", "setting", typeof(PGPreferences), () =>
                {
                    Navigation.NavigateToPreferences(0);
                }));


                // Manage
                if (VMAdvancedRadMenu.Instance.CanManageVA)
                {
                    // The permission is checked only while the list is built, so a later change in
                    // CanManageVA needs another ComputeMenus call.
                    NavigationMenus.Add(new PC_NavigationMenu("MANAGE MY VA", "va", typeof(PGVAMembers), () =>
                    {
                        Navigation.NavigateToVAManage();
                    }));
                }

                // Exit
                NavigationMenus.Add(new PC_NavigationMenu("EXIT", "exit", null, () =>
                {
                    // EXIT has no page type and goes through CMDGoBackToLobby, which tears down
                    // the connections before leaving.
                    CMDGoBackToLobby();
                }));
            });

        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Menu selection
        /// --------------------------------------------------------------------
        /// </summary>
        private bool SetFlightLogsSelectedFunc(Page page)
        {
            var flm = page.DataContext as VMFlights;
            // Returns true only for a VMFlights page that is not the all-ongoing-flights map. It
            // is the complement of SetLiveMapSelectedFunc on the same page.
            return flm != null && !flm.IsAllOngoingFlightsMap;
        }

        private bool SetLiveMapSelectedFunc(Page page)
        {
            var flm = page.DataContext as VMFlights;
            return flm != null && flm.IsAllOngoingFlightsMap;
        }

        private bool SetAircraftMarketSelectedFunc(Page page)
        {
            // Either market page class counts as the aircraft market.
            return page is PGAircraftMarket || page is PGAircraftMarket2;
        }

        /// <summary>
        /// --------------------------------------------------------------------
        /// Navigation commands
        /// --------------------------------------------------------------------
        /// </summary>
        private void SetupNavigationCommands()
        {
            GoBackCommand = new BaseCommand(CMDGoBack);
            GoForwardCommand = new BaseCommand(CMDGoForward);
            RefreshCommand = new BaseCommand(CMDRefresh);
        }

        private void CMDGoBack()
        {
            Navigation.NavigateBack();
        }
        private void CMDGoForward()
        {
            Navigation.NavigateForward();
        }
        private void CMDRefresh()
        {
            // Does nothing when the current page's data context is not a BaseViewModel. Otherwise
            // the view model's Refresh is passed to Async.Run together with the message the view
            // model supplies.
            if (Navigation.CurrentPage.DataContext is BaseViewModel vm)
            {
                Async.Run(() => vm.Refresh(), vm.GetRefreshMessage());
            }
        }
        private void CMDGoBackToLobby()
        {
            // The simulator link, the TCP world connection and flight tracking are all stopped or
            // reset before NavigateToLobby, so this teardown has run before the lobby page is
            // shown.
            GlobalData.Instance.SimLinkManager.StopConnectToSim();
            GlobalData.Instance.TCPWorld.Disconnect();

            VMFlightTracking2.Instance.Reset();

            Navigation.NavigateToLobby();
        }


        /// <summary>
        /// One entry of the side navigation. It holds a display name, a pair of icons, the page
        /// type it represents, an optional selector that refines selection, and the action its
        /// NavigateCommand runs.
        /// </summary>
        public class PC_NavigationMenu : BaseViewModel
        {
            /// 
            /// Properties
            /// 

            private bool _isSelected;
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }

            private string _imageSource;
            public string ImageSource
            {
                get => _imageSource;
                set
                {
                    _imageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }

            private string _foregroundColor;
            public string ForegroundColor
            {
                get => _foregroundColor;
                set
                {
                    _foregroundColor = value;
                    OnPropertyChanged(nameof(ForegroundColor));
                }
            }

            public string ImageSourceSelected { get; set; }
            public string ImageSourceNormal { get; set; }

            public string Name { get; set; }
            public Action NavigateAction { get; set; }

            public Type PageType { get; set; }
            public Func<Page, bool> SetSelectedFunc { get; set; }

            /// 
            /// Commands
            /// 
            /// 
            public BaseCommand NavigateCommand { get; set; }

            public PC_NavigationMenu(string name, string menuImageSourceBase, Type pageType, Action navigateAction, Func<Page, bool> setSelectedFunc = null)
            {
                // For the base name "job" the icons are
                // "/Views/Navigation/Images/MenuItems/menu-job.png" and
                // ".../menu-job-selected.png".
                ImageSourceNormal = $"/Views/Navigation/Images/MenuItems/menu-{menuImageSourceBase}.png";
                ImageSourceSelected = $"/Views/Navigation/Images/MenuItems/menu-{menuImageSourceBase}-selected.png";
                Name = name;
                PageType = pageType;
                NavigateAction = navigateAction;
                SetSelectedFunc = setSelectedFunc;

                NavigateCommand = new BaseCommand(CMDNavigate);

                // IsSelected starts false without raising a change, so this call is needed here.
                // Without it, ImageSource and ForegroundColor would stay null until the first
                // selection.
                ComputeImageSourceAndForeground();
            }

            /// 
            /// Property
            /// 
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                // Each IsSelected assignment swaps the icon and colour. The ImageSource and
                // ForegroundColor notifications raised inside do not match this name, so they do
                // not loop back.
                if (propertyName == nameof(IsSelected))
                {
                    ComputeImageSourceAndForeground();
                }
            }

            /// 
            /// Method
            /// 
            private void ComputeImageSourceAndForeground()
            {
                if (IsSelected)
                {
                    ImageSource = ImageSourceSelected;
                    // Colours come from the named application resources OA_VertClair when selected
                    // and OA_TexteGris otherwise.
                    ForegroundColor = App.GetStringResourceColor("OA_VertClair");
                }
                else
                {
                    ImageSource = ImageSourceNormal;
                    ForegroundColor = App.GetStringResourceColor("OA_TexteGris");
                }
            }
            private void CMDNavigate()
            {
                // An entry built without an action does nothing when clicked.
                NavigateAction?.Invoke();
            }
        }
    }
}
