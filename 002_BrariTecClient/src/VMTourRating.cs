/*
 * Backs a window where the current company rates a tour with a score and a comment. The
 * constructor sets the score to 5, wires SendRatingCommand and starts Load, which fetches the tour
 * on a background thread. SendRating posts a new rating for that tour and company through the
 * service. Then, on the UI thread, it shows either the service's content or its error message and
 * closes the window it was given, whatever the outcome.
 */
#region

using System;
using System.Windows;
using BrariTec.Api;
using Telerik.Windows.Controls;

#endregion

namespace BrariTec.Client
{
    public class VMTourRating : BaseViewModel
    {
        #region Instance Fields

        private BrariTec.Api.Tour _tour;

        private bool _showLoader;
        /// <summary>
        /// Held only so SendRating can close the owning window once a result has been shown.
        /// </summary>
        private Window _window;
        private Guid _tourId;

        private string _comment;
        private int _rating;

        #endregion

        #region Properties

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                OnPropertyChanged("Comment");
            }
        }

        public int Rating
        {
            get
            {
                return _rating;
            }
            set
            {
                _rating = value;
                OnPropertyChanged("Rating");
            }
        }

        public BrariTec.Api.Tour Tour
        {
            get
            {
                return _tour;
            }
            set
            {
                _tour = value;
                OnPropertyChanged("Tour");
            }
        }

        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

        #endregion

        #region Commands

        public BaseCommand SendRatingCommand { get; set; }

        #endregion

        #region Constructors and Destructors

        public VMTourRating(Guid tourId, Window window)
        {
            _window = window;
            _tourId = tourId;

            // An untouched form therefore submits 5 rather than the int default of 0.
            Rating = 5;

            SendRatingCommand = new BaseCommand(SendRating);

            Load();
        }

        #endregion

        #region Methods

        private void Load()
        {
            ShowLoader = true;

            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                Tour = SoapClient.GetTour(AccessParams, CurrentCompany.Id, _tourId, false).Content;
                ShowLoader = false;
            });

            threadCatch.Start();
        }

        private void SendRating()
        {
            ShowLoader = true;

            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                // The rating is built from the currently bound Rating and Comment values; its tour
                // id comes from the Tour fetched in Load, not from _tourId.
                var result = SoapClient.AddTourRating(AccessParams, new BrariTec.Api.TourRating()
                {
                    Rating = Rating,
                    Comment = Comment,
                    TourId = Tour.Id,
                    CompanyId = CurrentCompany.Id
                });

                InvokeOnUIThread(() =>
                {
                    if (result.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Content);
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Message);
                    }

                    // This runs after either message box, so a failure also closes the window and
                    // the user has to reopen it to try again.
                    _window.Close();
                });

                ShowLoader = false;
            });

            threadCatch.Start();
        }

        #endregion
    }
}
