/*
 * News carousel view model that loads items from the web service on a background thread as soon as
 * it is built. LoadNews hides both arrows, fetches with argument 5 and maps each item into a
 * VMNewsItem. On the UI thread it appends them, selects the first and shows the arrows when more
 * than one exists. The next and previous commands step SelectedNews through News with wraparound,
 * and GoToSelectedNews opens its permalink.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMNews : BaseViewModel
    {
        public VMNews()
        {
            News = new ObservableRangeCollection<VMNewsItem>();
            NextNewsCommand = new BaseCommand(CMDNextNews);
            PreviousNewsCommand = new BaseCommand(CMDPreviousNews);
            // Loading starts here, so SelectedNews stays null and both arrows stay hidden until
            // the background fetch reaches the UI thread.
            Load();
        }

        public VMNewsItem SelectedNews
        {
            get { return _selectedNews; }
            set
            {
                _selectedNews = value;
                OnPropertyChanged(nameof(SelectedNews));
            }
        }

        public bool ShowPreviousNewsButton
        {
            get { return _showPreviousNewsButton; }
            set
            {
                _showPreviousNewsButton = value;
                OnPropertyChanged(nameof(ShowPreviousNewsButton));
            }
        }

        public bool ShowNextNewsButton
        {
            get { return _showNextNewsButton; }
            set
            {
                _showNextNewsButton = value;
                OnPropertyChanged(nameof(ShowNextNewsButton));
            }
        }
        public BaseCommand PreviousNewsCommand { get; set; }
        public BaseCommand NextNewsCommand { get; set; }
        public ObservableRangeCollection<VMNewsItem> News { get; set; }
        VMNewsItem _selectedNews;
        bool _showPreviousNewsButton;
        bool _showNextNewsButton;

        public void GoToSelectedNews()
        {
            // Only absolute http or https addresses are handed to Process.Start; a null selection,
            // a relative or malformed link, or another scheme does nothing.
            if (SelectedNews != null
                && Uri.TryCreate(SelectedNews.Permalink, UriKind.Absolute, out Uri permalink)
                && (permalink.Scheme == Uri.UriSchemeHttp || permalink.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(permalink.AbsoluteUri);
            }
        }

        void Load()
        {
            var t = new ThreadCatch(LoadNews);
            t.Start();
        }

        void CMDNextNews()
        {
            if (News.Count > 1)
            {
                int index = News.IndexOf(SelectedNews) + 1;
                // Wraps past the end: with three items and the third selected, index 3 becomes 0.
                if (index >= News.Count) index = 0;
                SelectedNews = News[index];
            }
        }

        void CMDPreviousNews()
        {
            if (News.Count > 1)
            {
                int index = News.IndexOf(SelectedNews) - 1;
                // Wraps before the start: with three items and the first selected, index -1
                // becomes 2.
                if (index < 0) index = News.Count - 1;
                SelectedNews = News[index];
            }
        }

        void LoadNews()
        {
            ShowPreviousNewsButton = false;
            ShowNextNewsButton = false;

            try
            {
                var result = WSConf.AuthWSClient().GetLatestNews(5);

                if (!result.IsSuccess || result.Content == null)
                {
                    // Turning a failed or empty result into an exception sends it to the empty
                    // catch below, which leaves News empty and both arrows hidden.
                    throw new Exception(result.Error?.Message);
                }

                // Chapo is always set to an empty string; the other fields take the service item's
                // values as they are.
                var vmnews = result.Content.Select(n => new VMNewsItem
                {
                    Title = n.Title,
                    Chapo = "",
                    ImageUrl = n.ImageUrl,
                    Permalink = n.Url,
                    PublishDate = n.PublishedAt
                }).ToList();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    News.AddRange(vmnews);
                    SelectedNews = News.FirstOrDefault();
                    ShowPreviousNewsButton = News.Count() > 1;
                    ShowNextNewsButton = News.Count() > 1;
                });
            }
            catch (Exception)
            {
            }
        }
    }

    public class VMNewsItem
    {
        public string ImageUrl { get; set; }
        public string Title { get; set; }
        public string Chapo { get; set; }
        public DateTime PublishDate { get; set; }
        public string Permalink { get; set; }
    }
}
