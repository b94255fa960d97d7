/*
 * Backs a modal dialog that transfers 24-hour freelance passes to another member. Init fetches the
 * sender's current pass balance on a worker thread and shows it. The transfer command sends the
 * chosen quantity to the auth service, also off the UI thread. On success it records the
 * transferred and remaining counts and closes the window with DialogResult true, so the opener
 * reads TransferredQuantity and RemainingPasses after the dialog returns. On failure it shows an
 * error and leaves the dialog open.
 */
using System;
using BrariTec.Api.Auth;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMTransferFreelance24HPass : BaseViewModel
    {
        private bool _showLoader;
        private string _errorMessage;
        private bool _hasError;
        /// <summary>
        /// Defaults to one pass.
        /// </summary>
        private decimal _quantity = 1;
        private decimal _my24HFreelancePasses;
        /// <summary>
        /// The dialog window that the commands close; its DialogResult tells the opener whether a
        /// transfer happened.
        /// </summary>
        private readonly System.Windows.Window _window;
        private readonly Guid _toUserId;

        public bool ShowLoader
        {
            get => this._showLoader;
            set
            {
                this._showLoader = value;
                this.OnPropertyChanged("ShowLoader");
            }
        }

        public string ErrorMessage
        {
            get => this._errorMessage;
            set
            {
                this._errorMessage = value;
                this.OnPropertyChanged("ErrorMessage");
            }
        }

        public bool HasError
        {
            get => this._hasError;
            set
            {
                this._hasError = value;
                this.OnPropertyChanged("HasError");
            }
        }

        public decimal Quantity
        {
            get => this._quantity;
            set
            {
                this._quantity = value;
                this.OnPropertyChanged("Quantity");
            }
        }

        public decimal My24HFreelancePasses
        {
            get => this._my24HFreelancePasses;
            set
            {
                this._my24HFreelancePasses = value;
                this.OnPropertyChanged("My24HFreelancePasses");
            }
        }

        public string Title { get; }

        public BaseCommand TransferCommand { get; }

        public BaseCommand CancelCommand { get; }

        /// <summary>Passes successfully transferred (set after OK).</summary>
        public int TransferredQuantity { get; private set; }

        /// <summary>Passes remaining for the sender (set after OK).</summary>
        public int RemainingPasses { get; private set; }

        public VMTransferFreelance24HPass(System.Windows.Window window, string memberName, Guid toUserId)
        {
            this._window = window;
            this._toUserId = toUserId;
            this.Title = "Transfer 24-Hour Freelance Pass to " + memberName;
            this.TransferCommand = new BaseCommand(new Action(this.CMDTransfer));
            this.CancelCommand = new BaseCommand(new Action(this.CMDCancel));
        }

        public override void Init()
        {
            base.Init();

            this.ShowLoader = true;
            // The balance request runs on a worker thread; only the balance assignment is
            // marshalled back to the UI thread.
            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                try
                {
                    BrariTecAuthenticationWSClient authClient = WSConf.AuthWSClient();
                    WSResultOfGetSubscriptionStatusResult1CxopnDW subStatus = authClient.GetSubscriptionStatus(new WSParams
                    {
                        AccessParams = AuthenticationBusiness.GetAccessToken()
                    });

                    // If the status call fails, the balance keeps its default of 0 and no error is
                    // shown.
                    if (subStatus.IsSuccess)
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            this.My24HFreelancePasses = subStatus.Content.FreelanceCredits;
                        });
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }

                // Placed after the try/catch so the loader is cleared whether the call succeeds,
                // fails or throws.
                this.ShowLoader = false;
            });
            threadCatch.Start();
        }

        private void CMDCancel()
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; false
            // tells the opener nothing was transferred.
            this._window.DialogResult = false;
            this._window.Close();
        }

        private void CMDTransfer()
        {
            this.ShowLoader = true;
            // Clears any error left from an earlier attempt before retrying.
            this.HasError = false;

            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                try
                {
                    BrariTecAuthenticationWSClient authClient = WSConf.AuthWSClient();
                    // The cast truncates the decimal quantity, e.g. 2.7 is sent as 2, and that
                    // same truncated count is recorded on success.
                    WSResultOfint transferResult = authClient.TransferFreelance24HPass(
                        AuthenticationBusiness.GetAccessToken(),
                        this._toUserId,
                        (int)this.Quantity);

                    if (transferResult.IsSuccess)
                    {
                        // Both results are stored before the window closes, so they are ready when
                        // ShowDialog returns true.
                        this.TransferredQuantity = (int)this.Quantity;
                        // The service's integer reply is taken as the sender's new balance.
                        this.RemainingPasses = transferResult.Content;
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            this._window.DialogResult = true;
                            this._window.Close();
                        });
                    }
                    else
                    {
                        // Falls back to a generic message when the result carries no error object;
                        // the dialog stays open for another try.
                        this.ErrorMessage = transferResult.Error?.Message ?? "Transfer failed.";
                        this.HasError = true;
                    }
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }

                this.ShowLoader = false;
            });
            threadCatch.Start();
        }
    }
}
