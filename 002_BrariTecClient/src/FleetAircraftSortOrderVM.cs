/*
 * Holds one sort choice for the fleet aircraft list: a display text, a short name and an optional
 * status. Each property raises a change notification when set, so bound views refresh.
 */
namespace BrariTec.Client
{
    public class FleetAircraftSortOrderVM : BaseViewModel
    {
        #region Private Properties

        private string _text;
        private string _shortName;
        /// <summary>
        /// Null when the choice is not tied to a status. The constructor never sets it, so it stays
        /// null unless it is assigned afterwards.
        /// </summary>
        private AircraftsBusiness.SimplifiedAircraftStatus? _status;

        #endregion

        #region Public Properties

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                OnPropertyChanged("Text");
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                _shortName = value;
                OnPropertyChanged("ShortName");
            }
        }

        public AircraftsBusiness.SimplifiedAircraftStatus? Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The short name comes before the text in the parameter order, which is the reverse of the
        /// order in which they are assigned.
        /// </summary>
        public FleetAircraftSortOrderVM(string shortName, string text)
        {
            Text = text;
            ShortName = shortName;
        }

        #endregion
    }
}
