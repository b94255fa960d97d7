/*
 * Wraps a Runway and builds its ILS display string once, at construction. The string is empty when
 * the frequency is zero; otherwise it is the ILS name followed by a formatted number.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Chart;

namespace BrariTec.Client
{
    public class RunwayVM : BaseViewModel
    {
        private Runway _runway;
        private string _ILSFrequency;
        public Runway Runway
        {
            get { return _runway; }
            set
            {
                _runway = value;
                OnPropertyChanged(nameof(Runway));
            }
        }
        public string ILSFrequency
        {
            get { return _ILSFrequency; }
            set
            {
                _ILSFrequency = value;
                OnPropertyChanged(nameof(ILSFrequency));
            }
        }
        public RunwayVM(Runway runway)
        {
            Runway = runway;

            if (runway.IlsFrequency == 0)
            {
                ILSFrequency = "";
            }
            else
            {
                double freq = runway.IlsFrequency;
                // Trailing zeros are dropped and a point is inserted after the third character, so
                // 110300 becomes "1103" and then "110.3". A result shorter than three characters
                // gets no point.
                string ilsFreq = freq.ToString().TrimEnd('0');
                if (ilsFreq.Length >= 3)
                {
                    ilsFreq = ilsFreq.Insert(3, ".");
                }

                ILSFrequency = runway.IlsName + " " + ilsFreq;
            }
        }
    }
}
