/*
 * A dialog that binds a source description and URL through its view model. Its OK command sets
 * DialogResult to true, which in WPF closes a window opened with ShowDialog.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client.Views
{
    public partial class WDocumentSource : WindowBase
    {
        public VMDocumentSource ViewModel { get; set; }

        /// <summary>
        /// The view model gets this window so its command can set DialogResult. ViewModel is public
        /// so SourceDescription and SourceUrl can be set from outside.
        /// </summary>
        public WDocumentSource()
        {
            InitializeComponent();
            ViewModel = new VMDocumentSource(this);
            DataContext = ViewModel;
        }
    }

    public class VMDocumentSource : BaseViewModel
    {
        #region attributes
        private string _sourceDescription;
        private string _sourceUrl;
        #endregion
        #region public properties
        public string SourceDescription
        {
            get
            {
                return _sourceDescription;
            }
            set
            {
                _sourceDescription = value;
                OnPropertyChanged("SourceDescription");
            }
        }

        public string SourceUrl
        {
            get
            {
                return _sourceUrl;
            }
            set
            {
                _sourceUrl = value;
                OnPropertyChanged("SourceUrl");
            }
        }
        #endregion
        #region commands
        public BaseCommand OKCommand { get; set; }
        #endregion

        /// <summary>
        /// Only the OK path is defined here; it always reports true.
        /// </summary>
        public VMDocumentSource(WDocumentSource window)
        {
            OKCommand = new BaseCommand(() =>
                {
                    window.DialogResult = true;
                });
        }
    }
}
