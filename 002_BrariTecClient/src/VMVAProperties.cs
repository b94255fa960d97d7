/*
 * Edits the settings of the current VA, read from GlobalData.CurrentVA when the view model is
 * built. The constructor copies the VA's fields into bindable properties and loads its logo from
 * its URL. Save sends these values with an optional new logo, stores the VA the server returns as
 * CurrentVA and goes home. Dividend distribution takes two steps: a server quotation is shown for
 * confirmation, and only an OK triggers the actual distribution.
 */
using BrariTec.Api;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAProperties : BaseViewModel
    {
        string _website;
        string _description;
        int _percentLeftToPilots;
        /// <summary>
        /// Held as a whole percent, while the VA stores a fraction. The constructor multiplies by
        /// 100 and Save divides by 100, so 0.25 round-trips as 25. Convert.ToInt32 rounds halves to
        /// even, so 0.125 shows as 12.
        /// </summary>
        int _percentDividendsToDistribute;
        bool _forceAssignJobsToPilots;
        bool _automaticallyAssignJobWhenTaken;
        bool _automaticallyAssignJobWhenLoaded;
        bool _restrictEmployeesUsage;
        /// <summary>
        /// Set only by PickImage. When no new logo is picked, Save sends a null image and a null
        /// file name.
        /// </summary>
        string _vaimagePath;
        System.Windows.Media.ImageSource _vaimage;
        /// <summary>
        /// A snapshot taken at construction whose Id is used by Save and the dividend calls. It is
        /// not replaced when Save stores the server's result.
        /// </summary>
        VA _va;

        public string Website
        {
            get => _website;
            set
            {
                _website = value;
                OnPropertyChanged(nameof(Website));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public int PercentLeftToPilots
        {
            get => _percentLeftToPilots;
            set
            {
                _percentLeftToPilots = value;
                OnPropertyChanged(nameof(PercentLeftToPilots));
            }
        }

        public int PercentDividendsToDistribute
        {
            get => _percentDividendsToDistribute;
            set
            {
                _percentDividendsToDistribute = value;
                OnPropertyChanged(nameof(PercentDividendsToDistribute));
            }
        }
        public bool ForceAssignJobsToPilots
        {
            get => _forceAssignJobsToPilots;
            set
            {
                _forceAssignJobsToPilots = value;
                OnPropertyChanged(nameof(ForceAssignJobsToPilots));
            }
        }

        public bool AutomaticallyAssignJobWhenTaken
        {
            get => _automaticallyAssignJobWhenTaken;
            set
            {
                _automaticallyAssignJobWhenTaken = value;
                OnPropertyChanged(nameof(AutomaticallyAssignJobWhenTaken));
            }
        }

        public bool AutomaticallyAssignJobWhenLoaded
        {
            get => _automaticallyAssignJobWhenLoaded;
            set
            {
                _automaticallyAssignJobWhenLoaded = value;
                OnPropertyChanged(nameof(AutomaticallyAssignJobWhenLoaded));
            }
        }

        public bool RestrictEmployeesUsage
        {
            get => _restrictEmployeesUsage;
            set
            {
                _restrictEmployeesUsage = value;
                OnPropertyChanged(nameof(RestrictEmployeesUsage));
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
        public BaseCommand SaveCommand { get; set; }
        public BaseCommand ManageMembersCommand { get; set; }
        public BaseCommand PickImageCommand { get; set; }
        public BaseCommand DistributeDividendsCommand { get; set; }
        public VMVAProperties()
        {
            // GlobalData.Instance.CurrentVA must already be set, because it is dereferenced
            // straight away.
            _va = GlobalData.Instance.CurrentVA;
            if (_va.ImageUrl != null) 
            {
                    BitmapImage logo = new BitmapImage();
                    logo.BeginInit();
                    // Bypassing the image cache makes the logo load again from the URL, so a logo
                    // replaced at the same URL is shown.
                    logo.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    logo.CacheOption = BitmapCacheOption.None;
                    logo.UriSource = new Uri(_va.ImageUrl);
                    logo.EndInit();
                    VAImage = logo;
            }

            ForceAssignJobsToPilots = _va.ForceAssignJobsToPilots;
            AutomaticallyAssignJobWhenTaken = _va.AutomaticallyAssignJobWhenTaken;
            AutomaticallyAssignJobWhenLoaded = _va.AutomaticallyAssignJobWhenLoaded;
            Description = _va.Description;
            // Example: a stored fraction of 0.3 displays as 30.
            PercentDividendsToDistribute = Convert.ToInt32(_va.PercentDividendsToDistribute * 100);
            RestrictEmployeesUsage = _va.RestrictEmployeesUsage;
            Website = _va.Website;

            SaveCommand = new BaseCommand(Save);
            ManageMembersCommand = new BaseCommand(Navigation.NavigateToVAMembers);
            PickImageCommand = new BaseCommand(PickImage);
            DistributeDividendsCommand = new BaseCommand(DistributeDividends);
        }

        /// <summary>
        /// The first background call only fetches a quotation, whose Display text is shown with OK
        /// and Cancel. Cancel ends the flow. OK starts a second background call from the UI thread.
        /// Only a failed distribution is reported, and success shows nothing.
        /// </summary>
        void DistributeDividends()
        {
            Async.Run(() =>
            {
                var rDivi = GlobalData.Instance.SoapClient.GetVAGetDividendsQuotation(GlobalData.Instance.AccessParams, _va.Id, GlobalData.Instance.People.CompanyId.Value);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (rDivi.IsOk == false)
                        System.Windows.MessageBox.Show(Application.Current.MainWindow, rDivi.Message);
                    else
                    {
                        if (System.Windows.MessageBox.Show(Application.Current.MainWindow, rDivi.Content.Display, "Distribute Dividends", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            Async.Run(() =>
                            {
                                // A failed distribution is reported to the user.
                                var rDividends = GlobalData.Instance.SoapClient.VADistributeDividends(GlobalData.Instance.AccessParams, _va.Id, GlobalData.Instance.People.CompanyId.Value);
                                if (rDividends.IsOk == false)
                                {
                                    ViewModelBase.InvokeOnUIThread(() =>
                                    {
                                        System.Windows.MessageBox.Show(Application.Current.MainWindow, rDividends.Message);
                                    });
                                }
                              
                            }, "Gathering data, please wait...");
                        }
                    }
                });
            }, "Gathering data, please wait...");
        }


        /// <summary>
        /// The VA object sent to the server carries only the edited settings. The logo bytes are
        /// read from disk at save time, so a file removed since picking is sent as no image.
        /// </summary>
        void Save()
        {
            Async.Run(() =>
            {
                byte[] vaImage = null;
                if (_vaimagePath != null && File.Exists(_vaimagePath))
                {
                    vaImage = File.ReadAllBytes(_vaimagePath);
                }

                // PercentDividendsToDistribute is turned back into a fraction here, for example 30
                // becomes 0.3.
                var r = GlobalData.Instance.SoapClient.VAUpdate(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value,
                    _va.Id,
                    new VA() { Description = this.Description, PercentDividendsToDistribute = this.PercentDividendsToDistribute / 100d, ForceAssignJobsToPilots = this.ForceAssignJobsToPilots, AutomaticallyAssignJobWhenLoaded = this.AutomaticallyAssignJobWhenLoaded, AutomaticallyAssignJobWhenTaken = this.AutomaticallyAssignJobWhenTaken, RestrictEmployeesUsage = this.RestrictEmployeesUsage, Website = this.Website },
                    vaImage,Path.GetFileName(_vaimagePath)
                    );

                // On failure the server message is shown and the user stays on the page. On
                // success the returned VA becomes GlobalData's current VA and the app navigates
                // home.
                if (r.IsOk == false)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(r.Message);
                    });
                }
                else
                {
                    //Save
                    GlobalData.Instance.CurrentVA = r.Content;
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        Navigation.NavigateToHome();
                    });
                }
            }
            , "Saving...");
        }

        /// <summary>
        /// Same rules as picking a logo at VA creation. The path is kept for Save, and the preview
        /// replaces the logo loaded from the URL.
        /// </summary>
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
                    // Files up to 102400 bytes are accepted. Larger ones leave the current path
                    // and preview unchanged.
                    if (info.Length <= (100 * 1024))
                    {
                        //File will be saved
                        _vaimagePath = fileName;

                        BitmapImage logo = new BitmapImage();
                        logo.BeginInit();
                        // The bitmap is decoded from an in-memory copy of the bytes, so it does
                        // not keep the file open.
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
