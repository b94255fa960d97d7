/*
 * Fills the weekly leaderboard screen. Init pulls player stats for the current company's world,
 * plus the company's own figures, from the SOAP client. It then rebuilds six top-ten lists on the
 * UI thread, each ranked by one stat. The banner reports either that no stats exist yet or the
 * report date of the first stat entry. IsAirline is read once in the constructor from the global
 * current company, so Init does not refresh it.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMLeaderBoard : BaseViewModel
    {
        /// <summary>
        /// Exposes the shared singleton so bindings can reach it through this view model.
        /// </summary>
        public GlobalData GlobalData { get { return GlobalData.Instance; } }
        private string _bannerDisplay;
        public string BannerDisplay
        {
            get { return this._bannerDisplay; }
            set
            {
                _bannerDisplay = value;
                OnPropertyChanged("BannerDisplay");
            }
        }

        private decimal _currentCompanyValue;
        public decimal CurrentCompanyValue
        {
            get { return this._currentCompanyValue; }
            set
            {
                _currentCompanyValue = value;
                OnPropertyChanged("CurrentCompanyValue");
            }
        }

        private decimal _outsourcedJobsExpenses;
        public decimal OutsourcedJobsExpenses
        {
            get { return this._outsourcedJobsExpenses; }
            set
            {
                _outsourcedJobsExpenses = value;
                OnPropertyChanged("OutsourcedJobsExpenses");
            }
        }

        private double _playerCruiseHours;
        public double PlayerCruiseHours
        {
            get { return this._playerCruiseHours; }
            set
            {
                _playerCruiseHours = value;
                OnPropertyChanged("PlayerCruiseHours");
            }
        }

        private double _playerHours;
        public double PlayerHours
        {
            get { return this._playerHours; }
            set
            {
                _playerHours = value;
                OnPropertyChanged("PlayerHours");
            }
        }

        public bool IsAirline { get; set; }

        public ObservableRangeCollection<PlayerStats> Top10ReturnOnAsset { get; set; }
        public ObservableRangeCollection<PlayerStats> Top10Reputation { get; set; }
        public ObservableRangeCollection<PlayerStats> Top10CompanyValue { get; set; }
        public ObservableRangeCollection<PlayerStats> Top10PlayerCruiseHours { get; set; }
        public ObservableRangeCollection<PlayerStats> Top10PlayerHours { get; set; }
        public ObservableRangeCollection<PlayerStats> Top10OutsourcedJobsExpenses { get; set; }

        /// <summary>
        /// The collections are created once here; Init clears and refills them, so bound views keep
        /// the same instances.
        /// </summary>
        public VMLeaderBoard()
        {
            Top10ReturnOnAsset = new ObservableRangeCollection<PlayerStats>();
            Top10Reputation = new ObservableRangeCollection<PlayerStats>();
            Top10CompanyValue = new ObservableRangeCollection<PlayerStats>();
            Top10PlayerCruiseHours = new ObservableRangeCollection<PlayerStats>();
            Top10PlayerHours = new ObservableRangeCollection<PlayerStats>();
            Top10OutsourcedJobsExpenses = new ObservableRangeCollection<PlayerStats>();

            this.IsAirline = GlobalData.Instance.CurrentCompany.IsAirlinerCompany;

        }
        public override void Init()
        {
            base.Init();

            // A synchronous call; everything up to the UI-thread block runs on the calling thread,
            // and this one list feeds all six rankings.
            List<PlayerStats> weeklyPlayerStat = GlobalData.Instance.SoapClient.GetPlayerStats(AccessParams, CurrentCompany.Id, CurrentCompany.WorldId, DateTime.UtcNow);

            if (weeklyPlayerStat.Count == 0)
            {
                BannerDisplay = "No Leaderboards available for this world until next week";
            }
            else
            {
                // The date comes from the first element only and is formatted as a culture short
                // date.
                BannerDisplay =
                    $"Leaderboards at {weeklyPlayerStat[0].ReportDate:d} (updated each week) - Only includes companies active in last 2 weeks";
            }

            // The company value shown is the DeltaBalance field of this balance sheet.
            Api.WSGetCompanyBalanceSheet wSGetCompanyBalanceSheet = GlobalData.Instance.SoapClient.AccountGetCompanyBalanceSheet(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            CurrentCompanyValue = wSGetCompanyBalanceSheet.DeltaBalance;
            // Each figure is a separate service request for the current company.
            PlayerCruiseHours = GlobalData.Instance.SoapClient.GetPlayerCruiseHours(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            PlayerHours = GlobalData.Instance.SoapClient.GetPlayerHours(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            OutsourcedJobsExpenses = GlobalData.Instance.SoapClient.GetOutsourcedJobsExpenses(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);

            // Collection changes are marshalled to the UI thread because bound controls observe
            // them; the scalar properties above are set directly.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Top10ReturnOnAsset.Clear();
                // Each list is cleared first, so a repeated Init replaces its rows rather than
                // appending. With fewer than ten stats Take returns them all, and ties keep the
                // service order because OrderByDescending is stable.
                Top10ReturnOnAsset.AddRange(weeklyPlayerStat.OrderByDescending(s => s.ReturnOnAssets).Take(10));

                Top10Reputation.Clear();
                Top10Reputation.AddRange(weeklyPlayerStat.OrderByDescending(s => s.Reputation).Take(10));

                Top10CompanyValue.Clear();
                Top10CompanyValue.AddRange(weeklyPlayerStat.OrderByDescending(s => s.CompanyValue).Take(10));

                Top10PlayerCruiseHours.Clear();
                Top10PlayerCruiseHours.AddRange(weeklyPlayerStat.OrderByDescending(s => s.PlayerCruiseHours).Take(10));

                Top10PlayerHours.Clear();
                Top10PlayerHours.AddRange(weeklyPlayerStat.OrderByDescending(s => s.PlayerHours).Take(10));

                Top10OutsourcedJobsExpenses.Clear();
                // Only companies with positive outsourcing expenses are ranked, so this list can
                // be shorter than the others; for example, 15 stats with 4 positive values give 4
                // rows.
                Top10OutsourcedJobsExpenses.AddRange(weeklyPlayerStat.Where(s => s.OutsourcedJobsExpenses > 0).OrderByDescending(s => s.OutsourcedJobsExpenses).Take(10));
            });
        }


    }
}
