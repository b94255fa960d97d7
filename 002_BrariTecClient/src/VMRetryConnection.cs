/*
 * Drives a reconnect dialog. It drops the TCP world connection on creation, and a 200 ms timer
 * counts down from the last attempt, calling Retry once RETRY_DELAY has passed. The Retry and
 * Cancel commands let the user act sooner. Retry probes the connection, then a ThreadCatch thread
 * reports the result and, on success, loads the current company on the UI thread. Cancel returns
 * to the lobby. Both close Window, so it must be set first.
 */
using System;
using Telerik.Windows.Controls;
using System.Threading;
using BrariTec.Client.Views;
using System.Windows;
using BrariTec.Api;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public class VMRetryConnection : BaseViewModel
    {

        /// <summary>
        /// The amount of time to wait after a failed connection attempt, before retrying again automatically.  If the user clicks Retry sooner, that is allowed.  This timer will then be reset.
        /// </summary>
        public static readonly TimeSpan RETRY_DELAY = TimeSpan.FromSeconds(30);

        string _autoRetryDisplay;
        bool _enableButtons;

        System.Timers.Timer _timer;
        DateTime _lastRetry;
        /// <summary>
        /// Both the timer and the Retry button return early while this is set; only the background
        /// thread clears it, after its pause.
        /// </summary>
        bool _retrying;  // Are we currently trying to reconnect

        public string AutoRetryDisplay
        {

            get { return _autoRetryDisplay; }
            set
            {

                _autoRetryDisplay = value;
                OnPropertyChanged("AutoRetryDisplay");

            }

        }

        public bool EnableButtons
        {

            get { return _enableButtons; }
            set
            {

                _enableButtons = value;
                OnPropertyChanged("EnableButtons");

            }

        }

        public string Message { get; set; }

        public BaseCommand RetryCommand { get; set; }
        public BaseCommand CancelCommand { get; set; }


        public WRetryConnection Window { get; set; }


        public VMRetryConnection(string message)
        {

            Message = message;
            EnableButtons = true;

            RetryCommand = new BaseCommand(() =>
            {

                Retry();

            });

            CancelCommand = new BaseCommand(() => {

                Cancel();

            });

            // If we can't connect, disconnect so we don't keep trying forever
            GlobalData.Instance.TCPWorld.Disconnect();

            _lastRetry = DateTime.UtcNow;

            // Elapsed fires on a thread-pool thread, so automatic retries run off the UI thread;
            // the short interval only keeps the countdown text fresh.
            _timer = new System.Timers.Timer();
            _timer.Interval = 200;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();

        }


        /// <summary>
        /// Nulling the field makes a second call do nothing and ends automatic retries.
        /// </summary>
        public void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        

        private void Cancel()
        {

            // Don't retry connection, just go back to the Lobby
            Navigation.NavigateToLobby(false);

            Window.Close();

        }


        /// <summary>
        /// The connection attempt runs on the calling thread, so a button click blocks until
        /// ConnectClient returns.
        /// </summary>
        private void Retry()
        {

            if (_retrying)
                return;

            bool success = false;

            _retrying = true;
            EnableButtons = false;
            AutoRetryDisplay = "Retrying...";

            try
            {

                GlobalData.Instance.TCPWorld.TCPClient.ConnectClient(true);

                if (GlobalData.Instance.TCPWorld.IsConnected())
                {

                    // The probe connection is dropped right away; success only triggers navigation
                    // to load the current company.
                    GlobalData.Instance.TCPWorld.Disconnect();

                    success = true;

                }

            }
            catch (Exception)
            {

                // Do nothing

            }

            ThreadCatch cr = new ThreadCatch(() =>
            {

                if (success)
                {

                    AutoRetryDisplay = "Connection succeeded...";
                    ViewModelBase.InvokeOnUIThread(() =>
                    {

                        Navigation.NavigateToLoadCompany(GlobalData.Instance.CurrentCompany, false, false, false);
                        Window.Close();

                    });

                }
                else
                {

                    AutoRetryDisplay = "Connection failed...";


                }

                // The pause keeps the result message visible. _lastRetry is stamped afterwards, so
                // the next automatic retry comes RETRY_DELAY after this attempt ends, not after it
                // began.
                Thread.Sleep(TimeSpan.FromSeconds(1.5));

                _retrying = false;
                EnableButtons = true;
                _lastRetry = DateTime.UtcNow;

            });

            cr.Start();

        }

        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            if (_retrying)
                return;

            TimeSpan dif = DateTime.UtcNow - _lastRetry;

            if (dif > RETRY_DELAY)
            {
                Retry();
            }
            else
            {

                // The cast truncates: with 17.3 seconds elapsed, 12.7 remain and the text shows
                // 12.
                int seconds = (int)(RETRY_DELAY - dif).TotalSeconds;

                AutoRetryDisplay = string.Format("Retrying in {0} seconds...", seconds);

            }

        }


    }

}
