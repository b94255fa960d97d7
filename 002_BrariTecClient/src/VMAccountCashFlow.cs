/*
 * Builds the company cash-flow ledger shown in a grid, either from the live account or from a
 * stored archive. Init learns which archives exist and loads the current cash flow.
 * LoadSelectedArchive and UnloadArchive switch between the two sources. Both sources end in
 * LoadEntries, which starts from ReportMoney and replays entries in date order into
 * BalanceLineVMs, so ReportMoney must be set before LoadEntries runs. Archive-list and grid
 * updates go through the UI thread, and ExportToExcel writes out whatever GridView, assigned from
 * outside, currently shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.SharedBusiness;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    public class VMAccountCashFlow : BaseViewModel
    {
        /// <summary>
        /// Local copy of an account entry. Live entries are converted to it through the copy
        /// constructor, and it is the target type when an archive's JSON is deserialized.
        /// </summary>
        public class CustomAccountEntry
        {
            public Guid Id { get; set; }
            public Guid CompanyId { get; set; }
            public Guid AccountId { get; set; }
            public decimal Amount { get; set; }
            public DateTime CreationDate { get; set; }
            public string Description { get; set; }
            public String Key { get; set; }
            public bool CarryForward { get; set; }

            /// <summary>
            /// Parameterless constructor so the JSON deserializer can create instances when reading
            /// an archive.
            /// </summary>
            public CustomAccountEntry()
            {
            }

            public CustomAccountEntry(AccountEntry e)
            {
                Id = e.Id;
                CompanyId = e.CompanyId;
                AccountId = e.AccountId;
                Amount = e.Amount;
                CreationDate = e.CreationDate;
                Description = e.Description;
                Key = e.Key;
                CarryForward = e.CarryForward;
            }
        }

        /// <summary>
        /// Opening amount that LoadEntries starts its running balance from. It comes from the last
        /// report for live data, or from the sum of carry-forward entries for an archive.
        /// </summary>
        private decimal _reportMoney;
        public decimal ReportMoney
        {
            get { return _reportMoney; }
            set
            {
                _reportMoney = value;
                OnPropertyChanged("ReportMoney");
            }
        }

        private decimal _currentCash;
        public decimal CurrentCash
        {
            get { return _currentCash; }
            set
            {
                _currentCash = value;
                OnPropertyChanged("CurrentCash");
            }
        }

        private string _reportDateDisplay;
        public string ReportDateDisplay
        {
            get { return _reportDateDisplay; }
            set
            {
                _reportDateDisplay = value;
                OnPropertyChanged("ReportDateDisplay");
            }
        }

        /// <summary>
        /// Grid that ExportToExcel writes out; the view model never creates it, so it must be
        /// assigned before the export command runs.
        /// </summary>
        public RadGridView GridView { get; set; }

        public ObservableRangeCollection<BalanceLineVM> BalanceLineVMs { get; set; }

        private string _selectedArchive;
        public string SelectedArchive
        {
            get { return _selectedArchive; }
            set
            {
                _selectedArchive = value;
                OnPropertyChanged("SelectedArchive");
            }
        }

        /// <summary>
        /// Set to true only after an archive has been loaded; UnloadArchive clears it before
        /// returning to live data.
        /// </summary>
        private bool _canUnloadArchive;
        public bool CanUnloadArchive
        {
            get { return _canUnloadArchive; }
            set
            {
                _canUnloadArchive = value;
                OnPropertyChanged("CanUnloadArchive");
            }
        }

        public ObservableRangeCollection<string> ArchiveFiles { get; set; }

        private bool _hasArchives;
        public bool HasArchives
        {
            get { return _hasArchives; }
            set
            {
                _hasArchives = value;
                OnPropertyChanged("HasArchives");
            }
        }

        private string _pageTitle;
        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value;
                OnPropertyChanged("PageTitle");
            }
        }

        public VMAccountCashFlow()
        {
            BalanceLineVMs = new ObservableRangeCollection<BalanceLineVM>();
            ArchiveFiles = new ObservableRangeCollection<string>();
            ExportToExcelCommmand = new BaseCommand(ExportToExcel);
            LoadSelectedArchiveCommand = new BaseCommand(LoadSelectedArchive);
            UnloadArchiveCommand = new BaseCommand(UnloadArchive);
        }

        public override void Init()
        {
            base.Init();

            // Archive names are fetched before the live cash flow so HasArchives is known up
            // front; a null Content counts as no archives.
            var archives = SoapClient.GetAccountEntriesArchives(AccessParams, CurrentCompany.Id);
            HasArchives = archives.Content != null && archives.Content.Count > 0;

            LoadCurrentCashFlow();

            // Collection changes are marshalled to the UI thread; the first archive name, or null
            // when there are none, becomes the default selection.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                ArchiveFiles.Clear();
                if (archives.Content != null)
                    ArchiveFiles.AddRange(archives.Content);

                SelectedArchive = ArchiveFiles.FirstOrDefault();
            });
        }

        private void LoadSelectedArchive()
        {
            // Without a selection there is nothing to fetch, so the command does nothing.
            if (SelectedArchive == null)
                return;

            PageTitle = "Archived Balance: " + SelectedArchive;
            Async.Run(() =>
            {
                // The archive arrives zipped. It is unzipped to JSON and read as
                // CustomAccountEntry items, ignoring unknown members and null values.
                var result = SoapClient.GetAccountEntriesArchiveBytes(AccessParams, CurrentCompany.Id, SelectedArchive);
                var json = ZipHelper.Unzip(result.Content);
                var entries = JsonConvert.DeserializeObject<List<CustomAccountEntry>>(json, new JsonSerializerSettings()
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    NullValueHandling = NullValueHandling.Ignore
                });

                // The report date is the earliest creation date among all entries, carry-forwards
                // included; Min needs at least one entry and throws on an empty list.
                ReportDateDisplay = entries.Min(e => e.CreationDate).ToShortDateString();
                // Carry-forward entries are not listed as rows. Their sum becomes the opening
                // amount, assigned before LoadEntries because LoadEntries reads ReportMoney.
                // Example: carry-forwards of 800 and 200 give an opening of 1000.
                ReportMoney = entries.Where(e => e.CarryForward).Sum(e => e.Amount);
                LoadEntries(entries.Where(e => !e.CarryForward).ToList());
                CanUnloadArchive = true;
            }, "Gathering data, please wait...");
        }

        private void UnloadArchive()
        {
            // The unload flag is cleared at once, then the live data is reloaded under the wait
            // message.
            CanUnloadArchive = false;
            Async.Run(() =>
            {
                LoadCurrentCashFlow();
            }, "Gathering data, please wait...");
        }

        private void LoadCurrentCashFlow()
        {
            PageTitle = "Current Balance";
            // Live data comes from one service call that returns current cash, the last report
            // date and amount, and the entries to replay.
            var res = GlobalData.Instance.SoapClient.AccountGetCompanyCashFlow(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            CurrentCash = res.CompanyCurrentCash;
            ReportDateDisplay = res.LastReportDate.ToShortDateString();
            // ReportMoney is set before LoadEntries so the running balance starts from the last
            // report amount.
            ReportMoney = res.LastReportAmount;
            LoadEntries(res.Entries.Select(e => new CustomAccountEntry(e)).ToList());
        }

        private void LoadEntries(List<CustomAccountEntry> entries)
        {
            // The running balance starts at ReportMoney, and each entry's Amount is added to it in
            // turn.
            var currentCash = ReportMoney;

            var balLines = new List<BalanceLineVM>();
            int i = 0;
            // Entries are replayed oldest first, so each Balance is the total after that entry;
            // Order records this position.
            foreach (var e in entries.OrderBy(e => e.CreationDate))
            {
                currentCash += e.Amount;
                decimal expense = 0;
                decimal income = 0;
                // Negative amounts show as a positive Expense and all others as Income, so zero
                // becomes an income of 0. Example: opening 1000, then +500 and -200 gives balances
                // 1500 and 1300, with Income 500 and then Expense 200.
                if (e.Amount < 0)
                {
                    expense = -e.Amount;
                    income = 0;
                }
                else
                {
                    expense = 0;
                    income = e.Amount;
                }

                BalanceLineVM balLine = new BalanceLineVM()
                {
                    Description = e.Description,
                    Balance = currentCash,
                    Expense = expense,
                    Income = income,
                    Date = e.CreationDate,
                    Order = i++
                };
                balLines.Add(balLine);
            }

            // Rows are swapped into the bound collection on the UI thread in descending Order, so
            // the newest entry is listed first.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                BalanceLineVMs.Clear();
                BalanceLineVMs.AddRange(balLines.OrderByDescending(l => l.Order));
            });
        }

        public BaseCommand ExportToExcelCommmand { get; set; }
        public BaseCommand LoadSelectedArchiveCommand { get; set; }
        public BaseCommand UnloadArchiveCommand { get; set; }

        /// <summary>
        /// Asks for a target file and, when the dialog is confirmed, exports the grid in ExcelML
        /// format with column headers and footers; cancelling writes nothing.
        /// </summary>
        private void ExportToExcel()
        {
            var format = "xls";

            var dialog = new SaveFileDialog()
            {
                FileName = "Cashflow",
                DefaultExt = format,
                Filter = string.Format("{1} files (.{0})|.{0}|All files (.)|.", format, "Excel"),
                FilterIndex = 1
            };

            if (dialog.ShowDialog().GetValueOrDefault())
            {
                // The using block disposes the file stream once the export finishes.
                using (var stream = dialog.OpenFile())
                {
                    GridView.Export(stream, new GridViewExportOptions
                    {
                        Format = ExportFormat.ExcelML,
                        ShowColumnHeaders = true,
                        ShowColumnFooters = true,
                        ShowGroupFooters = false
                    });
                }
            }
        }
    }
}
