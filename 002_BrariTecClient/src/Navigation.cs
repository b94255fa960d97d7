/*
 * Static router for the WPF client. It keeps its own bounded page history next to the WPF
 * NavigationService, gates pages by the company's management mode, and opens modal dialogs and
 * detachable windows. Many page entry points build a view model, wrap it in its page and pass both
 * to NavigateToPageWithLoader. That method runs the view model's Init through Async.Run with a
 * loading message, then, on the UI thread, trims and extends BackStack, sets CurrentPage and
 * navigates. Init must be called first: it creates the detached-window list and BackStack and
 * hooks Navigated, which empties the frame's own journal and toggles menu buttons.
 */
using LockheedMartin.Prepar3D.SimConnect;
using Microsoft.FlightSimulator.SimConnect;
using BrariTec.Api;
using BrariTec.Client.Business;
using BrariTec.Client.Views;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Controls.RadialMenu;
using Telerik.Windows.Controls.RibbonView;

namespace BrariTec.Client
{
    /// <summary>
    /// Every member is static, so BackStack, CurrentPage, the detached windows, the re-entrancy
    /// flag and the shared tracking page form one process-wide navigation state that any caller can
    /// change.
    /// </summary>
    public static class Navigation
    {
        #region Props
        /// <summary>
        /// Page types a company outside Advanced management may open. CanNavigateToPage matches the
        /// exact runtime type with Type equality, so a subclass of a listed page is not accepted
        /// unless it is listed itself. PGLobby is also in NO_NAV_MENU_PAGES, so it is reachable in
        /// pilot mode but shows no menu.
        /// </summary>
        private static List<Type> AUTHORIZED_PILOT_MODE_PAGES = new List<Type>()
        {
            typeof(PGFreelanceDashboard),
            typeof(PGPreferences),
            typeof(PGAircraftPrepare2),
            typeof(PGFlightTracking2),
            typeof(PGMails),
            typeof(PGFreelanceRouteGeneration),
            typeof(PGFreelanceRoute),
            typeof(PGRegisterFlight),
            typeof(PGFlightHistory),
            typeof(PGFlights),
            typeof(PGAccountCashFlow),
            typeof(PGFreelanceCharterMissions),
            typeof(PGVAs),
            typeof(PGLobby),
            typeof(PGMission2),
            typeof(PGRanks),
            typeof(PGRoutesLeaderboard),
            typeof(PGFavAirports),
            typeof(PGWorldEventXmas),
            typeof(PGAircraftMarket),
            typeof(PGAircraftMarket2),
            typeof(PGActivities),
            typeof(PGTestAircraft)
        };

        /// <summary>
        /// Pages shown without the navigation menu. ComputeShowNavigationMenu compares exact
        /// runtime types, and every other page turns the menu on.
        /// </summary>
        private static List<Type> NO_NAV_MENU_PAGES = new List<Type>()
        {
            typeof(PGAuthentication),
            typeof(PGLobby)
        };
        /// <summary>
        /// Upper bound applied after each history push in NavigateToPageWithLoader. Pushing an
        /// eleventh page cleans and drops the oldest entry, so the list goes back to 10.
        /// removeBackEntry can shrink it further.
        /// </summary>
        public const int BACKSTACK_MAX = 10;
        /// <summary>
        /// Stays null until Init runs. CloseDetachedWindow, DetachPage, FindDetachableWindow and
        /// BringWindowToFrontIfNeeded dereference it without a check, so they need Init to have
        /// run. CloseAllDetachedWindows is the only method that checks for null.
        /// </summary>
        private static List<WDetachable> _detachedWindows = null;
        private static bool _loadingFuelData = false;
        /// <summary>
        /// Re-entrancy gate for NavigateToPageWithLoader. While it is true, further loader
        /// navigations are dropped without a message and their view models are never initialised.
        /// It is cleared when the background work ends, and also on an exception.
        /// </summary>
        private static bool _isNavigating = false;
        /// <summary>
        /// Application-level history, separate from the frame's journal, which the Navigated
        /// handler empties. NavigateBack and NavigateForward step through this list by the index of
        /// CurrentPage.
        /// </summary>
        public static List<Page> BackStack { get; set; }
        /// <summary>
        /// Within this class it is assigned only through SetCurrentPage, which also refreshes the
        /// detach and refresh flags and writes the navigation log.
        /// </summary>
        public static Page CurrentPage { get; set; }
        public static NavigationService NavigationService { get; set; }
        /// <summary>
        /// Any page is allowed when no company is loaded or the company is in Advanced management.
        /// Otherwise only exact types from AUTHORIZED_PILOT_MODE_PAGES pass. With silent set, a
        /// refusal produces no prompt, which lets NavigateToAirport choose its own fallback.
        /// </summary>
        private static bool CanNavigateToPage(Page page, bool silent = false)
        {
            if (GlobalData.Instance.CurrentCompany == null || GlobalData.Instance.CurrentCompany.ManagementMode == ManagementMode.Advanced)
            {
                return true;
            }

            // Example: in pilot mode a PGAirport instance is not in the list, so authorized is
            // false; a PGMails instance is in the list, so it is true.
            bool authorized = AUTHORIZED_PILOT_MODE_PAGES.Contains(page.GetType());
            if (!authorized && !silent)
            {
                string message = "This page is only accessible in Advanced management. Switch to Advanced management from the Freelance Dashboard.";
                // Choosing OK starts a separate navigation to the freelance dashboard, which is
                // itself in the authorized list. The method still returns false, so the caller
                // never opens the requested page.
                if (MessageBox.Show(Application.Current.MainWindow, message, "Advanced management", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    NavigateToFreelanceDashboard();
                }
            }
            return authorized;
        }
        /// <summary>
        /// Called after the frame navigates in NavigateToPageWithoutLoader,
        /// NavigateToPageWithLoader and NavigateToLogin. Methods that call Navigate directly leave
        /// ShowMenu unchanged.
        /// </summary>
        private static void ComputeShowNavigationMenu(Page page)
        {
            bool bShowNavigationMenu = !NO_NAV_MENU_PAGES.Contains(page.GetType());
            VMNavigation.Instance.ShowMenu = bShowNavigationMenu;
        }
        #endregion Props

        #region Navigation        
        /// <summary>
        /// Must run before any other navigation method. It resets the detached-window list, the
        /// history and the current page, and it subscribes one Navigated handler. Calling it again
        /// adds a second handler and forgets earlier detached windows without closing them.
        /// </summary>
        public static void Init(NavigationService n)
        {
            // A fresh list is created here, so windows detached before a later Init are no longer
            // tracked and will not be found or closed by this class.
            _detachedWindows = new List<WDetachable>();
            NavigationService = n;
            BackStack = new List<Page>();
            // With a null page, SetCurrentPage clears CanDetachCurrentPage and
            // CanRefreshCurrentPage, recomputes shortcuts and writes no log line.
            SetCurrentPage(null);
            // The handler runs after every navigation of this service, including direct Navigate
            // calls that bypass BackStack. The menu buttons therefore follow whatever page is
            // actually displayed.
            NavigationService.Navigated += (s, e) =>
            {
                // Drops the journal entry just created, so the frame's own back history does not
                // build up and keep old pages alive. Back and forward are driven entirely by
                // BackStack.
                NavigationService.RemoveBackEntry();

                // Enable or disable pages opened from menu button
                if (NavigationService.Content != null && NavigationService.Content is PGDashboard)
                    VMNavigation.Instance.EnableHomeButton = false;
                else
                    VMNavigation.Instance.EnableHomeButton = true;

                // Each menu button is disabled while its own target page is displayed and enabled
                // on any other page, so a click can never re-open the page already on screen.
                if (NavigationService.Content != null && NavigationService.Content is PGIndustryDashboard)
                    VMNavigation.Instance.EnableIndustriesButton = false;
                else
                    VMNavigation.Instance.EnableIndustriesButton = true;

                if (NavigationService.Content != null && NavigationService.Content is PGRoutesLeaderboard)
                    VMNavigation.Instance.EnableRegularRoutesButton = false;
                else
                    VMNavigation.Instance.EnableRegularRoutesButton = true;

                if (NavigationService.Content != null && NavigationService.Content is PGFreelanceDashboard)
                    VMNavigation.Instance.EnableFreelanceDashoardButton = false;
                else
                    VMNavigation.Instance.EnableFreelanceDashoardButton = true;

                // The event progress control exists only once it has been created. When it is
                // missing or no content is loaded, its visibility is left untouched.
                if (VMNavigation.Instance.UCWorldEventXmasProgress != null && NavigationService.Content != null)
                {
                    if (NavigationService.Content is PGWorldEventXmas)
                        VMNavigation.Instance.UCWorldEventXmasProgress.NavigationButton.Visibility = Visibility.Hidden;
                    else
                        VMNavigation.Instance.UCWorldEventXmasProgress.NavigationButton.Visibility = Visibility.Visible;

                    // The progress control is hidden on the company-loading and lobby pages, and
                    // its navigation button is hidden only on the event page itself.
                    if (NavigationService.Content is PGLoadCompany || NavigationService.Content is PGLobby)
                        VMNavigation.Instance.UCWorldEventXmasProgress.Visibility = Visibility.Hidden;
                    else
                        VMNavigation.Instance.UCWorldEventXmasProgress.Visibility = Visibility.Visible;
                }
            };
        }

        /// <summary>
        /// Only stops tracking the window; it does not close it. A window that is not in the list
        /// is ignored.
        /// </summary>
        public static void CloseDetachedWindow(WDetachable window)
        {
            if (_detachedWindows.Contains(window)) { _detachedWindows.Remove(window); }
        }
        /// <summary>
        /// Synchronous path with no view model Init, no loader, no offline-tracking check and no
        /// _isNavigating gate. The page becomes CurrentPage but is not added to BackStack. IndexOf
        /// then returns -1: NavigateBack does nothing, and NavigateForward moves to the first
        /// history entry if one exists.
        /// </summary>
        public static void NavigateToPageWithoutLoader(Page page)
        {
            if (!CanNavigateToPage(page)) { return; }

            SetCurrentPage(page);
            NavigationService.Navigate(page);
            ComputeShowNavigationMenu(page);
        }

        /// <summary>
        /// Navigates to a page with a loading message.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="vm"></param>
        /// <param name="loadingMessage"></param>
        public static void NavigateToPageWithLoader(Page page, BaseViewModel vm, string loadingMessage, bool removeBackEntry = false, int removeBackEntryCount = 1, bool detach = false)
        {
            // The access check comes first, so a refused page changes nothing: no ambience change,
            // no Init and no history change.
            if (!CanNavigateToPage(page)) { return; }

            // Event progression is refreshed on every attempt that passes the access check, even
            // when the offline check or the re-entrancy gate then stops the navigation.
            VMNavigation.Instance.UpdateCurrentWorldEventProgression();
            // While a tracked flight has lost its world connection, every destination except the
            // tracking page is refused and the user is told why. Navigating to PGFlightTracking2
            // itself is still allowed.
            if (!(page is PGFlightTracking2) && VMFlightTracking2.Instance.TrackingStarted && !GlobalData.Instance.TCPWorld.IsConnected())
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(
                        Application.Current.MainWindow,
                        "We were unable to reach BrariTec World during your flight. The tracking is now in offline mode and you cannot quit the tracking page before the end of the flight. When finished, you will be able to register it. No data will be lost.",
                        "Offline tracking mode",
                        MessageBoxButton.OK);
                });
                return;
            }

            // Only one loader navigation runs at a time. A second request that arrives meanwhile
            // is discarded rather than queued.
            if (!Navigation._isNavigating)
            {
                Navigation._isNavigating = true;
                // Background ambience is silenced before loading starts, whether or not the
                // navigation then succeeds.
                AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Silence);
                // The work and the loading message go to Async.Run together. The view model's Init
                // runs inside this work, before any UI change.
                Async.Run(() =>
                {
                    try
                    {
                        // When a detached window with the same id is already open, it is focused
                        // instead. Init does not run and the history is left alone. For pages
                        // without their own id, the id is the type name, so any new page of that
                        // type brings the existing window forward.
                        if (!Navigation.BringWindowToFrontIfNeeded(page))
                        {
                            // initTime measures only vm.Init and is passed to SetCurrentPage for
                            // the log. It stays zero for pages without a view model, such as the
                            // credits page.
                            TimeSpan initTime = TimeSpan.Zero;
                            if (vm != null)
                            {
                                DateTime utcNow = DateTime.UtcNow;
                                vm.Init();
                                initTime = (DateTime.UtcNow - utcNow);
                            }

                            // All history changes and frame navigation are marshalled to the UI
                            // thread, because BackStack and the pages are also read from UI
                            // handlers.
                            ViewModelBase.InvokeOnUIThread((Action)(() =>
                            {
                                // A detached page gets its own window. It is not added to
                                // BackStack and CurrentPage stays unchanged.
                                if (detach)
                                {
                                    DetachPage(page);
                                }
                                else
                                {
                                    // New navigation from the middle of the history drops the
                                    // forward entries. Example: with BackStack [A,B,C,D] and
                                    // CurrentPage B, currentIndex is 1. C and D are cleaned and removed,
                                    // then the new page E is added, giving [A,B,E].
                                    int currentIndex = BackStack.IndexOf(CurrentPage);
                                    // If CurrentPage is not in the history, which happens after
                                    // the lobby or login pages, currentIndex is -1 and the whole
                                    // stack is cleaned. Example: BackStack [A,B] gives -1, so A
                                    // and B are removed and only the new page remains. An empty
                                    // stack skips this block.
                                    if (BackStack.Count - 1 > currentIndex)
                                    {
                                        for (int i = currentIndex + 1; i < BackStack.Count; i++)
                                        {
                                            // Forward pages are cleaned before removal so their
                                            // view models are disposed. CleanPage skips the shared
                                            // tracking page.
                                            Navigation.CleanPage(BackStack.ElementAt<Page>(i));
                                        }
                                        BackStack.RemoveRange(currentIndex + 1, BackStack.Count - (currentIndex + 1));
                                    }
                                    // The new page is appended and made current before trimming,
                                    // so the BACKSTACK_MAX check counts it.
                                    BackStack.Add(page);
                                    SetCurrentPage(page, initTime);
                                    // Example: ten entries plus the new page makes 11, which
                                    // exceeds 10. Entry 0 is cleaned and removed, leaving 10 with
                                    // the new page last.
                                    if (BackStack.Count > BACKSTACK_MAX)
                                    {
                                        Page oldestPage = BackStack.ElementAt(0);
                                        Navigation.CleanPage(oldestPage);
                                        BackStack.Remove(oldestPage);
                                    }
                                    // Drops pages directly below the new one. Example: [A,B,C]
                                    // plus D with count 1 removes index Count-2, which is C,
                                    // leaving [A,B,D]. With count 2, B is also removed, leaving
                                    // [A,D]. Each pass needs at least two entries, or ElementAt
                                    // throws.
                                    if (removeBackEntry)
                                    {
                                        for (int j = 0; j < removeBackEntryCount; j++)
                                        {
                                            // The page is taken out of the history before
                                            // cleaning, so the stack never holds a page whose
                                            // content has been cleared.
                                            Page previousPage = BackStack.ElementAt(BackStack.Count - 2);
                                            BackStack.Remove(previousPage);
                                            Navigation.CleanPage(previousPage);
                                        }
                                    }
                                    // The frame navigates last, so the Navigated handler and the
                                    // menu-visibility update see the final CurrentPage and
                                    // history.
                                    NavigationService.Navigate(page);
                                    ComputeShowNavigationMenu(page);
                                }
                            }));
                        }
                        // Also reached when a detached window was only brought forward, so the
                        // gate reopens for the next request.
                        Navigation._isNavigating = false;
                    }
                    catch (Exception)
                    {
                        // The gate is reopened before the rethrow. Without this, a failing Init
                        // would block every later loader navigation. The exception still
                        // propagates to Async.Run.
                        Navigation._isNavigating = false;
                        throw;
                    }
                }, loadingMessage);
            }
        }
        /// <summary>
        /// Steps one entry back in BackStack without removing or cleaning anything. The forward
        /// entries stay available to NavigateForward until a later loader navigation drops them.
        /// </summary>
        public static void NavigateBack()
        {
            // The same offline-tracking block as the loader path. It applies here whatever page is
            // current, including the tracking page.
            if (VMFlightTracking2.Instance.TrackingStarted && !GlobalData.Instance.TCPWorld.IsConnected())
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(
                        Application.Current.MainWindow,
                        "We were unable to reach BrariTec World during your flight. The tracking is now in offline mode and you cannot quit the tracking page before the end of the flight. When finished, you will be able to register it. No data will be lost.",
                        "Offline tracking mode",
                        MessageBoxButton.OK);
                });
                return;
            }

            // getting index of current page
            int subIndex = BackStack.IndexOf(CurrentPage);
            // if previous in list, go backand update navigation
            if (subIndex > 0)
            {
                // The earlier page is reused as it is: Init does not run again. SetCurrentPage
                // refreshes the detach and refresh flags and logs with a zero init time. Menu
                // visibility is not recomputed on this path.
                SetCurrentPage(BackStack.ElementAt(subIndex - 1));
                // Frame navigation is dispatched to the UI thread, where the Navigated handler
                // again drops the journal entry and updates the buttons.
                ViewModelBase.InvokeOnUIThread(() => { NavigationService.Navigate(CurrentPage); });
            }
        }
        /// <summary>
        /// Counterpart of NavigateBack, without the offline check. Example: [A,B,C] with
        /// CurrentPage B gives subIndex 1, which is less than 2, so C becomes current. From C
        /// nothing happens. If CurrentPage is not in the list, subIndex -1 moves to the first
        /// entry.
        /// </summary>
        public static void NavigateForward()
        {
            // getting index of current page
            int subIndex = BackStack.IndexOf(CurrentPage);
            // if next in list, go forward and update navigation
            if (subIndex < BackStack.Count - 1)
            {
                SetCurrentPage(BackStack.ElementAt(subIndex + 1));
                ViewModelBase.InvokeOnUIThread(() => { NavigationService.Navigate(CurrentPage); });
            }
        }
        /// <summary>
        /// A null airport is ignored. The request needs a loaded CurrentCompany, because its Id is
        /// read on the worker thread.
        /// </summary>
        public static void NavigateToFBOServicesAvailability(Airport airport)
        {
            if (airport == null) { return; }

            // Set before the worker starts and cleared only on the UI thread after the message box
            // closes. If the request throws, it stays true.
            _loadingFuelData = true;
            ThreadCatch t = new ThreadCatch(() =>
            {
                // Blocking service call made on the ThreadCatch thread, so the UI stays
                // responsive. Only the response's Content string is shown.
                string fuelDisplay = GlobalData.Instance.SoapClient.GetFuelAvailabilityDisplay(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, airport.Id).Content;

                // The result box is shown through the dispatcher because the worker thread cannot
                // own WPF windows. Dispatcher.Invoke waits until the box is closed.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    string title = $"FBO services availability at {airport.ICAO}";
                    MessageBox.Show(Application.Current.MainWindow, fuelDisplay, title);
                    _loadingFuelData = false;
                });
            });
            t.Start();
        }
        /// <summary>
        /// With validation true the URL is shown in an OK/Cancel box and only OK proceeds. With
        /// false it opens immediately. Any failure from Process.Start is swallowed, so a bad URL
        /// does nothing visible.
        /// </summary>
        public static void NavigateToExternalUrl(string url, bool validation = true)
        {
            if (!validation || MessageBox.Show(Application.Current.MainWindow, $"You are going to navigate to {url}", "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                try
                {
                    System.Diagnostics.Process.Start(url);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Most of the window helpers from here on follow one pattern: create the window, make the
        /// main window its owner, and block in ShowDialog until it closes.
        /// </summary>
        public static void NavigateToEditShortcutsWindow()
        {
            WEditShortcuts w = new WEditShortcuts();
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        /// <summary>
        /// Returns the dialog's result so the caller can tell whether the override was confirmed.
        /// </summary>
        public static bool? NavigateToOverrideRouteFlightSettingsWindow(VMRegularRouteFlight vmRouteFlight)
        {
            WOverrideRegularRouteFlightSettings w = new WOverrideRegularRouteFlightSettings(vmRouteFlight);
            w.Owner = Application.Current.MainWindow;
            return w.ShowDialog();
        }
        /// <summary>
        /// CenterOwner places the dialog over the main window instead of at the system's default
        /// position. The later helpers that set it use it the same way.
        /// </summary>
        public static void NavigateToCreateFactoryWindow(Guid? airportId)
        {
            WCreateFactory w = new WCreateFactory(airportId);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToBatchProcessResultWindow(List<string> completed, List<string> errors)
        {
            WBatchProcessResult w = new WBatchProcessResult(completed, errors);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static void NavigateToLightUpChristmasWindow(DateTime endsOnUtc, bool fromMenu = false, int unopenedGifts = 0)
        {
            WLightUpChristmas w = new WLightUpChristmas(endsOnUtc, fromMenu, unopenedGifts);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static bool? NavigateToUnlockAdvancedManagementModeWindow()
        {
            WUnlockAdvancedManagementMode w = new WUnlockAdvancedManagementMode();
            w.Owner = Application.Current.MainWindow;
            return w.ShowDialog();
        }
        public static void NavigateToContainerSettingsWindow(VMDRContainer vm)
        {
            WContainerSettings w = new WContainerSettings(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToMachineSettingsWindow(VMDRMachine vm)
        {
            WMachineSettings w = new WMachineSettings(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        /// <summary>
        /// Owned by the window the caller passes in rather than the main window, so this dialog can
        /// sit on top of another dialog.
        /// </summary>
        public static bool? NavigateToWorkGroupRelieveWindow(VMDRWorkGroup vm, Window owner)
        {
            WWorkGroupRelieve w = new WWorkGroupRelieve(vm);
            w.Owner = owner;
            return w.ShowDialog();
        }
        public static void NavigateToAircraftPayloadWindow(Guid aircraftId)
        {
            WAircraftPayload w = new WAircraftPayload(aircraftId);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToFBOWorkshopWindow(Guid fboId)
        {
            WFBOWorkshop w = new WFBOWorkshop(fboId);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToConfigureFlightPlanWindow(VMConfigureFlightPlan vm)
        {
            WConfigureFlightPlan w = new WConfigureFlightPlan(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        /// <summary>
        /// A charter takes precedence when both are given. When both are null, no window opens.
        /// </summary>
        public static void NavigateToPOIsWindow(Charter charter, Cargo cargo)
        {
            if (charter != null)
            {
                WPOIs w = new WPOIs(charter);
                w.Owner = Application.Current.MainWindow;
                w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                w.ShowDialog();
            }
            else if (cargo != null)
            {
                WPOIs w = new WPOIs(cargo);
                w.Owner = Application.Current.MainWindow;
                w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                w.ShowDialog();
            }
        }
        public static void NavigateToAddonFuelAndBalance(VMAddonFuelAndBalance vm)
        {
            WAddonFuelAndBalance w = new WAddonFuelAndBalance(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToBuyFuelContainer(VMBuyFuelContainer vm)
        {
            WBuyFuelContainer w = new WBuyFuelContainer(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToSelectBadge()
        {
            WSelectBadge w = new WSelectBadge();
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        /// <summary>
        /// The view model gets a reference to its window before the dialog is shown.
        /// </summary>
        public static void NavigateToTransportAircraft(Guid aircraftId)
        {
            VMTransportAircraft vm = new VMTransportAircraft(aircraftId);
            WTransportAircraft w = new WTransportAircraft(vm);
            w.Owner = Application.Current.MainWindow;
            vm.Window = w;
            w.ShowDialog();
        }
        /// <summary>
        /// Fixed 510 by 310 size, not resizable, tool-window chrome. The result tells the caller
        /// whether a token was used.
        /// </summary>
        public static bool? NavigateToUseTravelToken(string[] authorizedClasses)
        {
            VMUseTravelToken vm = new VMUseTravelToken(authorizedClasses);
            WUseTravelToken w = new WUseTravelToken(vm);
            w.Owner = Application.Current.MainWindow;
            w.Width = 510;
            w.Height = 310;
            w.ResizeMode = ResizeMode.NoResize;
            w.WindowStyle = WindowStyle.ToolWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            vm.Window = w;
            return w.ShowDialog();
        }
        public static bool? NavigateToUseTravelCandyHalloween(Mission mission)
        {
            VMUseTravelCandy vm = new VMUseTravelCandy(mission);
            WUseTravelCandy w = new WUseTravelCandy(vm);
            w.Owner = Application.Current.MainWindow;
            vm.Window = w;
            return w.ShowDialog();
        }
        /// <summary>
        /// Same window type as the token dialog, but the view model is built for a race and the
        /// default size and chrome are kept.
        /// </summary>
        public static bool? NavigateToUseRaceTravelToken(Race race)
        {
            VMUseTravelToken vm = new VMUseTravelToken(race);
            WUseTravelToken w = new WUseTravelToken(vm);
            w.Owner = Application.Current.MainWindow;
            vm.Window = w;
            return w.ShowDialog();
        }
        /// <summary>
        /// Draft-tour variant of the token dialog. It returns nothing, so callers cannot see the
        /// dialog's outcome.
        /// </summary>
        public static void NavigateToUseDraftTourTravelToken(Tour tour)
        {
            VMUseTravelToken vm = new VMUseTravelToken(tour);
            WUseTravelToken w = new WUseTravelToken(vm);
            w.Owner = Application.Current.MainWindow;
            vm.Window = w;
            w.ShowDialog();
        }
        public static void NavigateToTourDescriptionWindow(Tour tour)
        {
            WTourDescription w = new WTourDescription(tour);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static void NavigateToWSelectAircraftToPrepare(Guid? departureAirportId, Guid? destinationAirportId, List<Cargo> cargos, List<Charter> charters)
        {
            WSelectAircraftToPrepare w = new WSelectAircraftToPrepare(departureAirportId, destinationAirportId, cargos, charters);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static void NavigateToTourMapWindow(Guid tourId)
        {
            WTourMap w = new WTourMap(tourId);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static void NavigateToAircraftTypeEconomicDetailsWindow(Guid aircraftTypeId)
        {
            WAircraftTypeEconomicDetails w = new WAircraftTypeEconomicDetails(aircraftTypeId);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        /// <summary>
        /// The same window handles buying and renting, selected by isBuy. leaseQuotation is
        /// optional and passed through unchanged.
        /// </summary>
        public static void NavigateToBuyRentAircraftWindow(Aircraft aircraft, bool isBuy, AircraftLeaseQuotation leaseQuotation = null)
        {
            WBuyRentAircraft w = new WBuyRentAircraft(aircraft, isBuy, leaseQuotation);
            w.Owner = Application.Current.MainWindow;
            w.ResizeMode = ResizeMode.NoResize;
            w.WindowStyle = WindowStyle.ToolWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }

        /// <summary>
        /// Central point that makes a page current. It derives the detach and refresh capabilities
        /// from the page's BaseViewModel, or sets both false for a null page or another
        /// DataContext. It then recomputes menu shortcuts and appends a log line.
        /// </summary>
        private static void SetCurrentPage(Page page, TimeSpan initTime = default)
        {
            CurrentPage = page;

            if (page != null && page.DataContext != null && page.DataContext is BaseViewModel)
            {
                VMNavigation.Instance.CanDetachCurrentPage = (page.DataContext as BaseViewModel).CanDetach();
                VMNavigation.Instance.CanRefreshCurrentPage = (page.DataContext as BaseViewModel).CanRefresh();
            }
            else
            {
                VMNavigation.Instance.CanDetachCurrentPage = false;
                VMNavigation.Instance.CanRefreshCurrentPage = false;
            }

            // Shortcuts are recomputed on every page change, including the null page set by Init.
            VMAdvancedRadMenu.Instance.ComputeShortcutsEnabled();

            // Logging is best effort: a failure to write the history file is swallowed, so
            // navigation continues.
            try
            {
                if (page != null)
                {
                    // register navigation history (in case CLR crashes, we know the page)
                    AddNavLog(string.Format("{0} {1} ({2:N0}ms) {3}", DateTime.UtcNow, page.GetType(), initTime.TotalMilliseconds, true));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Path of the navigation log, created lazily on the first AddNavLog call and reused for
        /// the rest of the process.
        /// </summary>
        static string _navigationHistoryFile = null;
        public static void AddNavLog(string log)
        {
            if (_navigationHistoryFile == null)
            {
                // FilesBusiness supplies the new file path once. Every later line goes to the same
                // file.
                _navigationHistoryFile = FilesBusiness.NewNavHistoryFile();
            }
            // AppendAllLines creates the file if needed and opens and closes it on each call, so
            // every line is on disk before the next navigation. Errors reach the caller; only
            // SetCurrentPage swallows them.
            System.IO.File.AppendAllLines(_navigationHistoryFile, new List<string>() { log });
        }

        #region Detachable windows

        /// <summary>
        /// The order matters: NavigateBack finds the previous entry through IndexOf(CurrentPage),
        /// so the page must still be in BackStack when it runs. Only then is it removed from the
        /// history and moved into its own window.
        /// </summary>
        public static void DetachCurrentPage()
        {
            Page curPage = CurrentPage;
            NavigateBack();
            BackStack.Remove(curPage);
            DetachPage(curPage);

        }
        public static void DetachPage(Page page)
        {
            // Detaching a page whose id already has an open window only focuses that window, so
            // each id has at most one window created by this method.
            bool found = BringWindowToFrontIfNeeded(page);

            if (!found)
            {
                // The window is keyed by the page's detachable id and shown without blocking. It
                // is tracked so that later lookups, focusing and bulk closing can find it.
                var window = new WDetachable(GetDetachableWindowPageId(page));
                window.SetContent(page);
                window.Show();

                _detachedWindows.Add(window);
            }
        }
        /// <summary>
        /// Returns the first tracked window with a matching id, or null when none matches.
        /// </summary>
        public static WDetachable FindDetachableWindow(string id)
        {
            return _detachedWindows.FirstOrDefault(w => w.Id == id);
        }
        /// <summary>
        /// Returns true as soon as a matching window is tracked. The restore and activate work goes
        /// to the UI thread, so it may run after this method has returned.
        /// </summary>
        public static bool BringWindowToFrontIfNeeded(Page page)
        {
            string id = GetDetachableWindowPageId(page);
            WDetachable window = _detachedWindows.FirstOrDefault(w => w.Id == id);

            if (window == null) { return false; }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                // A minimized window is restored first, because activating it alone would leave it
                // minimized.
                if (window.WindowState == WindowState.Minimized) { window.WindowState = WindowState.Normal; }

                window.Activate();
            });

            return true;
        }
        /// <summary>
        /// PGBase pages supply their own id, which can differ between instances of the same type.
        /// Other pages use the bare type name, so all instances of such a type share one id.
        /// </summary>
        public static string GetDetachableWindowPageId(Page page)
        {
            string id = "";
            if (page is PGBase)
            {
                id = (page as PGBase).GetDetachableWindowPageId();
            }
            else
            {
                id = GetDetachableWindowPageId(page.GetType());
            }

            return id;
        }
        public static string GetDetachableWindowPageId(Type pageType)
        {
            // Name excludes the namespace, so two page types with the same simple name in
            // different namespaces would share an id.
            return pageType.Name;
        }

        #endregion
        /// <summary>
        /// Releases a page leaving the history. It disposes its BaseViewModel, runs the PGBase
        /// cleanup, detaches DataContext and Content, and then forces a full garbage collection,
        /// once per cleaned page.
        /// </summary>
        private static void CleanPage(Page p)
        {
            // ignore dispose for the Flight Tracking page as it is shared
            if (p == _pgFlightTracking2) { return; }

            if (p.DataContext != null && p.DataContext is BaseViewModel)
            {
                (p.DataContext as BaseViewModel).Dispose();
            }

            if (p is PGBase)
            {
                (p as PGBase).Clean();
            }

            p.DataContext = null;
            p.Content = null;
            GC.Collect();
        }
        /// <summary>
        /// Virtual Airline companies are refused with a message. CurrentCompany must be loaded,
        /// since IsVA is read without a null check.
        /// </summary>
        public static void NavigateToFreelanceDashboard(bool removeBackEntry = false)
        {
            if (GlobalData.Instance.CurrentCompany.IsVA)
            {
                MessageBox.Show(Application.Current.MainWindow, "A Virtual Airline cannot take Freelance Jobs");
                return;
            }

            VMFreelanceDashboard vm = new VMFreelanceDashboard();
            // removeBackEntry is forwarded with the default count of 1, so at most the previous
            // page is dropped.
            NavigateToPageWithLoader(new PGFreelanceDashboard(vm), vm, "Loading...", removeBackEntry);
        }
        public static void NavigateToOwnedAirports(bool showOnlyMine)
        {
            var vm = new VMOwnedAirports(showOnlyMine);
            NavigateToPageWithLoader(new PGOwnedAirports(vm), vm, "Loading Airports and Basecamps...");
        }
        public static void NavigateToRegularRoutesLeaderboard(bool removebackentry = false)
        {
            VMRoutesLeaderboard vm = new VMRoutesLeaderboard();
            NavigateToPageWithLoader(new PGRoutesLeaderboard(vm), vm, "Loading Routes leaderboard...", removebackentry);
        }
        public static void NavigateToRegularRoutes(bool removebackentry = false)
        {
            VMRegularRoutes vm = new VMRegularRoutes();
            NavigateToPageWithLoader(new PGRegularRoutes(vm), vm, "Loading Routes...", removebackentry);
        }
        /// <summary>
        /// The current schedule is fetched first under its own loader. No schedule leads to the
        /// generation page, an existing one opens that schedule. Both then go through
        /// NavigateToPageWithLoader from the UI thread.
        /// </summary>
        public static void NavigateToFreelanceRoutes(bool removebackentry = false)
        {
            Async.Run(() =>
            {
                FreelanceRouteSchedule currentSchedule = GlobalData.Instance.SoapClient.GetCurrentFreelanceRouteSchedule(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Navigation is started on the UI thread through Dispatcher.Invoke, after the
                    // service call on the Async.Run work has returned.
                    if (currentSchedule == null) { NavigateToFreelanceRouteScheduleGeneration(removebackentry); }
                    else { NavigateToFreelanceRouteSchedule(currentSchedule.Id, removebackentry); }

                });
            }, "Gathering data, please wait...");
        }
        public static void NavigateToFreelanceRouteScheduleGeneration(bool removebackentry = false)
        {
            VMFreelanceRouteGeneration vm = new VMFreelanceRouteGeneration();
            NavigateToPageWithLoader(new PGFreelanceRouteGeneration(vm), vm, "Loading Routes...", removebackentry);
        }
        public static void NavigateToRegularRouteSetGeneration()
        {
            VMRegularRouteSetGeneration vm = new VMRegularRouteSetGeneration();
            NavigateToPageWithLoader(new PGRegularRouteSetGeneration(vm), vm, "Loading Routes...");
        }
        public static void NavigateToFreelanceRouteSchedule(Guid scheduleId, bool removebackentry = false)
        {
            VMFreelanceRoute vm = new VMFreelanceRoute(scheduleId);
            NavigateToPageWithLoader(new PGFreelanceRoute(vm), vm, "Loading Routes...", removebackentry);
        }
        public static void NavigateToRanks(Guid companyId)
        {
            VMRanks vm = new VMRanks(companyId);
            NavigateToPageWithLoader(new PGRanks(vm), vm, "Loading Ranks...");
        }
        public static void NavigateToContracts()
        {
            VMMyContracts vm = new VMMyContracts();
            NavigateToPageWithLoader(new PGContracts(vm), vm, "Loading Contracts...");
        }
        public static void NavigateToIndustryDashboard()
        {
            VMIndustryDashboard vm = new VMIndustryDashboard();
            NavigateToPageWithLoader(new PGIndustryDashboard(vm), vm, "Loading Industries Dashboard...");
        }
        public static void NavigateToFactories()
        {
            VMFactories vm = new VMFactories(null);
            NavigateToPageWithLoader(new PGFactories(vm), vm, "Loading Factories...");
        }
        public static void NavigateToIndustriesEncyclopedia(bool detach = false)
        {
            VMIndustriesEncyclopedia vm = new VMIndustriesEncyclopedia();
            // The named argument skips removeBackEntry and its count, so this page is either
            // pushed on the history normally or opened in its own window.
            NavigateToPageWithLoader(new PGIndustriesEncyclopedia(vm), vm, "Loading Encyclopedia...", detach: detach);
        }
        public static void NavigateToFactoryManage(Guid factoryId)
        {
            VMFactoryManage vm = new VMFactoryManage(factoryId, false);
            NavigateToPageWithLoader(new PGFactoryManage(vm), vm, "Connecting to Factory...");
        }
        public static void NavigateToMyDemands()
        {
            VMMyDemands vm = new VMMyDemands();
            NavigateToPageWithLoader(new PGMyDemands(vm), vm, "Loading My Demands...");
        }
        public static void NavigateToTradingHall()
        {
            VMTradingHall vm = new VMTradingHall(null, null, null);
            NavigateToPageWithLoader(new PGTradingHall(vm), vm, "Login to Trading Hall...");
        }
        public static void NavigateToTradingHall(Guid? centerAirportId, Guid? selectedMerchandiseTypeId, MerchandiseTypeShortId? selectedMerchandiseTypeShortId)
        {
            VMTradingHall vm = new VMTradingHall(centerAirportId, selectedMerchandiseTypeId, selectedMerchandiseTypeShortId);
            NavigateToPageWithLoader(new PGTradingHall(vm), vm, "Login to Trading Hall...");
        }
        public static void NavigateToMerchandisesInventory(Guid? filterAirportId = null)
        {
            var vm = new VMMerchandisesInventory(filterAirportId);
            NavigateToPageWithLoader(new PGMerchandisesInventory(vm), vm, "Loading Merchandises Inventory...");
        }
        public static void NavigateToRegularRouteEdit(Guid routeId, bool removeBackEntry = false)
        {
            VMRegularRouteEdit vm = new VMRegularRouteEdit(routeId);
            NavigateToPageWithLoader(new PGRegularRouteEdit(vm), vm, "Loading Route...", removeBackEntry);
        }
        public static void NavigateToFavAirports()
        {
            VMFavAirports vm = new VMFavAirports();
            NavigateToPageWithLoader(new PGFavAirports(vm), vm, "Loading...");
        }
        public static void NavigateToActivities()
        {
            // The shared instance is wrapped in a new page on each visit, so every PGActivities
            // built here gets the same view model object and Init is run on it again.
            VMActivities vm = VMActivities.Instance;
            NavigateToPageWithLoader(new PGActivities(vm), vm, "Loading...");
        }
        public static void NavigateToFlightHistory(Guid flightId)
        {
            VMFlightHistory vm = new VMFlightHistory(flightId);
            PGFlightHistory p = new PGFlightHistory(vm);
            // The map control comes from the page's user control and is given to the view model
            // before Init, which runs later in the loader.
            vm.Map = p.UCFlightHistoryMap.RadMap;
            NavigateToPageWithLoader(p, vm, "Loading Flight Map...");
        }
        public static void NavigateToVACreate()
        {
            VMVACreate vm = new VMVACreate();
            NavigateToPageWithLoader(new PGVACreate(vm), vm, "Login to VA Manager...");
        }
        public static void NavigateToVAManageRoles()
        {
            VMVAManageRoles vm = new VMVAManageRoles();
            NavigateToPageWithLoader(new PGVAManageRoles(vm), vm, "Lo...");
        }
        /// <summary>
        /// Returns true only when the dialog result is true. Both false and null, for a window
        /// closed without a result, give false.
        /// </summary>
        public static bool NavigateToBaseCampInstall(Guid constructionKitId)
        {
            WBaseCampInstall w = new WBaseCampInstall(constructionKitId);
            w.Owner = Application.Current.MainWindow;
            if (w.ShowDialog().GetValueOrDefault())
            {
                return true;
            }
            return false;
        }
        public static void NavigateToAssignToVAMember(IEnumerable<VMMissionLeg> parentVMs, Guid? missionId, List<Guid> cargoIds, List<Guid> charterIds, Guid? assignedWorkId)
        {
            // Parent leg view models and optional ids are passed as they are. The dialog is modal
            // and centred on the main window.
            var vm = new VMAssignToVAMember(parentVMs, missionId, cargoIds, charterIds, assignedWorkId);
            var w = new WAssignToVAMember(vm);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToVAProperties()
        {
            VMVAProperties vm = new VMVAProperties();
            NavigateToPageWithLoader(new PGVAProperties(vm), vm, "Loading VA Properties...");
        }
        public static void NavigateToVAMembers()
        {
            VMVAMembers vm = new VMVAMembers();
            NavigateToPageWithLoader(new PGVAMembers(vm), vm, "Loading VA Members...");
        }
        public static void NavigateToVAMember(VMVAMember vm)
        {
            NavigateToPageWithLoader(new PGVAMember(vm), vm, "Loading Member...");
        }
        public static void NavigateToVAInvitations()
        {
            VMVAInvitations vm = new VMVAInvitations();
            NavigateToPageWithLoader(new PGVAInvitations(vm), vm, "Loading...");
        }
        public static void NavigateToVAs()
        {
            VMVAs vm = new VMVAs();
            NavigateToPageWithLoader(new PGVAs(vm), vm, "Login to VA Manager...");
        }
        /// <summary>
        /// Starts another process of the same executable with the argument va. Any failure,
        /// including reading MainModule, is swallowed.
        /// </summary>
        public static void NavigateToVAManage()
        {
            try
            {
                System.Diagnostics.Process.Start(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName, "va");
            }
            catch (Exception) { }
        }
        public static void NavigateToManageAircraftPermssions(Guid aircraftId)
        {
            VMVAManageAircraftPermissions vm = new VMVAManageAircraftPermissions(aircraftId);
            WVAManageAircraftPermissions w = new WVAManageAircraftPermissions(vm);
            vm.Window = w;
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToManagePeoplePermssions(Guid peopleId)
        {
            VMVAManagePeoplePermissions vm = new VMVAManagePeoplePermissions(peopleId);
            WVAManagePeoplePermissions w = new WVAManagePeoplePermissions(vm);
            vm.Window = w;
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        /// <summary>
        /// Switching back to the owner's standard company fetches that company first. On the UI
        /// thread it then closes detached windows, stops the simulator link, disconnects the world
        /// connection and resets tracking before loading the company, so no state from the current
        /// company carries over.
        /// </summary>
        public static void NavigateToVAGoBackToCompany()
        {
            Async.Run(() =>
            {
                Company standardCompany = GlobalData.Instance.SoapClient.GetCompanyByOwner(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.WorldId);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    CloseAllDetachedWindows();
                    GlobalData.Instance.SimLinkManager.StopConnectToSim();
                    GlobalData.Instance.TCPWorld.Disconnect();
                    VMFlightTracking2.Instance.Reset();
                    // logAs is false, so the standard company is loaded as the user's own company.
                    Navigation.NavigateToLoadCompany(standardCompany, false);
                });
            }, "Gathering data, please wait...");
        }
        /// <summary>
        /// Only the HALLOWEEN tag has a page here. With an active event under any other tag,
        /// nothing happens. With no event, a message box is shown on the UI thread.
        /// </summary>
        public static void NavigateToWorldEvent()
        {
            if (VMNavigation.Instance.CurrentWorldEvent != null)
            {
                if (VMNavigation.Instance.CurrentWorldEvent.Tag == "HALLOWEEN")
                {
                    var vm = new VMWorldEventHalloween();
                    NavigateToPageWithLoader(new PGWorldEventHalloween(vm), vm, "Loading...");
                }
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show("No active event");
                });
            }
        }
        /// <summary>
        /// Any active event allows this page, and the tag argument, not the active event's tag,
        /// selects which missions are loaded.
        /// </summary>
        public static void NavigateToWorldEventMissions(string tag)
        {
            if (VMNavigation.Instance.CurrentWorldEvent != null)
            {
                var vm = new VMWorldEventMissions(tag);
                NavigateToPageWithLoader(new PGWorldEventMissions(vm), vm, "Loading...");
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show("No event active");
                });
            }
        }
        /// <summary>
        /// Opens the store page in the default handler through Process.Start, with no confirmation
        /// box, unlike NavigateToExternalUrl.
        /// </summary>
        public static void NavigateToExtendSubscriptionWeb()
        {
            var accessToken = AuthenticationBusiness.GetAccessToken().BrariTecParams.AccessToken;
            System.Diagnostics.Process.Start("https://store.example/pricing");
        }
        public static void NavigateToRetryConnection(string message)
        {
            VMRetryConnection vm = new VMRetryConnection(message);
            WRetryConnection w = new WRetryConnection(vm);
            vm.Window = w;
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }
        public static void NavigateToAircraftClassesMap()
        {
            VMAircraftClassesMap vm = new VMAircraftClassesMap();
            NavigateToPageWithLoader(new PGAircraftClassesMap(vm), vm, "Loading Stats...");
        }
        public static void NavigateToMultiplayerMap()
        {
            VMMultiplayerMap vm = new VMMultiplayerMap();
            NavigateToPageWithLoader(new PGMultiplayerMap(vm), vm, "Loading Multiplayer Map...");
        }
        public static void NavigateToAirportChangeRequest(Airport airport)
        {
            VMAirportChangeRequest vm = new VMAirportChangeRequest(airport);
            NavigateToPageWithLoader(new PGAirportChangeRequest(vm), vm, "Loading...");
        }
        public static void NavigateToAircraftStats(AircraftType aircraftType)
        {
            VMAircraftStats vm = new VMAircraftStats(aircraftType);
            NavigateToPageWithLoader(new PGAircraftStats(vm), vm, "Loading stats...");
        }
        public static void NavigateToSearchAircraftsAtAirport(Guid? airportId = null)
        {
            VMSearchAircraftsAtAirport vm = new VMSearchAircraftsAtAirport(airportId);
            NavigateToPageWithLoader(new PGSearchAircraftsAtAirport(vm), vm, "Loading aircraft...");
        }
    	/// <summary>
    	/// The view model is prepared under a first loader: map hidden, payloads loaded, crew-copy
    	/// candidates and employee warnings updated. The navigation is then started from the UI
    	/// thread, which shows a second loader and runs Init.
    	/// </summary>
    	public static void NavigateToWorkOrder(VMWorkOrder vm, bool removeBackEntry = false)
        {
            Async.Run(() =>
            {
                vm.MapIsVisible = false;
                vm.LoadPayloadsIfNeeded();
                vm.UpdateOtherWorkOrdersToCopyCrew();
                vm.UpdateEmployeesWarningMessages();
                Application.Current.Dispatcher.Invoke(() => { NavigateToPageWithLoader(new PGWorkOrder(vm), vm, "Work Order...", removeBackEntry); });
            }, "Gathering data, please wait...");
        }        
        public static void NavigateToWorkOrders(Guid? aircraftId = null, Guid? peopleId = null)
        {
            VMWorkOrders vm = new VMWorkOrders(aircraftId, peopleId, true);
            NavigateToPageWithLoader(new PGWorkOrders(vm), vm, "Work Orders...");
        }
        public static void NavigateToOutsource()
        {
            VMOutsource vm = new VMOutsource();
            NavigateToPageWithLoader(new PGOutsource(vm), vm, "Outsource...");
        }
        public static void NavigateToTestAircraft()
        {
            VMTestAircraft vm = new VMTestAircraft();
            NavigateToPageWithLoader(new PGTestAircraft(vm), vm, "Loading...");
        }
        public static void NavigateToAircraftsModeration()
        {
            VMAircraftsModeration vm = new VMAircraftsModeration();
            NavigateToPageWithLoader(new PGAircraftsModeration(vm), vm, "Loading Moderation History...");
        }
        /// <summary>
        /// The cargo is selected before Init runs inside the loader, so Init starts with that
        /// selection in place.
        /// </summary>
        public static void NavigateToOutsourceWithCargo(Guid cargoId)
        {
            VMOutsource vm = new VMOutsource();
            vm.SelectCargo(cargoId);
            NavigateToPageWithLoader(new PGOutsource(vm), vm, "Outsource...");
        }
        public static void NavigateToOutsourceWithCharter(Guid charterId)
        {
            VMOutsource vm = new VMOutsource();
            vm.SelectCharter(charterId);
            NavigateToPageWithLoader(new PGOutsource(vm), vm, "Outsource...");
        }
        public static void NavigateToCompanyRatios()
        {
            VMCompanyRatios vm = new VMCompanyRatios();
            NavigateToPageWithLoader(new PGCompanyRatios(vm), vm, "Loading company ratios...");
        }
        public static void NavigateToPopup(BrariTec.SharedBusiness.BroadcastPopup popup)
        {
            VMPopup vm = new VMPopup(popup);
            WPopup w = new WPopup(vm);
            w.Owner = Application.Current.MainWindow;
            vm.SetWindow(w);
            w.ShowDialog();
        }
        /// <summary>
        /// replaceCurrent is passed as removeBackEntry, so the page that opened the registration is
        /// dropped from the history.
        /// </summary>
        public static void NavigateToRegisterFlight(Aircraft aircraft, SimAircraftStatus simAircraft, Flight flight, bool replaceCurrent)
        {
            VMRegisterFlight vm = new VMRegisterFlight(aircraft, simAircraft, flight);
            Navigation.NavigateToPageWithLoader(new PGRegisterFlight(vm), vm, "Loading...", replaceCurrent);
        }
        public static void NavigateToMission(Guid missionId)
        {
            VMMission2 vm = new VMMission2(missionId);
            NavigateToPageWithLoader(new PGMission2(vm), vm, "Loading mission...");
        }
        public static void NavigateToSkillsTree()
        {
            VMSkills vm = new VMSkills();
            NavigateToPageWithLoader(new PGSkills(vm), vm, "Loading skills tree...");
        }
        public static void NavigateToChartCashFlow()
        {
            VMChartCashFlow vmCashFlow = new VMChartCashFlow();
            NavigateToPageWithLoader(new PGChartCashFlow(vmCashFlow), vmCashFlow, "Loading Cash Flow Statement...");
        }
        public static void NavigateToAccountBalanceSheet()
        {
            VMAccountBalanceSheet vmBalanceSheet = new VMAccountBalanceSheet();
            NavigateToPageWithLoader(new PGAccountBalanceSheet(vmBalanceSheet), vmBalanceSheet, "Loading Balance Sheet...");
        }
        public static void NavigateToAccountIncomes()
        {
            VMAccountIncomes vmAccountIncomes = new VMAccountIncomes();
            NavigateToPageWithLoader(new PGAccountIncomes(vmAccountIncomes), vmAccountIncomes, "Loading Income Statement...");
        }
        /// <summary>
        /// Outside Advanced management, Home means the freelance dashboard, which still refuses
        /// Virtual Airlines. In Advanced mode, nothing happens when the dashboard is already
        /// displayed.
        /// </summary>
        public static void NavigateToHome()
        {
            if (GlobalData.Instance.CurrentCompany.ManagementMode != ManagementMode.Advanced) // pilot
            {
                NavigateToFreelanceDashboard();
            }
            else if (NavigationService.Content == null || !(NavigationService.Content is PGDashboard))
            {
                // The dashboard reuses its shared view model, so each new PGDashboard gets the
                // same instance and Init runs on it again.
                var vm = VMDashboard.Instance;
                NavigateToPageWithLoader(new PGDashboard(vm), vm, "Building Company Dashboard...");
            }
        }

        public static void SetNavigationBar(string title, bool showBackButton)
        {
            VMNavigation.Instance.NavigationTitle = title;
        }

        /// <summary>
        /// The description combines the user's pseudo with the airline code and name, as pseudo @
        /// CODE (Name). The view model is returned only when the dialog result is true, otherwise
        /// null. No owner is set.
        /// </summary>
        public static Views.VMDocumentSource NavigateToDocumentSource()
        {
            var w = new WDocumentSource();
            w.ViewModel.SourceDescription = $"{GlobalData.Instance.People.Pseudo} @ {GlobalData.Instance.CurrentCompany.AirlineCode} ({GlobalData.Instance.CurrentCompany.Name})";
            var res = w.ShowDialog();
            return res.HasValue && res.Value ? w.ViewModel : null;
        }

        public static void NavigateToPreferences(int tabIndex = 0)
        {
            VMPreferences vm = new VMPreferences(tabIndex);
            NavigateToPageWithLoader(new PGPreferences(vm), vm, "Loading Preferences...");
        }
        public static void NavigateToFriends()
        {
            VMFriends vm = new VMFriends();
            NavigateToPageWithLoader(new PGFriends(vm), vm, "Loading Partnerships...");
        }
        public static void NavigateToFriendsAdd()
        {
            VMFriendsAdd vm = new VMFriendsAdd();
            NavigateToPageWithLoader(new PGFriendsAdd(vm), vm, "Loading Partnerships...");
        }
        public static void NavigateToAircraft(Guid currenAircraftID)
        {
            VMAircraft vm = new VMAircraft(currenAircraftID);
            NavigateToPageWithLoader(new PGAircraft(vm), vm, "Loading Aircraft Data...");
        }
        public static void NavigateToCompanyDetail(string airlineCode)
        {
            VMCompanyDetail vm = new VMCompanyDetail(airlineCode);
            NavigateToPageWithLoader(new PGCompanyDetail(vm), vm, "Loading Company Data...");
        }
        public static void NavigateToCompanyDetail(Guid companyId)
        {
            VMCompanyDetail vm = new VMCompanyDetail(companyId);
            NavigateToPageWithLoader(new PGCompanyDetail(vm), vm, "Loading Company Data...");
        }
        public static void NavigateToAircraft(Aircraft currenAircraft)
        {
            VMAircraft vm = new VMAircraft(currenAircraft);
            NavigateToPageWithLoader(new PGAircraft(vm), vm, "Loading Aircraft Data...");
        }
        public static void NavigateToAircrafts(bool removeBackEntry = false, Guid? aircraftId = null)
        {
            VMAircrafts vm = new VMAircrafts(aircraftId);
            NavigateToPageWithLoader(new PGAircrafts(vm), vm, "Loading Aircraft...", removeBackEntry);
        }
        public static void NavigateToStats()
        {
            VMStats vm = new VMStats();
            NavigateToPageWithLoader(new PGStats(vm), vm, "Loading Aircraft...");
        }
        /// <summary>
        /// Companies flagged NoSimulator get the manual market page instead of the main market
        /// page.
        /// </summary>
        public static void NavigateToAircraftMarket()
        {
            if (GlobalData.Instance.CurrentCompany.NoSimulator)
            {
                NavigateToAircraftMarketManual();
            }
            else
            {
                VMAircraftMarket vm = new VMAircraftMarket(false);
                NavigateToPageWithLoader(new PGAircraftMarketMain(vm), vm, "Loading Aircraft Database. Please wait...");
            }
        }
        public static void NavigateToAircraftMarketManual()
        {
            VMAircraftMarket vm = new VMAircraftMarket(true);
            NavigateToPageWithLoader(new PGAircraftMarket(vm), vm, "Loading Aircraft Database. Please wait...");
        }
        public static void NavigateToAircraftMarket2(AircraftType aircraftType, Guid? airportId)
        {
            VMAircraftMarket2 vm = new VMAircraftMarket2(aircraftType, airportId);
            NavigateToPageWithLoader(new PGAircraftMarket2(vm), vm, "Loading Aircraft Database. Please wait...");
        }
        public static void NavigateToCashFlow()
        {
            VMAccountCashFlow vm = new VMAccountCashFlow();
            NavigateToPageWithLoader(new PGAccountCashFlow(vm), vm, "Connecting to Accounting System...");
        }
        public static void NavigateToLeaderBoard()
        {
            VMLeaderBoard vm = new VMLeaderBoard();
            NavigateToPageWithLoader(new PGLeaderBoard(vm), vm, "Loading Leaderboards...");
        }
        public static void NavigateToMails(string toCompanyCode = null, Guid? mailId = null, Guid? worldId = null)
        {
            VMMails vm = new VMMails(toCompanyCode, mailId, worldId);
            NavigateToPageWithLoader(new PGMails(vm), vm, "Connecting to Companies Exchange...");
        }
        public static void NavigateToLoans()
        {
            VMLoans vm = new VMLoans();
            NavigateToPageWithLoader(new PGLoans(vm), vm, "Login to My Bank...");
        }
        /// <summary>
        /// The default radius is 120 NM. The loading message depends only on myFBOs.
        /// </summary>
        public static void NavigateToSearchFBOs(Guid? airportID = null, int distanceInNM = 120, bool myFBOs = false)
        {
            VMSearchFBOs vm = new VMSearchFBOs(airportID, distanceInNM, myFBOs);
            var p = new PGSearchFBOs(vm);
            string message = "";
            if (myFBOs)
                message = "Searching my FBOs...";
            else
                message = "Searching FBOs around position...";

            NavigateToPageWithLoader(p, vm, message);
        }
        /// <summary>
        /// Navigates the service directly: no access check, no history entry, no CurrentPage change
        /// and no menu-visibility update. The Navigated handler still runs.
        /// </summary>
        public static void NavigateToLocalNavigationData()
        {
            PGLocalNavigationData relnc = new PGLocalNavigationData();
            NavigationService.Navigate(relnc);
        }
        public static void NavigateToAircraftConfiguration(Aircraft aircraft)
        {
            VMAircraftMaintenance2 vm = new VMAircraftMaintenance2(aircraft.Id);
            NavigateToPageWithLoader(new PGAircraftMaintenance2(vm), vm, "Connecting to workshop...");
        }
        public static void NavigateToFleet(bool removeBackEntry = false, Guid? selectedAircraftId = null)
        {
            VMFleet vm = new VMFleet(selectedAircraftId);
            var p = new PGFleet(vm);
            // The page's map control is handed to the view model before Init, as for the flight
            // history page.
            vm.Map = p.map;
            NavigateToPageWithLoader(p, vm, "Displaying Operational Map...", removeBackEntry);
        }
        public static void NavigateToFlights(Aircraft aircraft = null, People people = null, Company company = null, Airport airport = null, AircraftType aircraftType = null, UserRank rank = null, bool showAllActiveFlights = false)
        {
            VMFlights vm = new VMFlights(aircraft, people, company, airport, aircraftType, rank, showAllActiveFlights);
            NavigateToPageWithLoader(new PGFlights(vm), vm, "Loading Flights...");
        }
        public static void NavigateToHirePeople(Guid peopleID, Guid? airportId = null)
        {
            VMHirePeople vm = new VMHirePeople(peopleID, airportId);
            NavigateToPageWithLoader(new PGHirePeople(vm), vm, "Accessing job market data ...");
        }
        /// <summary>
        /// removeBackEntryCount is forwarded, so a caller can drop several pages below the new one
        /// in a single call.
        /// </summary>
        public static void NavigateToHumanRessources(bool isJobMarket = false, bool removeBackEntry = false, int removeBackEntryCount = 1, Guid? defaultAircraftClassId = null, Guid? defaultAirportId = null, PeopleCategory? defaultCategory = null)
        {
            VMHumanResources vm = new VMHumanResources(isJobMarket, defaultAircraftClassId, defaultAirportId, defaultCategory);
            PGHumanResources pghr = new PGHumanResources(vm);
            string message;
            if (isJobMarket)
                message = "Searching Applicants in Global Job Market...";
            else
                message = "Loading Employees...";

            NavigateToPageWithLoader(pghr, vm, message, removeBackEntry, removeBackEntryCount);
        }
        /// <summary>
        /// Navigates the main window's frame directly, without touching BackStack or CurrentPage,
        /// before any company is loaded.
        /// </summary>
        public static void NavigateToCreateCompany(World world)
        {
            PGCreateCompany page = new PGCreateCompany(world);
            GlobalData.Instance.MainWindow.Frame.Navigate(page);
        }
        /// <summary>
        /// Detached windows and every non-main window are closed before the lobby opens. The lobby
        /// is in the pilot-mode list, so the access check passes in every mode, and it hides the
        /// menu.
        /// </summary>
        public static void NavigateToLobby(bool isFirstLoad = false)
        {
            CloseAllDetachedWindows();
            CloseAllModalWindows();
            NavigateToPageWithoutLoader(new PGLobby(isFirstLoad));
        }
        /// <summary>
        /// A snapshot is taken because closing windows changes Application.Windows during the loop.
        /// The main window is skipped, and each close is wrapped so one failure does not stop the
        /// rest.
        /// </summary>
        private static void CloseAllModalWindows()
        {
            // close all modal windows
            Window[] windows = Application.Current.Windows.OfType<Window>().ToArray();
            for (int i = windows.Length - 1; i >= 0; i--)
            {
                Window window = windows[i];
                if (window != Application.Current.MainWindow)
                {
                    try
                    {
                        // A RadWindow, or a window hosting one, must have CanClose set first, or
                        // closing it is refused.
                        if ((window as RadWindow ?? window.Content as RadWindow) is RadWindow w) { w.CanClose = true; w.Close(); }
                        else { window.Close(); }
                    }
                    catch (Exception) { }
                }
            }
        }
        /// <summary>
        /// The tracked windows are copied to an array so the loop is not affected if closing a
        /// window changes the list. Failures are swallowed per window.
        /// </summary>
        private static void CloseAllDetachedWindows()
        {
            // close all detached windows
            if (_detachedWindows != null)
            {
                WDetachable[] windows = _detachedWindows.ToArray();
                foreach (WDetachable window in windows)
                {
                    try
                    {
                        window.Close();
                    }
                    catch (Exception) { }
                }
            }
        }
        /// <summary>
        /// IsNewCompany is recorded even if the user then declines. A paused company in Advanced
        /// mode needs a Yes to resume, and answering No leaves the user where they are. Every other
        /// company loads straight away.
        /// </summary>
        public static void NavigateToLoadCompany(Company company, bool logAs, bool isNewCompany = false, bool switchToFreelance = false)
        {
            GlobalData.Instance.IsNewCompany = isNewCompany;

            bool logCompany = false;
            if (company.Paused && company.ManagementMode == ManagementMode.Advanced)
            {
                logCompany = MessageBox.Show(Application.Current.MainWindow, $"Your company has been paused at {company.PausedDate}, Resume now ?", "Resume company", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            }
            else { logCompany = true; }

            if (logCompany)
            {
                PGLoadCompany page = new PGLoadCompany(new VMLoadCompany(company, logAs, switchToFreelance));
                // The loading page goes straight into the main window's frame and bypasses
                // BackStack, like company creation and login.
                GlobalData.Instance.MainWindow.Frame.Navigate(page);
            }
        }
        /// <summary>
        /// Direct navigation with no access check and no history entry, like the two aircraft pages
        /// below.
        /// </summary>
        public static void NavigateToAirportWebPage(string airportID)
        {
            PGAirportSkyVector page = new PGAirportSkyVector(airportID);
            NavigationService.Navigate(page);
        }
        public static void NavigateToManageFBO(Guid? fboID, Guid? airportId = null, Guid? queryId = null)
        {
            VMManageFBO vm = new VMManageFBO(fboID, airportId, queryId);
            NavigateToPageWithLoader(new PGManageFBO(vm), vm, "Accessing FBO...");
        }
        public static void NavigateToAircraftDetails(Guid aircraftID)
        {
            PGConfirmBuyAircraft page = new PGConfirmBuyAircraft(aircraftID);
            NavigationService.Navigate(page);
        }
        public static void NavigateToConfirmBuyAircraft(Guid aircraftID, double latitude, double longitude, double heading)
        {
            PGConfirmBuyAircraft page = new PGConfirmBuyAircraft(aircraftID, latitude, longitude, heading);
            NavigationService.Navigate(page);
        }
        /// <summary>
        /// Maps a log entry's action to a destination. Missing mission or aircraft ids fall back to
        /// a list page or do nothing. RateTour needs TourId, because Value is read without a check.
        /// Actions not listed are ignored.
        /// </summary>
        public static void NavigateToNotification(Log l)
        {
            switch (l.Action)
            {
                case LogAction.Mission:
                    if (l.MissionId != null) { NavigateToMission(l.MissionId.Value); }
                    else { NavigateToMyMissions(); }
                    break;
                case LogAction.Flight:
                    // Flights are filtered by the current company only, and the trailing filter
                    // defaults to false.
                    NavigateToFlights(null, null, GlobalData.Instance.CurrentCompany, null, null, null);
                    break;
                case LogAction.Aircraft:
                    if (l.AircraftId != null) { NavigateToAircraft(l.AircraftId.Value); }
                    else { NavigateToAircrafts(); }
                    break;
                case LogAction.Airport:
                    NavigateToAirport(l.AirportId);
                    break;
                case LogAction.Mail:
                    NavigateToMails(null, l.MailId, null);
                    break;
                case LogAction.Partner:
                    NavigateToFriends();
                    break;
                case LogAction.MyAircrafts:
                    NavigateToAircrafts();
                    break;
                case LogAction.VAMembers:
                    NavigateToVAMembers();
                    break;
                case LogAction.VAInvitations:
                    NavigateToVAInvitations();
                    break;
                case LogAction.RateTour:
                    NavigateToTourRating(l.TourId.Value);
                    break;
                case LogAction.ResumeFlight:
                    if (l.AircraftId != null) { NavigateToFlightTracking(l.AircraftId.Value); }
                    break;
                case LogAction.WorkOrders:
                    if (l.AircraftId != null) { NavigateToWorkOrders(l.AircraftId.Value, null); }
                    break;
                case LogAction.AircraftPrepare:
                    if (l.AircraftId != null) { NavigateToAircraftPrepare(l.AircraftId.Value); }
                    break;
            }
        }
        /// <summary>
        /// In pilot mode the airport page is refused silently, and the airport's ICAO code opens an
        /// external weather search after the usual confirmation. An airport missing from the local
        /// cache leads to nothing at all.
        /// </summary>
        public static void NavigateToAirport(Guid? airportID, int tabIndex = 0)
        {
            VMAirport vm = new VMAirport(airportID, tabIndex);
            PGAirport p = new PGAirport(vm);
            // The page is built before the check because CanNavigateToPage needs an instance. On
            // refusal the view model is never initialised.
            if (!CanNavigateToPage(p, true))
            {
                Airport airport = LocalAirportsCache.Instance.GetAirport(airportID);
                if (airport == null)
                {
                    return;
                }
                Navigation.NavigateToExternalUrl($"https://dispatch.simbrief.com/weather/search?airports={airport.ICAO}");
                return;
            }
            NavigateToPageWithLoader(p, vm, "Loading Airport Data...");
        }
        /// <summary>
        /// Optional cargo, charter and crew lists and a destination are handed to the view model,
        /// which Init then uses under the loader.
        /// </summary>
        public static void NavigateToAircraftPrepare(Guid aircraftId, bool removeBackEntry = false, List<Cargo> cargos = null, List<Charter> charters = null, List<FlightCrew> crew = null, Guid? destinationAirportId = null, bool forceShowTourJobs = false)
        {
            VMAircraftPrepare2 vm = new VMAircraftPrepare2(aircraftId, cargos, charters, crew, destinationAirportId, forceShowTourJobs);
            NavigateToPageWithLoader(new PGAircraftPrepare2(vm), vm, "Preparing Flight Data...", removeBackEntry);
        }
        /// <summary>
        /// Tracking uses the shared view model and a single page kept for the process. Navigation
        /// happens only when StartTrackAircraft returns true. removeBackEntry defaults to true, so
        /// the page that launched tracking is dropped from the history.
        /// </summary>
        public static void NavigateToFlightTracking(Guid aircraftId, bool removeBackEntry = true)
        {
            VMFlightTracking2 vm = VMFlightTracking2.Instance;
            if (vm.StartTrackAircraft(aircraftId))
            {
                // The page and its map link are created once. Later calls reuse the same page,
                // which CleanPage never clears.
                if (_pgFlightTracking2 == null)
                {
                    _pgFlightTracking2 = new PGFlightTracking2(vm);
                    vm.Map = _pgFlightTracking2.RadMap;
                }
                NavigateToPageWithLoader(_pgFlightTracking2, vm, "Launching Aircraft Tracker...", removeBackEntry);
            }
        }
        /// <summary>
        /// The airport filter is applied first, then the optional aircraft filter. AutoQueryOnInit
        /// is set before Init runs in the loader.
        /// </summary>
        public static void NavigateToAirportMissions(Guid? airportID, bool autoQuery = true, Guid? aircraftId = null)
        {
            VMMissions2 vm = new VMMissions2();
            vm.AutoQueryOnInit = autoQuery;
            vm.InitWithAirportId(airportID);
            if (aircraftId != null)
            {
                vm.InitWithAircraftId(aircraftId.Value);
            }
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Connecting to Global Freight and Passengers Logistic Center.\nPlease wait...");
        }
        public static void NavigateToAircraftMissions(Guid aircraftId)
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitWithAircraftId(aircraftId);
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Connecting to Global Freight and Passengers Logistic Center.\nPlease wait...");
        }
        public static void NavigateToSimilarMissions(Guid departureAirportId, Guid destinationAirportId)
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitWithDepartureAndDestinationAirports(departureAirportId, destinationAirportId);
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Connecting to Global Freight and Passengers Logistic Center.\nPlease wait...");
        }
        public static void NavigateToFBOMissions(Guid fboId)
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitWithFBO(fboId);
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Loading FBO Jobs.\nPlease wait...");
        }
        public static void NavigateToMyMissions(Guid? selectedMissionId = null)
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitForPendingJobs(selectedMissionId);
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Loading charter Jobs.\nPlease wait...");
        }
        public static void NavigateToMyFavoritedMissions()
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitForMyFavorites();
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Loading favorited Jobs.\nPlease wait...");
        }
        public static void NavigateToOutsourcedMissions()
        {
            VMMissions2 vm = new VMMissions2();
            vm.InitForOutsourcing();
            NavigateToPageWithLoader(new PGMissions2(vm), vm, $"Loading outsourced Jobs.\nPlease wait...");
        }
        public static void NavigateToMyCompletedMissions()
        {
            VMCompletedMissions vm = new VMCompletedMissions();
            NavigateToPageWithLoader(new PGCompletedMissions(vm), vm, $"Loading completed Jobs.\nPlease wait...");
        }
        /// <summary>
        /// No view model is passed, so Init is skipped and the page is logged with a zero init
        /// time.
        /// </summary>
        public static void NavigateToCredits()
        {
            PGCredits page = new PGCredits();
            NavigateToPageWithLoader(page, null, "Loading cash flow history...");
        }
        public static void NavigateToTourRating(Guid tourId)
        {
            WTourRating w = new WTourRating(tourId);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        public static void NavigateToOreDeposit()
        {
            WOreDeposits w = new WOreDeposits();
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }

        public static void NavigateToTourComments(Guid tourId)
        {
            WTourComments w = new WTourComments(tourId);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
        }
        /// <summary>
        /// The selected airport is returned only when the dialog result is true, otherwise null.
        /// </summary>
        public static Airport NavigateToFindRefuelStopWindow(Airport departureAirport, Airport destinationAirport, double rangeInNM, AircraftType aircraftType)
        {
            WFindRefuelStop w = new WFindRefuelStop(departureAirport, destinationAirport, rangeInNM, aircraftType);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();

            if (w.DialogResult != null && w.DialogResult.Value)
            {
                return w.SelectedAirport;
            }
            return null;
        }
        public static void LaunchLogsWindow(string title, List<Log> logs)
        {
            WLogs window = new WLogs(title, logs);
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Title = title;
            window.ShowDialog();
        }
        /// <summary>
        /// Fixed 670 by 440 dialog. Returns the chosen airport id only on a true result.
        /// </summary>
        public static Guid? LaunchSearchAirportDialog()
        {
            WSearchAirport w = new WSearchAirport();
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.Width = 670;
            w.Height = 440;
            w.ShowDialog();

            if (w.DialogResult != null && w.DialogResult.Value)
            {
                return w.AirportID;
            }
            return null;
        }
        public static void LaunchSendCreditsDialog(Company toCompany)
        {
            Window window = new WSendCredits(toCompany);
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Width = 410;
            window.Height = 210;
            window.ShowDialog();
        }
        /// <summary>
        /// Shown without blocking, unlike the dialogs above, so this method returns while the
        /// window stays open. CanClose is set to false before it appears.
        /// </summary>
        public static void LaunchFlightWindow(Flight flight)
        {
            WFlightWindow w = new WFlightWindow(flight);
            w.Owner = Application.Current.MainWindow;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.Width = 670;
            w.Height = 440;
            w.CanClose = false;
            w.Show();
        }
        /// <summary>
        /// Makes the login page current and hides the menu, since PGAuthentication is in
        /// NO_NAV_MENU_PAGES. It does not add the page to BackStack, so IndexOf(CurrentPage) is -1
        /// afterwards.
        /// </summary>
        public static void NavigateToLogin()
        {
            PGAuthentication page = new PGAuthentication();
            SetCurrentPage(page);
            GlobalData.Instance.MainWindow.Frame.Navigate(page);
            ComputeShowNavigationMenu(page);
        }
        public static void NavigateToRegister()
        {
            // No owner is set, unlike most dialogs here, so the window is not tied to the main
            // window.
            WRegister w = new WRegister();
            w.ShowDialog();
        }
        public static void NavigateToEditAccount()
        {
            WEditAccount legt = new WEditAccount();
            legt.ShowDialog();
        }
        public static void NavigateToFreelanceMissions()
        {
            VMFreelanceCharterMissions vm = new VMFreelanceCharterMissions();
            NavigateToPageWithLoader(new PGFreelanceCharterMissions(vm), vm, "Loading...");
        }
        public static void NavigateToXmas(bool removeBackEntry = false)
        {
            VMWorldEventXmas vm = new VMWorldEventXmas();
            NavigateToPageWithLoader(new PGWorldEventXmas(vm), vm, "Loading...", removeBackEntry);
        }
        /// <summary>
        /// DialogResult is read after ShowDialog returns, so the caller gets the value the window
        /// closed with.
        /// </summary>
        public static bool? NavigateToXmasValidationWindow(AircraftType aircraftType, string message)
        {
            VMXmasValidation vm = new VMXmasValidation(aircraftType, message);
            WXmasValidation w = new WXmasValidation(vm);
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();
            return w.DialogResult;
        }
        #endregion Navigation
        /// <summary>
        /// Created lazily by NavigateToFlightTracking and kept for the process. CleanPage compares
        /// against it by reference to skip disposal.
        /// </summary>
        private static PGFlightTracking2 _pgFlightTracking2 = null;
    }
}
