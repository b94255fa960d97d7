/*
 * Shows a company as a link labelled with its airline code, plus a mail button whose visibility
 * depends on the company and the ShowMailButton flag. Both dependency properties are handled in
 * one OnPropertyChanged override, which refreshes the link text, tooltip and button visibility
 * whenever either one changes. The link and button commands navigate to the company's detail page
 * or its mails, and both do nothing while Company is null.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCCompany.xaml
    /// </summary>
    public partial class UCCompany : UserControl
    {
        #region Properties

        /// <summary>
        /// Registered without metadata, so there is no change callback; new values are handled in
        /// OnPropertyChanged, matched by the name "Company".
        /// </summary>
        public static readonly DependencyProperty CompanyProperty =
            DependencyProperty.Register("Company", typeof(Company), typeof(UCCompany));

        public Company Company
        {
            get { return (Company)GetValue(CompanyProperty); }
            set { SetValue(CompanyProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so it defaults to false and the mail button stays collapsed
        /// unless a caller sets it to true.
        /// </summary>
        public static readonly DependencyProperty ShowMailButtonProperty =
            DependencyProperty.Register("ShowMailButton", typeof(bool), typeof(UCCompany));

        public bool ShowMailButton
        {
            get { return (bool)GetValue(ShowMailButtonProperty); }
            set { SetValue(ShowMailButtonProperty, value); }
        }

        #endregion

        #region Constructor

        public UCCompany()
        {
            InitializeComponent();
            // Commands are attached after InitializeComponent because that call creates the named
            // HyperlinkButton and MailButton elements.
            HyperlinkButton.Command = new BaseCommand(CMDCompanyDetails);
            MailButton.Command = new BaseCommand(CMDCompanyMail);
        }

        #endregion

        #region Commands

        private void CMDCompanyMail()
        {
            if (Company == null) return;
            Navigation.NavigateToMails(Company.AirlineCode, null, Company.WorldId);
        }

        private void CMDCompanyDetails()
        {
            if (Company == null) return;
            Navigation.NavigateToCompanyDetail(Company.Id);
        }

        #endregion

        #region Privates methods

        /// <summary>
        /// Counts the Foreground changes copied to the link. The check passes for 0, 1 and 2, so
        /// only the first three are copied and later ones leave the link's colour untouched.
        /// </summary>
        private int _foregroundInitCount = 0;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Name == "Company")
            {
                if (Company == null)
                {
                    HyperlinkButton.Text = string.Empty;
                    HyperlinkButton.ToolTip = null;
                }
                else
                {
                    HyperlinkButton.Text = Company.AirlineCode;
                    HyperlinkButton.ToolTip = Company.AirlineCode + " - " + Company.Name;
                }

                // Visibility depends on both Company and ShowMailButton, so it is recomputed when
                // either of them changes.
                ComputeShowMailButtonVisibility();
            }
            else if (e.Property.Name == "ShowMailButton")
            {
                ComputeShowMailButtonVisibility();
            }
            else if (e.Property.Name == "Foreground")
            {
                if (_foregroundInitCount <= 2)
                {
                    HyperlinkButton.Foreground = Foreground;
                    _foregroundInitCount++;
                }
            }
        }

        private void ComputeShowMailButtonVisibility()
        {
            // Hidden when there is no company, when it is the current company, or when the flag is
            // off. Short-circuit order means CurrentCompany is read only when Company is non-null,
            // and CurrentCompany must then be non-null too.
            if (Company == null || Company.Id == GlobalData.Instance.CurrentCompany.Id || !ShowMailButton)
            {
                MailButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                MailButton.Visibility = Visibility.Visible;
            }
        }

        #endregion
    }
}
