/*
 * Loads a tour with its ratings on a background thread and exposes each rating to the UI as its
 * own view model. The constructor stores the tour id, creates the Ratings collection and starts
 * Load, so it returns before any data arrives; ShowLoader covers the wait. Each row is a
 * VMTourComments.VMTourRating, which decides whether the rating's company can be opened and either
 * navigates to it or explains why it cannot.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using Telerik.Windows.Controls;

#endregion

namespace BrariTec.Client
{
    public class VMTourComments : BaseViewModel
    {
        #region Instance Fields

        private BrariTec.Api.Tour _tour;

        private bool _showLoader;
        private Guid _tourId;

        #endregion

        #region Properties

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

        public ObservableRangeCollection<VMTourRating> Ratings { get; set; }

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

        #region Constructors and Destructors

        public VMTourComments(Guid tourId)
        {
            _tourId = tourId;

            // The nested class is named in full because a separate top-level VMTourRating exists
            // in the same namespace.
            Ratings = new ObservableRangeCollection<VMTourComments.VMTourRating>();

            Load();
        }

        #endregion

        #region Methods

        private void Load()
        {
            ShowLoader = true;

            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                // The rating rows are built from this Tour, so it is assigned before the UI-thread
                // work below reads Tour.Ratings.
                Tour = SoapClient.GetTour(AccessParams, CurrentCompany.Id, _tourId, true).Content;
                ShowLoader = false;

                // Display on UI thread because we use ObservableRangeCollection
                InvokeOnUIThread(() =>
                {
                    // Clearing first keeps a repeated Load from appending the same ratings twice.
                    Ratings.Clear();
                    Ratings.AddRange(Tour.Ratings.Select(r => new VMTourComments.VMTourRating(r)));
                });
            });

            threadCatch.Start();
        }

        #endregion

        #region Nested Classes

        public class VMTourRating : BaseViewModel
        {
            #region Properties

            public BrariTec.Api.TourRating Rating { get; set; }

            public bool CanShowCompanyDetails { get; set; }

            #endregion

            #region Commands

            public BaseCommand ShowCompanyDetailsCommand { get; set; }

            #endregion

            #region Constructors and Destructors

            public VMTourRating(TourRating r)
            {
                Rating = r;

                // True only when the rating carries a company in the same world as the current
                // company; a rating without a company can never show details.
                CanShowCompanyDetails = r.Company != null && r.Company.WorldId == CurrentCompany.WorldId;

                ShowCompanyDetailsCommand = new BaseCommand(ShowCompanyDetails);
            }

            #endregion

            #region Private Methods

            private void ShowCompanyDetails()
            {
                if (Rating.Company == null)
                {
                    return;
                }

                // Checked again here because the command runs whatever CanShowCompanyDetails says;
                // a company from another world gets a message naming its airline code and world
                // instead of navigation.
                if (Rating.Company.WorldId == CurrentCompany.WorldId)
                {
                    Navigation.NavigateToCompanyDetail(Rating.CompanyId);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Company "
                        + Rating.Company.AirlineCode
                        + " is in "
                        + Rating.Company.World.Name
                        + ", you cannot access its detail");
                }
            }
            #endregion
        }

        #endregion
    }
}
