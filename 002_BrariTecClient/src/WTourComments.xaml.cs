/*
 * Opens a tour's comments window and binds it to a VMTourComments for the given tour id, which
 * starts loading at once.
 */
#region

using System;

#endregion

namespace BrariTec.Client
{
    /// <summary>
    ///     Interaction logic for WTourComments.xaml
    /// </summary>
    public partial class WTourComments : WindowBase
    {
        #region Constructors and Destructors

        public WTourComments(Guid tourId)
        {
            InitializeComponent();
            DataContext = new VMTourComments(tourId);
        }

        #endregion
    }
}
