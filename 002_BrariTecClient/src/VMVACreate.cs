/*
 * Collects a name, a code, starting owner equity and an optional logo for a new VA, and sends them
 * to the server. PickImage stores the chosen file's path and a preview. Create reads the file
 * bytes at submit time in the background. On success, Create reloads the current VA and membership
 * into GlobalData, updates navigation and asks whether to open VA management.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVACreate : BaseViewModel
    {
        string _name;
        string _code;
        decimal _initialOwnerEquity;
        /// <summary>
        /// Set only by PickImage. It stays null when no logo was picked, and Create then sends a
        /// null image and a null file name.
        /// </summary>
        string _vaimagePath;
        System.Windows.Media.ImageSource _vaimage;

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Code
        {
            get => _code;
            set
            {
                _code = value;
                OnPropertyChanged(nameof(Code));
            }
        }

        public decimal InitialOwnerEquity
        {
            get => _initialOwnerEquity;
            set
            {
                _initialOwnerEquity = value;
                OnPropertyChanged(nameof(InitialOwnerEquity));
            }
        }

        public System.Windows.Media.ImageSource VAImage
        {
            get => _vaimage;
            set
            {
                _vaimage = value;
                OnPropertyChanged(nameof(VAImage));
            }
        }

        public BaseCommand CreateCommand { get; set; }
        public BaseCommand PickImageCommand { get; set; }

        public VMVACreate()
        {
            CreateCommand = new BaseCommand(Create);
            PickImageCommand = new BaseCommand(PickImage);
            // Starting equity defaults to 100000.
            InitialOwnerEquity = 100000;
        }

        /// <summary>
        /// Limits Code to 5 characters. Assigning the shortened value re-enters this method through
        /// the setter, and the second pass stops because the length is now 5. Example: "ABCDEFG"
        /// becomes "ABCDE".
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if(propertyName == "Code")
            {
                if (Code != null && Code.Length > 5)
                    Code = Code.Substring(0, 5);
            }
        }

        /// <summary>
        /// The image is read from disk only now. If the file was deleted after it was picked, the
        /// VA is created without a logo.
        /// </summary>
        void Create()
        {
            Async.Run(() =>
            {
                byte[] vaImage = null;
                if(_vaimagePath!=null && File.Exists(_vaimagePath))
                { 
                    vaImage = File.ReadAllBytes(_vaimagePath);
                }

                var result = GlobalData.Instance.SoapClient.VACreate(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Name, Code, InitialOwnerEquity, vaImage, Path.GetFileName(_vaimagePath));
                if (result.IsOk == false)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                }
                else
                {
                    // After a successful creation, the VA and the user's membership are fetched
                    // again so that GlobalData and navigation reflect the new VA.
                    GlobalData.Instance.CurrentVA = GlobalData.Instance.SoapClient.VAGetVA(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
                    GlobalData.Instance.CurrentVAMember = GlobalData.Instance.SoapClient.VAGetMember(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;

                    VMNavigation.Instance.UpdateVA();

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // Both answers end with NavigateBack. Yes first navigates to VA
                        // management.
                        if(MessageBox.Show("Would you like to open the VA Management mode now?", "VA", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Navigation.NavigateToVAManage();
                            Navigation.NavigateBack();
                        }
                        else
                            Navigation.NavigateBack();
                    });
                }
            }
            , "Creating VA...");
        }

        void PickImage()
        {
            System.Windows.Forms.OpenFileDialog dlgInput = new System.Windows.Forms.OpenFileDialog();
            dlgInput.Filter = "Image Files(*.PNG;*.JPG;*.GIF)|*.PNG;*.JPG;*.GIF";
            if (dlgInput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = dlgInput.FileName;
                    if (File.Exists(fileName))
                    {
                        FileInfo info = new FileInfo(fileName);
                        // The limit is 100 × 1024 = 102400 bytes, and a file of exactly that size
                        // is accepted.
                        if (info.Length <= (100 * 1024))
                        {
                            //File will be saved
                            _vaimagePath = fileName;

                            BitmapImage logo = new BitmapImage();
                            logo.BeginInit();
                            // The bitmap is decoded from an in-memory copy of the bytes, so it
                            // does not keep the file open.
                            logo.StreamSource = new MemoryStream(File.ReadAllBytes(fileName));
                            logo.EndInit();
                            VAImage = logo;
                        }
                        else
                            System.Windows.MessageBox.Show("Max size : 100ko");
                    }
                }
        }
    }
}
