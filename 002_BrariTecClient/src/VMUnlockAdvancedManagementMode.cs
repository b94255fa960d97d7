/*
 * Backs the dialog that offers to unlock the advanced management mode for the current company.
 * Init fetches a quotation text from the SOAP service on a background ThreadCatch, and the unlock
 * command makes its service call on another one, with ShowLoader true while each call runs. On
 * success the unlock updates the company, the window title and the navigation menu on the UI
 * thread, closes the owning window with DialogResult true and goes home. On a service failure the
 * returned message replaces Text, and Cancel closes the window with DialogResult false.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMUnlockAdvancedManagementMode : BaseViewModel
    {
        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;

                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;

                OnPropertyChanged(nameof(Text));
            }
        }

        public bool AirlinerMode
        {
            get => _airlinerMode;
            set
            {
                _airlinerMode = value;

                OnPropertyChanged(nameof(AirlinerMode));
            }
        }

        public BaseCommand UnlockAdvancedManagementModeCommand
        {
            get;
            set;
        }

        public BaseCommand CancelCommand
        {
            get;
            set;
        }

        /// <summary>
        /// The window this view model closes from its commands; the window passes itself in.
        /// </summary>
        private Window _window;

        private bool _showLoader;

        private string _text;

        private bool _airlinerMode;

        public VMUnlockAdvancedManagementMode(Window window)
        {
            _window = window;

            UnlockAdvancedManagementModeCommand = new BaseCommand(CMDUnlockAdvancedManagementMode);
            CancelCommand = new BaseCommand(CMDCancel);
        }

        public override void Init()
        {
            base.Init();

            // Set on the calling thread before the worker starts, so the loader shows at once.
            ShowLoader = true;
            ThreadCatch tc = new ThreadCatch(() =>
            {
                try
                {
                    // AirlinerMode is read when the worker runs, so a value set before Init is the
                    // one quoted.
                    WSBrariTecResult<UnlockAdvancedManagementModeQuotation> wsr = SoapClient.GetUnlockAdvancedManagementModeQuotation(AccessParams, CurrentCompany.Id, AirlinerMode);

                    if(wsr.IsOk)
                    {
                        Text = wsr.Content.Text;
                    }
                    else
                    {
                        Text = wsr.Message;
                    }
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }

                // Placed after the try/catch so the loader also clears after an exception.
                ShowLoader = false;
            });
            tc.Start();
        }

        private void CMDCancel()
        {
            _window.DialogResult = false;
            _window.Close();
        }

        private void CMDUnlockAdvancedManagementMode()
        {
            ShowLoader = true;

            ThreadCatch tc = new ThreadCatch(() =>
            {
                try
                {
                    WSBrariTecResult<bool> wsr = SoapClient.UnlockAdvancedManagementMode(AccessParams, CurrentCompany.Id, AirlinerMode,false);

                    if (wsr.IsOk)
                    {
                       // Company state, the menu, the window and navigation are touched only
                       // inside this UI-thread call.
                       ViewModelBase.InvokeOnUIThread(() =>
                       {
                           CurrentCompany.IsAdvancedManagementModeUnlocked = true;
                           CurrentCompany.ManagementMode = ManagementMode.Advanced;
                           App.UpdateTitle(CurrentCompany,GlobalData.Instance.CurrentWorld);

                           VMNavigation vmNavigation = VMNavigation.Instance;
                            
                           vmNavigation.ShowAdvancedMenu = true;

                           _window.DialogResult = true;
                           _window.Close();
                           Navigation.NavigateToHome();
                       });
                    }
                    else
                    {
                        // A refused unlock leaves the window open, with the service's message
                        // shown instead of the quotation.
                        Text = wsr.Message;
                    }
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }

                // Placed after the try/catch as in Init, so the loader clears on every outcome.
                ShowLoader = false;
            });
            tc.Start();
        }
    }
}
