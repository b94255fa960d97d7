/*
 * View model for the company management-mode tab. Load derives from CurrentCompany which of
 * onboarding, freelance or advanced mode is active, then colors the two mode panels with an active
 * and an inactive color and sets the next-switch text. Any set of InverseColors reruns Load
 * through the OnPropertyChanged override, so the hover handlers and switch commands swap the
 * colors just by toggling that flag. The switch commands hold the swapped colors and block hover
 * changes while the confirmation and server call are pending, and clear both flags on each exit
 * path. A successful switch updates the local company mode, the window title and the navigation
 * menus, then navigates away.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMTabCompanyMode : BaseViewModel
    {
        private string _freelanceColor;
        private string _advancedColor;
        private string _freelanceHeaderText;
        private string _currentModeDisplay;
        /// <summary>
        /// These three mode flags are recomputed together in Load, and at most one of them is true.
        /// </summary>
        private bool _isInOnboardingMode;
        private bool _isInAdvancedMode;
        private bool _isInFreelanceMode;
        private bool _inverseColors;
        private string _switchDateDisplay;

        #region Properties

        public string FreelanceColor
        {
            get { return _freelanceColor; }
            set { _freelanceColor = value; OnPropertyChanged("FreelanceColor"); }
        }

        public string AdvancedColor
        {
            get { return _advancedColor; }
            set { _advancedColor = value; OnPropertyChanged("AdvancedColor"); }
        }

        public string FreelanceHeaderText
        {
            get { return _freelanceHeaderText; }
            set { _freelanceHeaderText = value; OnPropertyChanged("FreelanceHeaderText"); }
        }

        public string CurrentModeDisplay
        {
            get { return _currentModeDisplay; }
            set { _currentModeDisplay = value; OnPropertyChanged("CurrentModeDisplay"); }
        }

        public bool IsInOnboardingMode
        {
            get { return _isInOnboardingMode; }
            set { _isInOnboardingMode = value; OnPropertyChanged("IsInOnboardingMode"); }
        }

        public bool IsInAdvancedMode
        {
            get { return _isInAdvancedMode; }
            set { _isInAdvancedMode = value; OnPropertyChanged("IsInAdvancedMode"); }
        }

        public bool IsInFreelanceMode
        {
            get { return _isInFreelanceMode; }
            set { _isInFreelanceMode = value; OnPropertyChanged("IsInFreelanceMode"); }
        }

        public bool InverseColors
        {
            get { return _inverseColors; }
            set { _inverseColors = value; OnPropertyChanged("InverseColors"); }
        }

        public string SwitchDateDisplay
        {
            get { return _switchDateDisplay; }
            set { _switchDateDisplay = value; OnPropertyChanged("SwitchDateDisplay"); }
        }

        /// <summary>
        /// Not notifying; read by the view's hover handlers to ignore mouse enter and leave.
        /// </summary>
        public bool DisableInverseColorsOnMouse { get; set; }

        public BaseCommand SwitchToAdvancedCareerCommand { get; set; }
        public BaseCommand SwitchToFreelanceCommand { get; set; }


        #endregion

        public VMTabCompanyMode()
        {
            SwitchToAdvancedCareerCommand = new BaseCommand(CMDSwitchToAdvancedCareer);
            SwitchToFreelanceCommand = new BaseCommand(CMDSwitchToFreelance);

            Load();
        }

        /// <summary>
        /// Each assignment to InverseColors, even with an unchanged value, reloads the whole
        /// display. Load does not set InverseColors, so this cannot recurse.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "InverseColors")
                Load();
        }

        public void Load()
        {
            if (CurrentCompany.IsAdvancedManagementModeUnlocked)
                FreelanceHeaderText = "Freelance Career mode";
            else
                FreelanceHeaderText = "Onboarding mode";

            string onColor = null;
            string offColor = null;

            // Inverting swaps which color marks the active mode, so hovering shows the active
            // color on the other panel.
            if (InverseColors)
            {
                onColor = ConstPalette.DisabledBackgroundColor.ToString();
                offColor = App.GetStringResourceColor("OA_VertClair");
            } else
            {
                onColor = App.GetStringResourceColor("OA_VertClair");
                offColor = ConstPalette.DisabledBackgroundColor.ToString();
            }

            // Advanced plus unlocked gives advanced; Freelance plus unlocked gives freelance;
            // Freelance while locked gives onboarding. Advanced while locked matches none, so
            // CurrentModeDisplay and both colors keep their previous values.
            IsInAdvancedMode = CurrentCompany.ManagementMode == ManagementMode.Advanced && CurrentCompany.IsAdvancedManagementModeUnlocked;
            IsInFreelanceMode = CurrentCompany.ManagementMode == ManagementMode.Freelance && CurrentCompany.IsAdvancedManagementModeUnlocked;
            IsInOnboardingMode = CurrentCompany.ManagementMode == ManagementMode.Freelance && !CurrentCompany.IsAdvancedManagementModeUnlocked;

            if (IsInOnboardingMode)
            {
                CurrentModeDisplay = "You currently are in Onboarding mode";
                FreelanceColor = onColor;
                AdvancedColor = offColor;
            } else if (IsInFreelanceMode)
            {
                CurrentModeDisplay = "You currently are in Freelance Career mode";
                FreelanceColor = onColor;
                AdvancedColor = offColor;
            } else if (IsInAdvancedMode)
            {
                CurrentModeDisplay = "You currently are in Advanced Career mode";
                FreelanceColor = offColor;
                AdvancedColor = onColor;
            }

            // A future last-update date shows when the next switch is possible, formatted as month
            // name, day and time. A null or past date shows the generic weekly-limit warning
            // instead.
            if (CurrentCompany.LastManagementModeUpdateDate != null && CurrentCompany.LastManagementModeUpdateDate > DateTime.UtcNow)
            {
                DateTime? date = SharedCompanyBusiness.GetNextManagementUpdateDate(CurrentCompany.LastManagementModeUpdateDate, true);
                SwitchDateDisplay = string.Format("Next switch available: {0:MMMM dd HH:mm}", date);
                return;
            }

            SwitchDateDisplay = "Warning: you can only switch once every 7 days.";
        }

        /// <summary>
        /// Both flags are set before the dialog, so the inverted colors stay while it is open;
        /// Cancel restores them. On success, the company update, title, menus, flag reset and Load
        /// run inside the Async.Run delegate, and only the navigation goes through
        /// InvokeOnUIThread.
        /// </summary>
        private void CMDSwitchToFreelance()
        {
            DisableInverseColorsOnMouse = true;
            InverseColors = true;

            if (MessageBox.Show(Application.Current.MainWindow, "Switch to Freelance Career mode? \r\nWarning, you cannot return to Advanced Career mode before one week.", "BrariTec Company", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel) {
                DisableInverseColorsOnMouse = false;
                InverseColors = false;
                return;
            }

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.UpdateCompanyManagementMode(AccessParams, CurrentCompany.Id, ManagementMode.Freelance);
                if (soapResult.IsOk)
                {
                    CurrentCompany.ManagementMode = ManagementMode.Freelance;
                    App.UpdateTitle(CurrentCompany, GlobalData.Instance.CurrentWorld);
                    VMNavigation.Instance.ShowAdvancedMenu = false;
                    VMNavigationMenuFreelance.Instance.ComputeMenus();
                    VMNavigationMenuFreelance.Instance.ComputeNavigationInfoBar();

                    DisableInverseColorsOnMouse = false;
                    InverseColors = false;

                    Load();

                    InvokeOnUIThread(() =>
                    {
                        Navigation.NavigateToFreelanceDashboard(false);
                    });

                    return;
                }

                // On failure, both flags are reset on the UI thread before the server's message is
                // shown.
                InvokeOnUIThread(() =>                
                {
                    InverseColors = false;
                    DisableInverseColorsOnMouse = false;
                    MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                });                
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// When advanced mode is already unlocked, this follows the same confirm and server flow as
        /// the freelance switch, but shows the advanced menu and navigates home. Otherwise it opens
        /// the unlock window instead.
        /// </summary>
        private void CMDSwitchToAdvancedCareer()
        {
            DisableInverseColorsOnMouse = true;
            InverseColors = true;

            if (CurrentCompany.IsAdvancedManagementModeUnlocked)
            {
                if (MessageBox.Show(Application.Current.MainWindow, "Switch to Advanced Career mode? \r\nWarning, you cannot return to Freelance Career mode before one week.", "BrariTec Company", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    InverseColors = false;
                    DisableInverseColorsOnMouse = false;
                    return;
                }


                Async.Run(() =>
                {
                    WSBrariTecResult<bool> soapResult = SoapClient.UpdateCompanyManagementMode(AccessParams, CurrentCompany.Id, ManagementMode.Advanced);
                    if (soapResult.IsOk)
                    {
                        CurrentCompany.ManagementMode = ManagementMode.Advanced;
                        App.UpdateTitle(CurrentCompany, GlobalData.Instance.CurrentWorld);
                        VMNavigation.Instance.ShowAdvancedMenu = true;
                        DisableInverseColorsOnMouse = false;
                        InverseColors = false;

                        Load();
                        InvokeOnUIThread(() =>
                        {
                            Navigation.NavigateToHome();
                        });

                        return;
                    }

                    InvokeOnUIThread(() =>                    
                    {
                        InverseColors = false;
                        DisableInverseColorsOnMouse = false;
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    });                    
                }, "Gathering data, please wait...");

                // Prevents the unlock window from opening when advanced mode is already unlocked.
                return;
            }

            // The flags are reset whatever the window returns; only a true result reloads the
            // display, while false or null leave it as it was.
            bool? result = Navigation.NavigateToUnlockAdvancedManagementModeWindow();
            DisableInverseColorsOnMouse = false;
            InverseColors = false;
            if (result == true)
                Load();
        }
    }
}
