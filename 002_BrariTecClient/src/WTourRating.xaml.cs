/*
 * Opens the tour rating window and hands itself to its VMTourRating, so that view model can close
 * the window after sending a rating.
 */
#region

using System;
using System.Windows;
using BrariTec.Api;

#endregion

namespace BrariTec.Client
{
    /// <summary>
    ///     Interaction logic for WTourRating.xaml
    /// </summary>
    public partial class WTourRating : WindowBase
    {
        #region Constructors and Destructors

        public WTourRating(Guid tourId)
        {
            InitializeComponent();
            DataContext = new VMTourRating(tourId, this);
        }

        #endregion
    }
}
