/*
 * Loads the current company's daily cash-flow points for a user-chosen date range into an
 * observable collection for a chart. The range is clamped to the last 21 days by an
 * OnPropertyChanged override. Compute fetches the data from the server and replaces the points on
 * the UI thread. Init loads once, and ComputeCommand reloads in the background.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMChartCashFlow : BaseViewModel
    {
        private DateTime _startDate;
        private DateTime _endDate;

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; OnPropertyChanged(nameof(StartDate)); }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; OnPropertyChanged(nameof(EndDate)); }
        }

        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
        public ObservableRangeCollection<BrariTec.Api.ChartDateDoublePoint> Points { get; set; }
        public BaseCommand ComputeCommand { get; set; }

        private WSGetCashFlowResult _data;

        public VMChartCashFlow()
        {
            Points = new ObservableRangeCollection<BrariTec.Api.ChartDateDoublePoint>();
            // MaxDate and MinDate must be set before StartDate and EndDate, since each date setter
            // is clamped against them by OnPropertyChanged.
            MaxDate = DateTime.UtcNow;
            MinDate = MaxDate.AddDays(-21);
            EndDate = MaxDate;
            StartDate = MinDate;
            ComputeCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    Compute();
                }, "Gathering data, please wait...");
            });
        }

        public override void Init()
        {
            base.Init();
            Compute();
        }

        /// <summary>
        /// Clamps after the notification: an out-of-range value is replaced by the nearest bound,
        /// which re-enters this method once and then passes. Example: a StartDate 30 days ago
        /// becomes MinDate.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(StartDate))
            {
                if (StartDate > MaxDate)
                {
                    StartDate = MaxDate;
                }
                else if (StartDate < MinDate)
                {
                    StartDate = MinDate;
                }
            }
            if (propertyName == nameof(EndDate))
            {
                if (EndDate > MaxDate)
                {
                    EndDate = MaxDate;
                }
                else if (EndDate < MinDate)
                {
                    EndDate = MinDate;
                }
            }
        }



        private void Compute()
        {
            var soap = GlobalData.Instance.SoapClient;
            var ap = GlobalData.Instance.AccessParams;
            var id = GlobalData.Instance.CurrentCompany.Id;
            // Whole days are requested: start is midnight of StartDate and end is the midnight
            // after EndDate, so a range ending on day 10 at 09:00 asks up to day 11 at 00:00.
            DateTime start = StartDate.Date;
            DateTime end = EndDate.Date.AddDays(1);
            var data = soap.ChartsGetCashFlow(ap, id, start, end);
            // Only the collection update is marshalled to the UI thread, since Compute may run on
            // the background thread started by ComputeCommand.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Points.Clear();
                Points.AddRange(data.DayPoints);
            });
        }
    }
}
