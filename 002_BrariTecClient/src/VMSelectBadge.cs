/*
 * Loads the user's badges, lets the user pick one and saves it as the current company's badge.
 * Init fetches the badges on a background ThreadCatch and fills Badges on the UI thread, putting a
 * "None" entry first. VMBadge entries call SetSelectedBadge to keep a single selection.
 * ValidateCommand sends the choice to the server, updates the cached company and closes the
 * window. ShowLoader is true while either background task runs.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMSelectBadge : BaseViewModel
    {
        private bool _showLoader;
        /// <summary>
        /// Closed by ValidateCommand once the badge is saved.
        /// </summary>
        private Window _w;

        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        public ObservableRangeCollection<VMBadge> Badges { get; set; }

        public BaseCommand ValidateCommand { get; set; }

        public VMSelectBadge(Window w)
        {
            _w = w;

            Badges = new ObservableRangeCollection<VMBadge>();

            ValidateCommand = new BaseCommand(() =>
            {
                // Nothing happens when no entry is selected.
                VMBadge selectedBadge = Badges.FirstOrDefault(b => b.IsSelected);

                if (selectedBadge != null)
                {
                    ShowLoader = true;

                    ThreadCatch c = new ThreadCatch(() =>
                    {
                        // The "None" entry has a null BadgeId, so that value is sent to the server
                        // and cached as the current badge.
                        GlobalData.Instance.SoapClient.SetCompanyCurrentBadge(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, selectedBadge.BadgeId);
                        GlobalData.Instance.CurrentCompany.CurrentBadgeId = selectedBadge.BadgeId;
                        GlobalData.Instance.CurrentCompany.CurrentBadgeName = selectedBadge.Badge.Name;
                        GlobalData.Instance.CurrentCompany.CurrentBadgeUrl = selectedBadge.Badge.Url;

                        // Closing the window and clearing the loader touch UI objects, so they are
                        // marshalled back to the UI thread.
                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                        {
                            _w.Close();

                            ShowLoader = false;
                        });
                    });
                    c.Start();
                }
            });
        }

        /// <summary>
        /// Must be called after construction; WSelectBadge calls it once DataContext is set.
        /// </summary>
        public override void Init()
        {
            base.Init();

            ShowLoader = true;

            ThreadCatch c = new ThreadCatch(() =>
            {
                BrariTec.Api.Auth.Badge[] badges = WSConf.AuthWSClient().GetUserBadges(AuthenticationBusiness.GetAccessToken(), null).Content;

                // The current badge id is read before switching threads so every entry's initial
                // selection compares against the same value.
                Guid? currentBadgeId = GlobalData.Instance.CurrentCompany.CurrentBadgeId;

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    Badges.Clear();

                    Badges.AddRange(badges.Select(b =>
                    {
                        return new VMBadge(this, b.Id, b, currentBadgeId);
                    }));

                    BrariTec.Api.Auth.Badge badge = new Api.Auth.Badge()
                    {
                        Id = Guid.Empty,
                        Name = "None",
                        Url = null
                    };

                    // The "None" entry is built with a Guid.Empty id on its Badge but a null
                    // BadgeId, and is inserted at index 0 after the fetched badges.
                    Badges.Insert(0, new VMBadge(this, null, badge, currentBadgeId));

                    ShowLoader = false;
                });
            });
            c.Start();
        }

        /// <summary>
        /// Clears every entry whose id differs from badgeId; entries sharing that id, including the
        /// caller, keep their state.
        /// </summary>
        public void SetSelectedBadge(Guid? badgeId)
        {
            foreach (VMBadge badge in Badges)
            {
                if (badge.BadgeId != badgeId)
                    badge.IsSelected = false;
            }
        }
    }
}
