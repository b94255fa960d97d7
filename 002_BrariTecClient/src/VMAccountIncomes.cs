/*
 * Loads a company's revenues and expenses for a chosen date range and lets the user export the two
 * result grids. The range starts as the last seven days. Inside OnPropertyChanged, any later
 * StartDate earlier than one month before the company's last report date is pulled up to that
 * limit. Init loads at once on the calling thread, while ComputeCommand runs the same query
 * through Async.Run with a wait message. The view must assign both grid properties before either
 * export command runs, because the exports write straight from those controls.
 */
using Microsoft.Win32;
using BrariTec.Api;
using System;
using System.IO;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    public class VMAccountIncomes : BaseViewModel
    {
        private WSGetCompanyIncomes _incomes;
        public WSGetCompanyIncomes Incomes
        {
            get { return _incomes; }
            set
            {
                _incomes = value;
                OnPropertyChanged("Incomes");
            }
        }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                OnPropertyChanged("StartDate");
            }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                OnPropertyChanged("EndDate");
            }
        }

        private DateTime _minDate;
        public BaseCommand ComputeCommand { get; set; }
        public RadGridView RevenuesGridView { get; set; }
        public RadGridView ExpensesGridView { get; set; }
        public BaseCommand ExportRevenuesToExcelCommmand { get; set; }
        public BaseCommand ExportExpensesToExcelCommmand { get; set; }

        public VMAccountIncomes()
        {
            ExportRevenuesToExcelCommmand = new BaseCommand(ExportRevenuesToExcel);
            ExportExpensesToExcelCommmand = new BaseCommand(ExportExpensesToExcel);
            EndDate = DateTime.Now.Date;
            StartDate = EndDate.AddDays(-7);
            // Set after StartDate, so the constructor's own seven-day start is not checked against
            // this limit; only later StartDate changes are.
            _minDate = CurrentCompany.LastReportDate.AddMonths(-1);
            ComputeCommand = new BaseCommand(() => {
                Async.Run(Load, "Gathering data, please wait...");
            });
        }

        /// <summary>
        /// Clamps StartDate: if LastReportDate is day D, a StartDate two months before D is
        /// replaced by one month before D. The reassignment raises this method again, and that
        /// second call stops because StartDate now equals the limit.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "StartDate" && StartDate < _minDate)
            {
                StartDate = _minDate;
            }
        }

        private void ExportExpensesToExcel()
        {
            string fileextension = "xls";

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                FileName = "Expenses",
                DefaultExt = fileextension,
                Filter = String.Format("{1} files (.{0})|.{0}|All files (.)|.", fileextension, "Excel"),
                FilterIndex = 1
            };
            // ShowDialog returns null or false when the user cancels, so nothing is written unless
            // it returns true.
            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                using Stream stream = saveFileDialog.OpenFile();
                // Writes the grid as HTML into a file named with the xls extension, with column
                // headers and footers but no group footers; the stream is closed when the using
                // scope ends.
                ExpensesGridView.Export(stream, new GridViewExportOptions()
                {
                    Format = ExportFormat.Html,
                    ShowColumnHeaders = true,
                    ShowColumnFooters = true,
                    ShowGroupFooters = false
                });
            }
        }

        private void ExportRevenuesToExcel()
        {
            string fileextension = "xls";

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                FileName = "Revenues",
                DefaultExt = fileextension,
                Filter = String.Format("{1} files (.{0})|.{0}|All files (.)|.", fileextension, "Excel"),
                FilterIndex = 1
            };
            // Same flow as the expense export, but for the revenues grid and a default name of
            // Revenues.
            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                using Stream stream = saveFileDialog.OpenFile();
                RevenuesGridView.Export(stream, new GridViewExportOptions()
                {
                    Format = ExportFormat.Html,
                    ShowColumnHeaders = true,
                    ShowColumnFooters = true,
                    ShowGroupFooters = false
                });
            }
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        private void Load()
        {
            // EndDate is moved one day forward so the whole last day falls inside the queried
            // range: an EndDate at midnight of day D queries up to midnight of D+1.
            Incomes = GlobalData.Instance.SoapClient.AccountGetCompanyIncomes(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, StartDate, EndDate.AddDays(1));
        }
    }
}
