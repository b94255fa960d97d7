/*
 * Wraps one Factory for display. The constructor derives everything the list and map show: manage
 * rights, map location, tooltip, tier flags, average machine efficiency, estimated industry points
 * per day, image, border color and airport boost. Its commands navigate to the factory or its
 * company, or build a preview: ComputeCanvasAsync refetches the factory inside a started
 * ThreadCatch with ShowLoader raised, and ComputeCanvas reuses VMFactoryManage to draw it into a
 * new Canvas on the UI thread.
 */
using System;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFactory : BaseViewModel
    {
        private Canvas _canvas;
        public Canvas Canvas
        {
            get { return _canvas; }
            set
            {
                this._canvas = value;
                OnPropertyChanged(nameof(Canvas));
            }
        }

        private bool _showLoader;
        public bool ShowLoader
        {
            get { return _showLoader; }
            set
            {
                this._showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        public double AverageEfficiency { get; set; }
        public string AverageEfficiencyTooltip { get; set; }
        public AirportMapVM Airport { get; set; }
        public Location Location { get; set; }
        public bool CanManage { get; set; }
        
        public string ImageSource { get; set; }
        public string BorderColor { get; set; }
        public string MapTooltip { get; set; }

        public bool ShowT1 { get; set; }
        public bool ShowT2 { get; set; }
        public bool ShowT3 { get; set; }
        public bool ShowT4 { get; set; }

        public double EstimatedIPPerDay { get; set; }


        public Factory Factory { get; set; }

        public AirportBoost Boost { get; set; }


        //Commands
        public BaseCommand GoToCompanyDetailsCommand { get; set; }
        public BaseCommand NavigateToDetailCommand { get; set; }
        public BaseCommand ComputeCanvasCommand { get; set; }


        public VMFactory(Factory f)
        {
            this.Factory = f;
            // Admins can manage any factory; others only their own company's.
            this.CanManage = (f.CompanyId == this.CurrentCompany.Id) || GlobalData.IsAdmin;
            this.Location = new Location(f.Airport.Latitude, f.Airport.Longitude);
            this.Airport = new AirportMapVM(f.Airport);
            this.MapTooltip = $"{Factory.Name} - Tier {Factory.Tier}";

            if (this.Factory.Machines != null)
            {
                // Only machines in production or idle count toward the average; with none,
                // efficiency is zero and the tooltip is null.
                var machines = Factory.Machines.Where(m=> m.Status == MachineStatus.Prod || m.Status == MachineStatus.Idle).ToList();
                if(machines.Count == 0)
                {
                    this.AverageEfficiency = 0;
                    this.AverageEfficiencyTooltip = null;
                }
                else
                {
                    this.AverageEfficiency = machines.Average(m => m.GlobalEfficiency);
                    // Machines without a type still count in the average but get no tooltip line;
                    // lines are sorted by type name and shown as whole percentages, so 0.853
                    // appears as about 85 percent.
                    var efficiencies = machines.Where(m=> m.MachineType != null).OrderBy(m=> m.MachineType.Name).Select(m => $"{m.MachineType.Name}: {m.GlobalEfficiency:P0}");
                    this.AverageEfficiencyTooltip = String.Join("\n", efficiencies);
                }
                // Only producing machines with a recipe and a positive cycle time contribute,
                // which also keeps the division away from zero. Example: 10 points per 5-hour
                // cycle gives 10 / 5 * 24 = 48 points per day.
                this.EstimatedIPPerDay = Factory.Machines.Where(m => m.Recipe != null && m.Status == MachineStatus.Prod && m.CurrentProductionTimeInHours > 0).Sum(m => (m.Recipe.ProductionCycleIndustryPoints / m.CurrentProductionTimeInHours) * 24);
            }
            this.ImageSource = IndustryBusiness.GetMerchandiseTypeImageSourceStr(f.MainOutputMerchandiseType, null);
            this.ComputeBorderColor();
            // Tier flags are cumulative: a tier 3 factory sets T1, T2 and T3 but not T4.
            this.ShowT1 = f.Tier >= 1;
            this.ShowT2 = f.Tier >= 2;
            this.ShowT3 = f.Tier >= 3;
            this.ShowT4 = f.Tier >= 4;

            this.NavigateToDetailCommand = new BaseCommand(() => { Navigation.NavigateToFactoryManage(this.Factory.Id); });
            this.ComputeCanvasCommand = new BaseCommand(ComputeCanvasAsync);
            this.GoToCompanyDetailsCommand = new BaseCommand(() => { Navigation.NavigateToCompanyDetail(this.Factory.CompanyId); });
            this.Boost = LocalAirportsCache.Instance.GetBoost(Factory.AirportId, AirportBoostShortId.Industry);
        }

        private void ComputeCanvasAsync()
        {
            ThreadCatch loader = new ThreadCatch(() =>
            {
                this.ShowLoader = true;
                // The factory is refetched so the preview draws current server data, and it
                // replaces the Factory this view model wraps.
                this.Factory = SoapClient.GetFactory(this.AccessParams, this.CurrentCompany.Id, this.Factory.Id).Content;
                ComputeCanvas();
                this.ShowLoader = false;
            });
            loader.Start();
        }

        private void ComputeCanvas()
        {
            // A separate VMFactoryManage is fed the fetched factory and loaded here, while the
            // Canvas is created and drawn on the UI thread because it is a WPF element.
            VMFactoryManage vm = new VMFactoryManage(this.Factory.Id, true);
            vm.SetFactory(this.Factory);
            vm.Load();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Canvas = new Canvas();
                vm.SetCanvas(this.Canvas);
                vm.DrawFactory();

            });
        }

        private void ComputeBorderColor()
        {
            var myVA = GlobalData.Instance.CurrentVA;
            // The VA check comes first, so a VA company's own factory or the current VA's factory
            // takes the first color; other factories of the current company take the second; all
            // remaining ones take the third.
            if ((this.CurrentCompany.IsVA && this.Factory.CompanyId == this.CurrentCompany.Id)
                || (myVA != null && this.Factory.CompanyId == myVA.Id)) //It's not your company, but it's your VA
            {
                this.BorderColor = "#00c000";
            }
            else if (this.Factory.CompanyId == this.CurrentCompany.Id)
            {
                this.BorderColor = "#ffa61e";
            }
            else //Competition
            {
                this.BorderColor = "#439bf8";
            }
        }
    }
}
