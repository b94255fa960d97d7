/*
 * Window listing log entries: the constructor builds a VMWLogs from the Log list. That view model
 * wraps each Log in a LogVM and stores them in an observable collection for binding.
 */
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WLogs.xaml
    /// </summary>
    public partial class WLogs : WindowBase
    {
        private VMWLogs _vm { get; set; }
        public WLogs(string title, List<Log> logs)
        {
            InitializeComponent();

            _vm = new VMWLogs(title, logs);
            this.DataContext = _vm;
        }
    }

    public class VMWLogs : BaseViewModel
    {
        public ObservableRangeCollection<LogVM> LogVMs { get; set; }

        public VMWLogs(string title, List<Log> logs)
        {
            this.LogVMs = new ObservableRangeCollection<LogVM>();
            // Creates one LogVM per Log, in list order; a null logs list throws a
            // NullReferenceException at the foreach.
            foreach (var log in logs)
                this.LogVMs.Add(new LogVM(log));
        }
    }

    public class LogVM : BaseViewModel
    {
        private Log _log;
        /// <summary>
        /// The setter raises a property change, so replacing the Log refreshes any bound views.
        /// </summary>
        public Log Log
        {
            get => _log; set
            {
                _log = value;
                this.OnPropertyChanged("Log");
            }
        }


        public LogVM(Log log)
        {
            this.Log = log;
        }
    }
}
