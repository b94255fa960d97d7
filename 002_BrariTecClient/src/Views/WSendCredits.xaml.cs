/*
 * A dialog for sending an amount of money from the current company to another company. The view
 * model opens with 10000 and a default description. OK closes the dialog and runs
 * SendMoneyToCompany through Async.Run under a status text. It then refreshes the dashboard view
 * model and shows either the server message or a success notice on the UI thread. Cancel only sets
 * DialogResult to false.
 */
using BrariTec.Api;
using System.Windows;

namespace BrariTec.Client.Views
{
    public partial class WSendCredits : WindowBase
    {
        private VMWSendCredit _vm { get; set; }

        public WSendCredits(BrariTec.Api.Company toCompany)
        {
            InitializeComponent();
            _vm = new VMWSendCredit(toCompany);
            DataContext = _vm;
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// DialogResult is set before the transfer runs, so the dialog closes whatever the outcome,
        /// and any error appears only later in a message box.
        /// </summary>
        private void OKClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.SendMoneyToCompany(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _vm.ToCompany.Id, _vm.Description, _vm.Amount);
                // Refresh runs whether the transfer succeeded or not.
                VMDashboard.Instance.Refresh();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (!result.IsOk)
                    {
                        System.Windows.MessageBox.Show(result.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("The amount has been successfully sent.", "Send Credits");
                    }
                });
            }, "Sending Credits...");
        }
    }

    public class VMWSendCredit : BaseViewModel
    {
        #region attributes
        decimal _amount;
        string _description;
        Company _toCompany;
        #endregion
        #region public properties
        public ObservableRangeCollection<LogVM> LogVMs { get; set; }
        public decimal Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }
        public Company ToCompany
        {
            get
            {
                return _toCompany;
            }
            set
            {
                _toCompany = value;
                OnPropertyChanged("ToCompany");
            }
        }
        #endregion
        #region constructor
        /// <summary>
        /// These are only starting values; OKClick sends whatever Amount and Description hold when
        /// OK is clicked.
        /// </summary>
        public VMWSendCredit(Company toCompany)
        {
            ToCompany = toCompany;
            Amount = 10000;
            Description = "Credits Transfert";
        }
        #endregion
    }
}
