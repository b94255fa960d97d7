/*
 * View models for a loans page: the company's current loans, the loan proposals it can accept, and
 * its credit notation. GetLoans pulls all three from the server and rebuilds both bound lists;
 * Init and Refresh call it. Each LoanVM and LoanProposalVM keeps its parent page. After repaying
 * or taking a loan on a background task, it calls GetLoans back on the UI thread and starts a
 * company data refresh.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMLoans : BaseViewModel
    {

        private int _proposalCount;
        private int _loansCount;
        private CompanyNotation _companyNotation;
        private bool _canAccessLoans;

        public ObservableRangeCollection<LoanVM> LoanVMs { get; set; }
        public ObservableRangeCollection<LoanProposalVM> LoanProposalVMs { get; set; }

        public BaseCommand NavigateToSkillTreeCommand { get; set; }

        public int LoansProposalCount
        {
            get => _proposalCount; set
            {
                _proposalCount = value;
                OnPropertyChanged("LoansProposalCount");
            }
        }

        public int LoansCount
        {
            get => _loansCount;
            set
            {
                _loansCount = value;
                OnPropertyChanged("LoansCount");
            }
        }

        public CompanyNotation CompanyNotation
        {
            get => _companyNotation;
            set
            {
                _companyNotation = value;
                OnPropertyChanged("CompanyNotation");
            }
        }

        public bool CanAccessLoans
        {
            get => _canAccessLoans; set
            {
                _canAccessLoans = value;
                OnPropertyChanged("CanAccessLoans");
            }
        }

        public VMLoans()
        {
            LoanVMs = new ObservableRangeCollection<LoanVM>();
            LoanProposalVMs = new ObservableRangeCollection<LoanProposalVM>();
            NavigateToSkillTreeCommand = new BaseCommand(() => { Navigation.NavigateToSkillsTree(); });
        }
        public override void Init()
        {
            base.Init();
            GetLoans();
        }

        public override void Refresh()
        {
            base.Refresh();
            GetLoans();
        }

        /// <summary>
        /// Runs on the caller's thread with three server calls in sequence. It updates the bound
        /// collections, so background tasks run it on the UI thread. The counts are taken from
        /// the fetched lists, not from the view models.
        /// </summary>
        public void GetLoans()
        {
            LoanVMs.Clear();
            var loans = GlobalData.Instance.SoapClient.GetLoansByCompany(GlobalData.Instance.CurrentCompany.Id);
            LoanVMs.AddRange(loans.Select(l => new LoanVM(this, l)));
            LoansCount = loans.Count;

            LoanProposalVMs.Clear();
            var loanProposals = GlobalData.Instance.SoapClient.GetLoansProposal(GlobalData.Instance.CurrentCompany.Id);
            LoanProposalVMs.AddRange(loanProposals.Loans.Select(l => new LoanProposalVM(this, l)));
            LoansProposalCount = loanProposals.Loans.Count;
            // Access to loans comes from the proposals response, not from the current loans call.
            CanAccessLoans = loanProposals.CanAccess;
            CompanyNotation = GlobalData.Instance.SoapClient.GetCompanyNotation(GlobalData.Instance.CurrentCompany.Id);
        }
    }

    public class LoanVM: BaseViewModel
    {
        private VMLoans _mainVM;
        public Loan Loan { get; set; }

        public BaseCommand RepayLoanCommand { get; set; }

        /// <summary>
        /// Remaining weekly payments times the weekly amount, with no other adjustment here. For
        /// example, a 52-week loan at 100 per week with 10 payments made gives 42 × 100 = 4200.
        /// </summary>
        public decimal DueToday => Loan.WeeklyPayment * (Loan.DurationInWeeks - Loan.WeeklyPaymentNumber);
        public int RemainingWeeks => Loan.DurationInWeeks - Loan.WeeklyPaymentNumber;

        public LoanVM(VMLoans vmLoans, Loan loan)
        {
            Loan = loan;
            _mainVM = vmLoans;
            RepayLoanCommand = new BaseCommand(() => { RepayLoanQuotation(); });
        }

        /// <summary>
        /// The quotation is fetched in the background, then the confirmation is shown on the UI
        /// thread because it opens a message box.
        /// </summary>
        private void RepayLoanQuotation()
        {
            Async.Run(() =>
            {
                var quotation = GlobalData.Instance.SoapClient.GetRepayLoanQuotation(GlobalData.Instance.AccessParams, CurrentCompany.Id, Loan.Id);
                ViewModelBase.InvokeOnUIThread(() => { RepayLoan(quotation.Content); });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// The quotation text is shown ahead of the question, and choosing No does nothing. On Yes
        /// the repayment runs in the background. The loan lists are then reloaded on the UI thread,
        /// and company data is refreshed.
        /// </summary>
        private void RepayLoan(RepayLoanQuotation quotation)
        {
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, quotation.Text+"\r\nAre you sure you want to repay this loan?", "Loan Repay", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    GlobalData.Instance.SoapClient.RepayLoan(GlobalData.Instance.AccessParams, Loan.Id);
                    ViewModelBase.InvokeOnUIThread(() => { _mainVM.GetLoans(); });
                    GlobalData.Instance.RefreshCompanyDataAsync();
                }, "Repaying Loan...");
            }
        }
    }

    public class LoanProposalVM:BaseViewModel
    {
        private VMLoans _mainVM;
        public Loan LoanProposal { get; set; }

        public BaseCommand TakeLoanCommand { get; set; }

        public LoanProposalVM(VMLoans vmLoans, Loan loan)
        {
            LoanProposal = loan;
            _mainVM = vmLoans;
            TakeLoanCommand = new BaseCommand(() => { TakeLoan(); });
        }

        /// <summary>
        /// Runs without a confirmation box. The server receives the proposal's duration and
        /// principal rather than an identifier for the proposal.
        /// </summary>
        private void TakeLoan()
        {
            Async.Run(() =>
            {
                GlobalData.Instance.SoapClient.TakeLoan(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, LoanProposal.DurationInWeeks, LoanProposal.Principal);
                ViewModelBase.InvokeOnUIThread(() => { _mainVM.GetLoans(); });
                GlobalData.Instance.RefreshCompanyDataAsync();
            }, "Registering Loan...");
        }
    }
}
