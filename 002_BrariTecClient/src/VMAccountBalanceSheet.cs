/*
 * Backs a company balance-sheet view. Init calls the base initializer, then fetches the sheet
 * through the shared SOAP client, using the global access parameters and the current company id.
 * Two commands export either the assets grid or the ownership grid to a file the user picks. Both
 * grid references must be set from outside before their command runs.
 */
using Microsoft.Win32;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
    public class VMAccountBalanceSheet : BaseViewModel
    {
        /// <summary>
        /// Backing field for BalanceSheet; the setter notifies on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        WSGetCompanyBalanceSheet _balanceSheet;
        public WSGetCompanyBalanceSheet BalanceSheet
        {
            get
            {
                return _balanceSheet;
            }
            set
            {
                _balanceSheet = value;
                this.OnPropertyChanged("BalanceSheet");
            }
        }

        /// <summary>
        /// Assigned by the owning view; the export commands call Export on these references
        /// directly.
        /// </summary>
        public Telerik.Windows.Controls.RadGridView OwershipGridView { get; set; }

        public Telerik.Windows.Controls.RadGridView AssetsGridView { get; set; }
        public BaseCommand ExportAssetsToExcelCommmand { get; set; }
        public BaseCommand ExportOwnershipToExcelCommmand { get; set; }
        public VMAccountBalanceSheet() : base()
        {
            ExportAssetsToExcelCommmand = new BaseCommand(() => ExportAssetsToExcel());
            ExportOwnershipToExcelCommmand = new BaseCommand(() => ExportOwnershipToExcel());
        }

        private void ExportAssetsToExcel()
        {
            // The extension feeds both DefaultExt and the filter: the format call yields "Excel
            // files (*.xls)|*.xls|All files (*.*)|*.*", and FilterIndex 1 picks the first pair
            // because the index is 1-based.
            string extension = "xls";
            SaveFileDialog dialog = new SaveFileDialog
            {
                FileName = "Assets",
                DefaultExt = extension,
                Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", extension, "Excel"),
                FilterIndex = 1
            };

            // ShowDialog returns a nullable bool; only an explicit true goes on, so a cancelled or
            // closed dialog writes nothing.
            bool? result = dialog.ShowDialog();

            if (result == true)
            {
                // The stream is disposed when the export returns, which closes the chosen file.
                using (System.IO.Stream stream = dialog.OpenFile())
                {
                    Telerik.Windows.Controls.GridViewExportOptions exportOptions = new Telerik.Windows.Controls.GridViewExportOptions();
                    // The grid content is written as HTML markup, even though the file is named
                    // .xls.
                    exportOptions.Format = Telerik.Windows.Controls.ExportFormat.Html;
                    exportOptions.ShowColumnHeaders = true;
                    exportOptions.ShowColumnFooters = true;
                    // Column headers and footers are included; group footers are left out.
                    exportOptions.ShowGroupFooters = false;

                    AssetsGridView.Export(stream, exportOptions);
                }
            }
        }

        /// <summary>
        /// Same flow as the assets export, differing only in the default file name and the grid
        /// exported.
        /// </summary>
        private void ExportOwnershipToExcel()
        {
            string extension = "xls";
            SaveFileDialog dialog = new SaveFileDialog
            {
                FileName = "Ownership",
                DefaultExt = extension,
                Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", extension, "Excel"),
                FilterIndex = 1
            };

            bool? result = dialog.ShowDialog();

            if (result == true)
            {
                using (System.IO.Stream stream = dialog.OpenFile())
                {
                    Telerik.Windows.Controls.GridViewExportOptions exportOptions = new Telerik.Windows.Controls.GridViewExportOptions();
                    exportOptions.Format = Telerik.Windows.Controls.ExportFormat.Html;
                    exportOptions.ShowColumnHeaders = true;
                    exportOptions.ShowColumnFooters = true;
                    exportOptions.ShowGroupFooters = false;

                    OwershipGridView.Export(stream, exportOptions);
                }
            }
        }

        public override void Init()
        {
            base.Init();
            // Synchronous call; assigning through the property raises BalanceSheet so bound
            // controls refresh.
            BalanceSheet = GlobalData.Instance.SoapClient.AccountGetCompanyBalanceSheet(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
        }
    }
}
