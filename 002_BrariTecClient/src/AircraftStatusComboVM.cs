/*
 * Wraps an optional simplified aircraft status for a selection list, taking its color and label
 * from AircraftsBusiness; a null status stands for the entry that selects every status.
 */
namespace BrariTec.Client
{
    public class AircraftStatusComboVM : BaseViewModel
    {
        private string _statusColor;
        private string _statusText;
        private AircraftsBusiness.SimplifiedAircraftStatus? _status;


        public string StatusColor
        {
            get { return _statusColor; }
            set { _statusColor = value; OnPropertyChanged("StatusColor"); }
        }

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; OnPropertyChanged("StatusText"); }
        }

        public AircraftsBusiness.SimplifiedAircraftStatus? Status
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged("Status"); }
        }

        public AircraftStatusComboVM(AircraftsBusiness.SimplifiedAircraftStatus? status)
        {

            // Status is stored even when null, so a consumer can recognise the catch-all entry by
            // its null Status rather than by its text.
            Status = status;
            if (status != null)
            {
                // The nullable is unwrapped only inside this branch, where it is known to have a
                // value.
                StatusColor = AircraftsBusiness.GetSimplifiedStatusColor((AircraftsBusiness.SimplifiedAircraftStatus)status);
                StatusText = AircraftsBusiness.GetSimplifiedStatusText((AircraftsBusiness.SimplifiedAircraftStatus)status);
            }
            else
            {
                StatusColor = "White";
                StatusText = "All Statuses";
            }
        }
    }
}
