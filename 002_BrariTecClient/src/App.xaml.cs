/*
 * Sets up the WPF application process and its shared look and error handling. The constructor
 * fixes the rendering mode, TLS 1.2, a US-English culture with custom date patterns and three
 * global exception hooks, then initializes the file, tips and grid helpers. OnStartup applies the
 * light or dark Telerik palette and reads the "va" launch flag. Every exception hook ends in
 * LogException, which writes a debug file and stamps _lastErrorFileCreated. The dispatcher hook
 * and the non-terminating background case also reach HandleException, which uses that stamp to
 * rate-limit a report dialog on the UI thread. Static helpers build pack-URI images, read brush
 * resources, set the main window title and describe the current screen for error reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrariTec.Api;
using System.Windows.Threading;
using BrariTec.SharedBusiness;
using System.Windows.Media;
using Microsoft.FlightSimulator.SimConnect;
using BrariTec.Client.Views;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Globalization;
using Telerik.Windows.Controls;
using Telerik.Windows;

namespace BrariTec.Client
{
    public partial class App : Application
    {
        /// <summary>
        /// Time of the last LogException call, in UTC. It starts at MinValue, so the first error
        /// after launch is always outside HandleException's 30-second quiet window.
        /// </summary>
        private static DateTime _lastErrorFileCreated = DateTime.MinValue;
        /// <summary>
        /// Set to true only in OnStartup when the single launch argument is "va". UpdateTitle reads
        /// it to choose between the two title constants.
        /// </summary>
        public static bool VA_EXE = false;

        /// <summary>
        /// Base window title when VA_EXE is true. UpdateTitle may append the airline code, world
        /// and mode to it.
        /// </summary>
        public const string VA_EXE_TITLE = "BrariTec VA Management Console";
        public const string STANDARD_EXE_TITLE = "BrariTec Airline Manager";

        public App()
        {
            // The rendering mode is chosen here, before any window exists. Default lets WPF use
            // hardware acceleration when it is available; SoftwareOnly forces software rendering
            // for the whole process.
            if (LocalConf.Current.UseHardwareRendering)
            {
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.Default;
            }
            else
            {
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }

            // Assigning the property replaces the whole protocol set, so outgoing web and service
            // calls from this process negotiate TLS 1.2 only.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // ATTENTION, attrape toutes les erreurs de l'UI thread. S'il y a une exception dans un thread ou une tache async, elle n'est pas attrapée
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            // verue contextuel, se déclenche en dernier recours
            AppDomain.CurrentDomain.UnhandledException += App_UnhandledException;
            // task signals non observees
            TaskScheduler.UnobservedTaskException += App_UnobservedTaskException;

            // english date style
            CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
            // This fresh DateTimeFormatInfo replaces the en-US formats with 24-hour times and
            // month-first dates. With ShortTimePattern, for example, 3:05 pm prints as "15:05"
            // instead of "3:05 PM".
            DateTimeFormatInfo di = new DateTimeFormatInfo();
            di.FullDateTimePattern = "dddd, MMMM dd, yyyy HH:mm";
            di.LongDatePattern = "dddd, MMMM dd, yyyy";
            di.LongTimePattern = "HH:mm:ss";
            di.MonthDayPattern = "MMMM dd";
            di.ShortDatePattern = "MM/dd/yyyy";
            di.ShortTimePattern = "HH:mm";
            di.YearMonthPattern = "MMMM, yyyy";
            ci.DateTimeFormat = di;
            // The first two assignments affect only the current UI thread. The Default* properties
            // cover threads created later, so background work formats dates the same way.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = ci;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = ci;
            // WPF bindings convert values using each element's Language property, not the thread
            // culture. Overriding the default metadata makes bound dates and numbers follow the
            // culture set above.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            // LogException gets its file path from FilesBusiness.NewDebugFile, so file handling is
            // initialized here in the constructor.
            FilesBusiness.Init();
            TipsBusiness.InitTips();
            RadGridViewBusiness.Init();
        }

        /// <summary>
        /// Writes one colour set into Telerik's Office2019Palette and into application resources,
        /// then copies it to ConstPalette. A null argument falls back to the saved
        /// LocalConf.Current.IsDarkMode setting, so OnStartup can call it with no arguments.
        /// </summary>
        private void SetPalette(bool? darkmode = null)
        {
            if (darkmode == null)
            {
                darkmode = LocalConf.Current.IsDarkMode;
            }
            // Only true selects the dark branch. The null case has already been replaced by the
            // saved setting, so false takes the light branch.
            if (darkmode == true)
            {
                Office2019Palette.Palette.AccentBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
                Office2019Palette.Palette.AccentBorderColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
                Office2019Palette.Palette.AccentMouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF161C24");
                Office2019Palette.Palette.AccentMouseOverBorderColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
                Office2019Palette.Palette.AccentPressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");

                Office2019Palette.Palette.MainBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");
                Office2019Palette.Palette.MainBorderColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
                Office2019Palette.Palette.SecondaryBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF52606D");
                Office2019Palette.Palette.ButtonBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
                Office2019Palette.Palette.HeaderBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");
                Office2019Palette.Palette.AlternativeBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
                Office2019Palette.Palette.BaseBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");
                Office2019Palette.Palette.MouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
                Office2019Palette.Palette.PressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF161C24");

                Office2019Palette.Palette.MainForegroundColor = (Color)ColorConverter.ConvertFromString("#FFC7C7C7");
                Office2019Palette.Palette.SecondaryForegroundColor = (Color)ColorConverter.ConvertFromString("#FFF5F7FA");
                Office2019Palette.Palette.HeaderForegroundColor = (Color)ColorConverter.ConvertFromString("#FFDADADA");

                Office2019Palette.Palette.HighlightedForegroundColor = (Color)ColorConverter.ConvertFromString("#FFEE8700");
                Office2019Palette.Palette.CheckedForegroundColor = (Color)ColorConverter.ConvertFromString("#FFCECECE");
                Office2019Palette.Palette.IconColor = (Color)ColorConverter.ConvertFromString("#FF9AA4B0");

                Office2019Palette.Palette.DisabledBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF3E4C59");
                Office2019Palette.Palette.DisabledBorderColor = (Color)ColorConverter.ConvertFromString("#FF3E4C59");

                Office2019Palette.Palette.ReadOnlyBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
                Office2019Palette.Palette.ReadOnlyBorderColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");

                Office2019Palette.Palette.ValidationColor = (Color)ColorConverter.ConvertFromString("#FFEE8700");

                Office2019Palette.Palette.DisabledOpacity = 0.3;
                Office2019Palette.Palette.ReadOnlyOpacity = 0.6;

                // In dark mode this brush follows the main foreground colour; the light branch
                // uses the accent background instead.
                this.Resources["DefaultForeground2Brush"] = new SolidColorBrush(Office2019Palette.Palette.MainForegroundColor);
                this.Resources["VABackgroundBrush"] = new SolidColorBrush(Colors.Green);
                this.Resources["OA_VertClair"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#704FCC96"));
                // ThemeOpacity and ControlOpacity are stored as doubles, not brushes, so XAML
                // using them must bind to a double-typed property.
                this.Resources["ThemeOpacity"] = 0.13;
                this.Resources["ControlOpacity"] = 0.8;

                // The home play button and background images come in "-dark" variants here. The
                // light branch loads the same keys without the suffix, so XAML binds to one key in
                // both modes.
                this.Resources["HomePlayButtonNormal"] = ImageSourceFromPath("/Views/Images/play-button-dark.png");
                this.Resources["HomePlayButtonPressed"] = ImageSourceFromPath("/Views/Images/play-button-pressed-dark.png");
                this.Resources["HomePlayButtonHover"] = ImageSourceFromPath("/Views/Images/play-button-hover-dark.png");
                this.Resources["HomePlayCompanyBackground"] = ImageSourceFromPath("/Views/Images/home/Play-company-dark.png");

                this.Resources["LoadCompanyGifUri"] = new Uri("/Views/Images/braritec.gif", UriKind.RelativeOrAbsolute);
            }
            else
            {
                Office2019Palette.Palette.AccentBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");
                Office2019Palette.Palette.AccentBorderColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");
                Office2019Palette.Palette.AccentMouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");
                Office2019Palette.Palette.AccentMouseOverBorderColor = (Color)ColorConverter.ConvertFromString("#FF161C24");
                Office2019Palette.Palette.AccentPressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");

                Office2019Palette.Palette.MainBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");

                Office2019Palette.Palette.MainBorderColor = (Color)ColorConverter.ConvertFromString("#FFACACAC");
                Office2019Palette.Palette.SecondaryBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF52606D");
                Office2019Palette.Palette.ButtonBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");
                Office2019Palette.Palette.HeaderBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF5FB3FF");
                Office2019Palette.Palette.AlternativeBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFF1F1F1");
                Office2019Palette.Palette.BaseBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFDFDFDF");
                Office2019Palette.Palette.MouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFC8C7C4");
                Office2019Palette.Palette.PressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFB3AFAD");

                Office2019Palette.Palette.MainForegroundColor = (Color)ColorConverter.ConvertFromString("#FF000000");
                Office2019Palette.Palette.SecondaryForegroundColor = (Color)ColorConverter.ConvertFromString("#FFF5F7FA");
                Office2019Palette.Palette.HeaderForegroundColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");

                Office2019Palette.Palette.HighlightedForegroundColor = (Color)ColorConverter.ConvertFromString("#FF2F2F2F");
                Office2019Palette.Palette.CheckedForegroundColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
                Office2019Palette.Palette.IconColor = (Color)ColorConverter.ConvertFromString("#FF606060");

                Office2019Palette.Palette.DisabledBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFACACAC");
                Office2019Palette.Palette.DisabledBorderColor = (Color)ColorConverter.ConvertFromString("#FFD6D6D6");

                Office2019Palette.Palette.ReadOnlyBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
                Office2019Palette.Palette.ReadOnlyBorderColor = (Color)ColorConverter.ConvertFromString("#FFACACAC");

                Office2019Palette.Palette.ValidationColor = (Color)ColorConverter.ConvertFromString("#FFE43E00");

                Office2019Palette.Palette.DisabledOpacity = 0.3;
                Office2019Palette.Palette.ReadOnlyOpacity = 0.6;

                // In light mode this brush follows the accent background colour; the dark branch
                // uses the main foreground colour instead.
                this.Resources["DefaultForeground2Brush"] = new SolidColorBrush(Office2019Palette.Palette.AccentBackgroundColor);
                this.Resources["VABackgroundBrush"] = new SolidColorBrush(Colors.LightGreen);
                this.Resources["OA_VertClair"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#D04FCC96"));
                this.Resources["ThemeOpacity"] = 0.5;
                this.Resources["ControlOpacity"] = 1.0;

                this.Resources["HomePlayButtonNormal"] = ImageSourceFromPath("/Views/Images/play-button.png");
                this.Resources["HomePlayButtonPressed"] = ImageSourceFromPath("/Views/Images/play-button-pressed.png");
                this.Resources["HomePlayButtonHover"] = ImageSourceFromPath("/Views/Images/play-button-hover.png");
                this.Resources["HomePlayCompanyBackground"] = ImageSourceFromPath("/Views/Images/home/Play-company.png");

                this.Resources["LoadCompanyGifUri"] = new Uri("/Views/Images/braritec.gif", UriKind.RelativeOrAbsolute);
            }

            // Only the end constant is checked, so every moment before it takes this branch. It
            // sets the seasonal logos and dark lobby loading colours whatever darkmode is.
            if (DateTime.UtcNow < Constants.HALLOWEEN_STAGE2_END_DATE)
            {
                Resources["Logo500"] = ImageSourceFromPath("/Views/Images/Halloween/logo500_halloween.png");
                Resources["DashboardLogo"] = ImageSourceFromPath("/Views/Images/Halloween/logo_dashboard_halloween.png");
                Resources["DashboardBackground"] = ImageSourceFromPath("/Views/Images/Halloween/halloween_background.png");
                Resources["LogoPGAuthentication"] = ImageSourceFromPath("/Views/Images/Halloween/logo_dashboard_halloween.png");
                this.Resources["LobbyLoadingBackgroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF1F2833"));
                this.Resources["LobbyLoadingForegroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFC7C7C7"));
            }
            else
            {

                // Outside the first seasonal window, the dashboard logo and background are the
                // same in both modes. Only Logo500, LogoPGAuthentication and the lobby loading
                // colours depend on darkmode.
                Resources["DashboardLogo"] = ImageSourceFromPath("/Views/Images/lobby/logo.png");
                Resources["DashboardBackground"] = ImageSourceFromPath("/Views/Images/lobby/blue_background.png");
                if (darkmode == true)
                {
                    // christmas
                    if (Constants.XMAS_START_DATE <= DateTime.UtcNow &&  DateTime.UtcNow <= Constants.XMAS_END_DATE)
                    {

                        Resources["Logo500"] = ImageSourceFromPath("/Views/Images/logo500_dark_xmas.png");
                        Resources["LogoPGAuthentication"] = ImageSourceFromPath("/Views/Images/logo500_dark_xmas.png");
                    }
                    else
                    {
                        Resources["Logo500"] = ImageSourceFromPath("/Views/Images/logo500_dark.png");
                        Resources["LogoPGAuthentication"] = ImageSourceFromPath("/Views/Images/logo500_dark.png");
                    }

                    this.Resources["LobbyLoadingBackgroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF1F2833"));
                    this.Resources["LobbyLoadingForegroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFC7C7C7"));
                }
                else
                {
                    // christmas
                    if (Constants.XMAS_START_DATE <= DateTime.UtcNow && DateTime.UtcNow <= Constants.XMAS_END_DATE)
                    {

                        Resources["Logo500"] = ImageSourceFromPath("/Views/Images/logo500_light_xmas.png");
                        Resources["LogoPGAuthentication"] = ImageSourceFromPath("/Views/Images/logo500_light_xmas.png");
                    }
                    else
                    {
                        Resources["Logo500"] = ImageSourceFromPath("/Views/Images/logo500_light.png");
                        Resources["LogoPGAuthentication"] = ImageSourceFromPath("/Views/Images/logo500_light.png");
                    }
                    this.Resources["LobbyLoadingBackgroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFFF"));
                    this.Resources["LobbyLoadingForegroundColor"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF000000"));
                }
            }

            // These brushes are built after the mode branch, so they derive from whichever
            // MainBackgroundColor was just set. Alpha 127 is about half opacity; the dark main
            // colour #FF1F2833, for example, becomes ARGB(127, 0x1F, 0x28, 0x33).
            this.Resources["MainBackgroundSemiTransparentBrush"] = new SolidColorBrush(System.Windows.Media.Color.FromArgb(127,
              Office2019Palette.Palette.MainBackgroundColor.R,
              Office2019Palette.Palette.MainBackgroundColor.G,
              Office2019Palette.Palette.MainBackgroundColor.B));
            this.Resources["MainBackgroundSemiTransparentBrush"] = new SolidColorBrush(System.Windows.Media.Color.FromArgb(127,
              Office2019Palette.Palette.MainBackgroundColor.R,
              Office2019Palette.Palette.MainBackgroundColor.G,
              Office2019Palette.Palette.MainBackgroundColor.B));
            // Same half-opacity derivation, applied to the secondary background colour.
            this.Resources["SecondaryBackgroundSemiTransparentBrush"] = new SolidColorBrush(System.Windows.Media.Color.FromArgb(127,
              Office2019Palette.Palette.SecondaryBackgroundColor.R,
              Office2019Palette.Palette.SecondaryBackgroundColor.G,
              Office2019Palette.Palette.SecondaryBackgroundColor.B));
            // The track and error brushes are set after the branch, so they are the same in both
            // modes.
            this.Resources["TrackBackgroundBrush"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF475366"));

            this.Resources["ErrorForegroundBrush"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#cf1211"));

            // ConstPalette receives a copy of each palette colour. This block must run after the
            // palette is filled, or code reading ConstPalette would see the previous mode's
            // colours.
            ConstPalette.AccentBackgroundColor = Office2019Palette.Palette.AccentBackgroundColor;
            ConstPalette.AccentBorderColor = Office2019Palette.Palette.AccentBorderColor;
            ConstPalette.AccentMouseOverBackgroundColor = Office2019Palette.Palette.AccentMouseOverBackgroundColor;
            ConstPalette.AccentMouseOverBorderColor = Office2019Palette.Palette.AccentMouseOverBorderColor;
            ConstPalette.AccentPressedBackgroundColor = Office2019Palette.Palette.AccentPressedBackgroundColor;

            ConstPalette.MainBackgroundColor = Office2019Palette.Palette.MainBackgroundColor;

            ConstPalette.MainBorderColor = Office2019Palette.Palette.MainBorderColor;
            ConstPalette.SecondaryBackgroundColor = Office2019Palette.Palette.SecondaryBackgroundColor;
            ConstPalette.ButtonBackgroundColor = Office2019Palette.Palette.ButtonBackgroundColor;
            ConstPalette.HeaderBackgroundColor = Office2019Palette.Palette.HeaderBackgroundColor;
            ConstPalette.AlternativeBackgroundColor = Office2019Palette.Palette.AlternativeBackgroundColor;
            ConstPalette.BaseBackgroundColor = Office2019Palette.Palette.BaseBackgroundColor;
            ConstPalette.MouseOverBackgroundColor = Office2019Palette.Palette.MouseOverBackgroundColor;
            ConstPalette.PressedBackgroundColor = Office2019Palette.Palette.PressedBackgroundColor;

            ConstPalette.MainForegroundColor = Office2019Palette.Palette.MainForegroundColor;
            ConstPalette.SecondaryForegroundColor = Office2019Palette.Palette.SecondaryForegroundColor;
            ConstPalette.HeaderForegroundColor = Office2019Palette.Palette.HeaderForegroundColor;
            ConstPalette.HighlightedForegroundColor = Office2019Palette.Palette.HighlightedForegroundColor;
            ConstPalette.CheckedForegroundColor = Office2019Palette.Palette.CheckedForegroundColor;
            ConstPalette.IconColor = Office2019Palette.Palette.IconColor;

            ConstPalette.DisabledBackgroundColor = Office2019Palette.Palette.DisabledBackgroundColor;
            ConstPalette.DisabledBorderColor = Office2019Palette.Palette.DisabledBorderColor;

            ConstPalette.ReadOnlyBackgroundColor = Office2019Palette.Palette.ReadOnlyBackgroundColor;
            ConstPalette.ReadOnlyBorderColor = Office2019Palette.Palette.ReadOnlyBorderColor;

            ConstPalette.ValidationColor = Office2019Palette.Palette.ValidationColor;
        }

        /// <summary>
        /// Catches exceptions raised on the UI dispatcher only. Setting Handled to true keeps the
        /// application running after HandleException has logged the error and possibly asked for a
        /// report.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// Last-chance hook for exceptions on any thread. It only logs when the process is
        /// terminating or the dispatcher is unavailable, and otherwise forwards to HandleException
        /// on the UI thread.
        /// </summary>
        private void App_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and may not be an Exception. That case is wrapped
            // in a new Exception so LogException can still write it.
            var ex = e.ExceptionObject as Exception;
            if (ex == null)
            {
                LogException(new Exception($"Non-CLS unhandled: {e.ExceptionObject}"), "FATAL-UNHANDLED-NONCLS");
                return;
            }

            if (ex is ThreadAbortException)
            {
                // ignorer: shutdown normal
                return;
            }

            // ✅ Fatal: app sera probablement kill après cet event
            if (e.IsTerminating)
            {
                // When IsTerminating is true the process is ending, so no dialog is attempted and
                // only the log file is written.
                LogException(ex, "FATAL-UNHANDLED-TERMINATING");
                // Ici, pas le show: on log.
                return;
            }

            // A null or shutting-down dispatcher cannot run the dialog, so the error is only
            // logged.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.HasShutdownStarted)
            {
                LogException(ex, "UNHANDLED-BACKGROUND");
                return;
            }

            // ✅ marshalle en UI thread (non bloquant)
            dispatcher.BeginInvoke(new Action(() =>
            {
                // BeginInvoke queues the call without blocking the thread that failed.
                // HandleException then uses Dispatcher.Invoke, which on the UI thread runs at
                // once.
                HandleException(ex, "UNHANDLED-BACKGROUND");
            }));
        }

        private void App_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // These exceptions are only logged and never shown. SetObserved marks them as handled,
            // so the runtime's unobserved-task policy does not escalate them.
            LogException(e.Exception, "UNOBSERVED-TASK");
            e.SetObserved();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // The palette is applied before base.OnStartup, so the resources exist before the
            // startup window is created and loads its XAML.
            this.SetPalette();
            // va.exe execute l'appli principal (MainWindow) avec le flag VA comme argument en ligne de commande.
            // la difference est ALORS principale avec standard est l'exe de lancement (VA Management Console au lieu de BrariTec Airline Manager)
            if (e.Args != null && e.Args.Length == 1 && e.Args[0] == "va")
            {
                App.VA_EXE = true;
            }

            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }

        protected override void OnLoadCompleted(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnLoadCompleted(e);
        }

        /// <summary>
        /// Builds the window title from the executable constant and, when both company and world
        /// are given, the airline code, world name and management-mode label. The Advanced mode
        /// wins; otherwise the label depends on IsAdvancedManagementModeUnlocked.
        /// </summary>
        public static void UpdateTitle(Company company = null, World world = null)
        {
            string exeTitle = null;
            if (App.VA_EXE)
            {
                exeTitle = VA_EXE_TITLE;
            }
            else
            {
                exeTitle = STANDARD_EXE_TITLE;
            }
            if (company != null && world != null)
            {
                string InfoMgt = null;
                if (company.ManagementMode == ManagementMode.Advanced)
                { 
                    InfoMgt = "Advanced Career mode";
                }
                else
                {
                    if (company.IsAdvancedManagementModeUnlocked)
                    {
                         InfoMgt = "Freelance Career mode";
                    }
                    else
                    {
                        InfoMgt = "Onboarding mode";
                    }
                }

                // Example title: "BrariTec Airline Manager - ABC - Alpha world - Onboarding mode".
                // Without both a company and a world, only the executable title is shown.
                exeTitle = exeTitle + " - " + company.AirlineCode + " - " + world.Name + " world" + " - " + InfoMgt ;
            }
            // Dispatcher.Invoke runs synchronously on the UI thread, so this can be called from
            // background threads. It assumes MainWindow is already set.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Application.Current.MainWindow.Title = exeTitle;
            });
        }

        /// <summary>
        /// Loads the image through ImageSourceFromPath, which returns a BitmapImage, so the cast
        /// succeeds. It then wraps the image in a FormatConvertedBitmap that converts the pixels to
        /// Gray32Float grey.
        /// </summary>
        public static ImageSource ImageGrayScaleFromPath(string path)
        {
            BitmapImage src = ImageSourceFromPath(path) as BitmapImage;
            FormatConvertedBitmap ret = new FormatConvertedBitmap();
            ret.BeginInit();
            ret.Source = src;
            ret.DestinationFormat = PixelFormats.Gray32Float;
            ret.EndInit();
            return ret;
        }

        public static ImageSource ImageSourceFromPath(string path)
        {
            var Image = new BitmapImage();
            Image.BeginInit();
            Image.UriSource = new Uri("pack://application:,,," + path);
            Image.EndInit();

            return Image;
        }

        /// <summary>
        /// Check if <paramref name="path"/> is a resource located within the assembly.
        /// </summary>
        /// <param name="path">Relative path to the image as a WPF Pack URI.</param>
        /// <returns>True if <paramref name="path"/> represents a resource in the assembly; false otherwise.</returns>
        public static Boolean CheckResourceExists(String path)
        {
            // Builds the pack URI the same way as ImageSourceFromPath, so the same leading-"/"
            // rule applies.
            var uri = new Uri("pack://application:,,," + path);
            try
            {
                // attempt to open the resource stream; if this fails,
                // the resource does not exist...
                Application.GetResourceStream(uri);

                // ...otherwise, it does exist
                return true;
            }
            catch (System.IO.IOException)
            {
                // in the case of an i/o exception for whatever reason,
                // consider the file to not exist
                return false;
            }
        }

        /// <summary>
        /// new Uri(url) requires an absolute URL. A relative string throws UriFormatException
        /// before any image is created.
        /// </summary>
        public static ImageSource ImageSourceFromUrl(string url)
        {
            var Image = new BitmapImage();
            Image.BeginInit();
            Image.UriSource = new Uri(url);
            Image.EndInit();

            return Image;
        }

        /// <summary>
        /// Writes one debug file per call. The file holds the message and stack trace, the inner
        /// exception if present, the tag as a prefix and the extra text after a "****EXTRA****"
        /// marker with no separator. A tag of "UNOBSERVED-TASK", for example, gives
        /// "UNOBSERVED-TASK &lt;message&gt;\n&lt;stack&gt;".
        /// </summary>
        public static void LogException(Exception ex, string tag = null, string extra = null)
        {
            try
            {
                string logfile = FilesBusiness.NewDebugFile();
                string content = ex.Message + "\n" + ex.StackTrace;
                if (ex.InnerException != null)
                {
                    content += "\nINNER: " + ex.InnerException.Message + "\n" + ex.InnerException.StackTrace;
                }
                if (tag != null)
                {
                    content = tag + " " + content;
                }
                if (extra != null)
                {
                    content += "****EXTRA****" + extra;
                }
                System.IO.File.WriteAllText(logfile, content);
            }
            catch (Exception ex2)
            {

            }
            // The timestamp is updated after the write attempt, including when it throws.
            // HandleException's rate limit counts every logging call, not only successful writes.
            _lastErrorFileCreated = DateTime.UtcNow;
        }

        /// <summary>
        /// Logs every exception. It then decides whether to ask the user to send a report:
        /// connection failures, errors within 30 seconds of the previous log, and known Telerik map
        /// or alert failures return without a dialog.
        /// </summary>
        public static void HandleException(Exception ex, string tag = null)
        {
            // last made error file
            var lastFileCreated = _lastErrorFileCreated;

            LogException(ex, tag);

            // si on connait la raison on ne demande pas de rapport et on suppose qu'il a été ecrit tout seul a d'autres endroits (dashboard etc)
            // crash inutiles remontées
            if (ex is CommunicationException && !(ex is FaultException)) // Faultexception hérite communication
            {
                InternetConnection.Losted("Cannot reach BrariTec Server.", "origin: 257");
                return;
            }

            // les erreurs sont souvent succesives. on laisse 30 sec tranquille avant de demander a nouveau
            if ((DateTime.UtcNow - lastFileCreated).TotalSeconds < 30)
            {
                return;
            }
            else
            {
                // These substrings identify Telerik map-shape and desktop-alert failures by their
                // stack frames. Matching exceptions are logged but neither shown nor reported.
                if (ex.StackTrace.Contains("at Telerik.Windows.Controls.Map.MapShapeData.RaiseGeometryChanged()")
                    || ex.StackTrace.Contains("at Telerik.Windows.Controls.Map.MapCanvasItem.GetShapeCanvas()")
                    || ex.StackTrace.Contains("Telerik.Windows.Controls.Map.MapShapeData.SetLogicalWidth(")
                    || ex.StackTrace.Contains("RadDesktopAlertManager"))
                {
                    // bad luck... telerik. do not report on the server, do not annoy the Pilot.
                    return;
                }
                // The dialog and navigation must run on the UI thread. Invoke blocks the caller
                // until the user answers the message box.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxResult messageBoxResult = MessageBoxResult.No;
                    // The report id is the first five characters of a new GUID in upper case. A
                    // GUID beginning "3f2a9c1e", for example, gives "3F2A9". The same id appears
                    // in the caption and in the reported message, so the two can be matched.
                    string reportId = Guid.NewGuid().ToString().Substring(0, 5).ToUpper();

                    // screen info: which page/window was open when the error happened
                    string context = ReportContext();

                    string captionText = string.Format("BrariTec Company - Report id {0}", reportId);
                    string messageBoxText = "An error occured, send report ?";
                    // The message text is picked by substring matching on the exception message.
                    // The first match wins, and any other message keeps the generic question.
                    if (ex.Message.Contains("TCP"))
                    {
                        messageBoxText = "Cannot connect to BrariTec server. Please check your internet connection. Send Report ?";
                    }
                    else if (ex.Message.Contains("Could not load file or assembly 'Microsoft.FlightSimulator.SimConnect.dll'"))
                    {
                        messageBoxText = "Could not load file or assembly 'Microsoft.FlightSimulator.SimConnect.dll'";
                    }

                    messageBoxResult = MessageBox.Show(Application.Current.MainWindow, messageBoxText, captionText, MessageBoxButton.YesNo);
                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        // The report is sent through Async.Run, so the UI thread is not held up by
                        // the service call. CompanyId uses null-conditional access and stays null
                        // when no company is loaded.
                        Async.Run(() =>
                        {
                            GlobalData.Instance.SoapClient.ReportError(new BrariTec.Api.ReportedClientError()
                            {
                                CompanyId = GlobalData.Instance?.CurrentCompany?.Id,
                                Message = reportId + " " + ex.Message,
                                Stacktrace = ex.StackTrace,
                                Application = "oldclient",
                                Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                                Context = context
                            });
                        }, "Sending report...");
                    }
                    // This navigation to the login page happens whether or not the user chose to
                    // send a report.
                    if (ex is AccessDeniedException)
                    {
                        Navigation.NavigateToLogin();
                    }
                });
            }
        }

        /// <summary>
        /// Décrit où se trouve le pilote au moment de l'erreur: page courante, pile de navigation (fil d'Ariane),
        /// fenêtres ouvertes. Purement diagnostic, jamais bloquant: exceptionnellement, tout l'éventuel est avalé.
        /// </summary>
        private static string ReportContext()
        {
            // Example result: "page=Dashboard | pile=Home > [Dashboard] | fenetres=MainWindow,
            // WDetachable(Fleet)". The current page is bracketed inside the back stack, and
            // detachable windows show the page hosted in their frame. Any exception yields null,
            // which is then sent as the report's Context.
            try
            {
                var sb = new StringBuilder();

                var current = Navigation.CurrentPage;
                sb.Append("page=").Append(current != null ? current.GetType().Name : "-");

                if (Navigation.BackStack != null)
                {
                    sb.Append(" | pile=").Append(string.Join(" > ",
                        Navigation.BackStack.Where(p => p != null)
                            .Select(p => p == current ? "[" + p.GetType().Name + "]" : p.GetType().Name)));
                }

                var windowsDesc = new List<string>();
                // Application.Current.Windows lists every open window of this application,
                // including detached ones.
                foreach (Window w in Application.Current.Windows)
                {
                    if (w is WDetachable det && det.Frame.Content != null)
                    {
                        windowsDesc.Add(w.GetType().Name + "(" + det.Frame.Content.GetType().Name + ")");
                    }
                    else
                    {
                        windowsDesc.Add(w.GetType().Name);
                    }
                }
                sb.Append(" | fenetres=").Append(string.Join(", ", windowsDesc));

                return sb.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns black when the key is missing or holds anything other than a SolidColorBrush, so
        /// callers never get null.
        /// </summary>
        public static Brush GetBrushResourceColor(string key)
        {
            SolidColorBrush brush = Application.Current.Resources[key] as SolidColorBrush;
            if (brush == null) return Brushes.Black;
            return brush;
        }
        /// <summary>
        /// Color.ToString gives "#AARRGGBB": the "#cf1211" error brush, for example, returns
        /// "#FFCF1211". The fallback for a missing key is the six-digit "#000000".
        /// </summary>
        public static string GetStringResourceColor(string key)
        {
            SolidColorBrush brush = Application.Current.Resources[key] as SolidColorBrush;
            if (brush == null) return "#000000";
            return brush.Color.ToString();
        }

        /// <summary>
        /// Navigates to the airport only on a double click (ClickCount 2). The sender is cast
        /// directly to Grid, and the navigation is skipped when its DataContext is not an
        /// AirportMapVM.
        /// </summary>
        private void AirportPushPinDataTemplate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                AirportMapVM airportMapVM = ((Grid)sender).DataContext as AirportMapVM;
                if (airportMapVM != null)
                {
                    Navigation.NavigateToAirport(airportMapVM.Airport.Id);
                }
            }
        }
    }
}
