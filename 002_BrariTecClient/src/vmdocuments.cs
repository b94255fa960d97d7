/*
 * View model for a document viewer that steps through WSDocument entries with previous and next
 * commands that wrap around. Selecting an index fetches that document's bytes through the SOAP
 * client on a worker thread. The bytes are decoded into a bitmap exposed as SelectedDocument, and
 * a loader shows while this runs. A counter tags each load so that only the newest one publishes
 * its image or hides the loader. Any change to the list resets the selection to the first entry
 * and updates whether the navigation buttons show.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMDocuments : BaseViewModel
    {

        private ImageSource _selectedDocument;
        public ImageSource SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                _selectedDocument = value;
                OnPropertyChanged();
            }
        }

        private Visibility _buttonsVisibility;
        public Visibility ButtonsVisibility
        {
            get { return _buttonsVisibility; }
            set
            {
                _buttonsVisibility = value;
                OnPropertyChanged(nameof(ButtonsVisibility));
            }
        }

        private Visibility _loaderVisibility;
        public Visibility LoaderVisibility
        {
            get { return _loaderVisibility; }
            set
            {
                _loaderVisibility = value;
                OnPropertyChanged(nameof(LoaderVisibility));
            }
        }

        public BaseCommand PreviousDocumentCommand { get; set; }
        public BaseCommand NextDocumentCommand { get; set; }
        public ObservableRangeCollection<WSDocument> Documents { get; set; }

        public VMDocuments(IEnumerable<WSDocument> documents)
        {
            LoaderVisibility = Visibility.Collapsed;

            // An ObservableRangeCollection is used as it is, so later changes to it raise this
            // view model's CollectionChanged handler; any other sequence is copied once.
            if (documents is ObservableRangeCollection<WSDocument>)
            {
                Documents = documents as ObservableRangeCollection<WSDocument>;
            }
            else
            {
                Documents = new ObservableRangeCollection<WSDocument>();
                Documents.AddRange(documents);
            }

            // Runs before the CollectionChanged subscription and is not awaited, so the
            // constructor returns while the first image is still loading.
            SelectDocumentAsync(0);

            Documents.CollectionChanged += Documents_CollectionChanged;
            PreviousDocumentCommand = new BaseCommand(new System.Action(() =>
            {
                // Wraps around: with 3 documents, Previous from index 0 goes to 2. With an empty
                // list the index becomes -1, which is stored and loads nothing.
                int index = _selectedDocumentIndex - 1;
                if (index < 0)
                {
                    index = Documents.Count - 1;
                }

                SelectDocumentAsync(index);
            }));

            NextDocumentCommand = new BaseCommand(new System.Action(() =>
            {
                // With 3 documents, Next from index 2 wraps to 0.
                int index = _selectedDocumentIndex + 1;
                if (index >= Documents.Count)
                {
                    index = 0;
                }

                SelectDocumentAsync(index);
            }));
        }
        int _selectedDocumentIndex = 0;
        int _loadCounter = 0;
        /// <summary>
        /// The index is stored even when it is out of range, so the commands always step from the
        /// last requested position.
        /// </summary>
        private async void SelectDocumentAsync(int documentIndex)
        {
            _selectedDocumentIndex = documentIndex;

            if (0 <= documentIndex && documentIndex < Documents.Count)
            {
                LoaderVisibility = Visibility.Visible;
                // Ticket for this load. A later call increments the counter, and the checks below
                // then discard this load's result.
                int load = ++_loadCounter;

                try
                {
                    WSDocument selectedDoc = Documents[_selectedDocumentIndex];


                    byte[] content = null;
                    await Task.Run(() => { content = GlobalData.Instance.SoapClient.GetDocumentBytes(selectedDoc.Id); });
                    if (load != _loadCounter)
                    {
                        return;
                    }
                    using (var stream = new MemoryStream(content))
                    {
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        // OnLoad decodes the whole image during EndInit, which allows the using
                        // block to dispose the stream right afterwards.
                        img.CacheOption = BitmapCacheOption.OnLoad;
                        img.StreamSource = stream;
                        img.EndInit();
                        SelectedDocument = img;

                    }
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }
                finally
                {
                    // Only the newest load hides the loader, so an older request that finishes
                    // late does not hide it while a newer one is still running.
                    if (load == _loadCounter)
                    {
                        LoaderVisibility = Visibility.Collapsed;
                    }
                }

            }
        }

        private void Documents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The buttons show only when there are at least two documents to step between; with 0
            // or 1 they are collapsed.
            ButtonsVisibility = Documents.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            SelectDocumentAsync(0);
        }
    }
}
