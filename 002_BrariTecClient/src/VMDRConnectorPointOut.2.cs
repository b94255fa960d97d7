/*
 * A view model for an output connector point drawn on a canvas next to a parent drawable. The
 * constructor derives visibility, size, grayscale and progress quantity from the container and
 * parent, then sets the starting colour. Setting Connector or IsSelected raises a change
 * notification that recomputes BackgroundColor. The select command passes this point to the parent
 * view model. X and Y are read only when the UI element is built, so SetPosition must be called
 * first for the position to take effect.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class VMDRConnectorPointOut : VMDrawable
    {
        private Api.Connector _connector;

        public Api.Connector Connector
        {
            get { return _connector; }
            set { _connector = value; OnPropertyChanged("Connector"); }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private string _backgroundColor;
        public string BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; OnPropertyChanged("BackgroundColor"); }
        }

        public bool ShowInProductionUI { get; set; }
        public int ComputedProgressMerchandiseQuantity { get; set; }
        public bool GrayScale { get; set; }
        public bool IsVisible { get; set; }
        public int Order { get; set; }
        public bool IsExtended { get; set; }
        public VMDrawable Parent { get; set; }
        public Api.Container Container { get; set; }

        public int Height { get; set; }
        public int Width { get; set; }

        public double X { get; set; }
        public double Y { get; set; }

        public BaseCommand SelectConnectorCommand { get; set; }

        /// <summary>
        /// Progress is a fraction of the container's maximum: 0.5 with MerchandiseMaxQuantity 40
        /// gives 20, and the cast truncates, so 0.33 of 10 gives 3. Progress of zero or below hides
        /// the production display and leaves the quantity at 0.
        /// </summary>
        public VMDRConnectorPointOut(Canvas canvas, Api.Container container, VMDrawable parent, int order,bool isExtended, double progress) : base(canvas, parent.ParentVM)
        {
            Parent = parent;
            IsExtended = isExtended;
            Container = container;

            IsVisible = !container.IsFactoryOutput;
            ShowInProductionUI = progress > 0;
            Order = order;
            if (progress > 0) ComputedProgressMerchandiseQuantity = (int) (progress * container.MerchandiseMaxQuantity);

            if (isExtended) {
                Height = 62;
                Width = 62;
            } else
            {
                Height = 20;
                Width = 20;
            }

            // Only a machine parent can gray the point out, when its machine is idle or damaged;
            // for any other parent GrayScale stays false.
            if (parent is VMDRMachine) {
                var machine = (parent as VMDRMachine).Machine;
                GrayScale = machine.Status == Api.MachineStatus.Idle || machine.Status == Api.MachineStatus.Damaged;
            }

            // At this point Connector is null and IsSelected is false, so the starting colour is
            // always the idle shade.
            ComputeBackgroundColor();
            SelectConnectorCommand = new BaseCommand(SelectConnector);
        }

        private void SelectConnector()
        {
            ParentVM.SelectOutputConnectorPoint(this);
        }

        protected override System.Windows.UIElement CreateUIElement()
        {
            if (IsExtended)
            {
                return CreateExtendedUIElement();
            }

            return CreateSimpleUIElement();
        }

        private System.Windows.UIElement CreateSimpleUIElement()
        {
            var uc = new UCConnectorPointOut()
            {
                DataContext = this,
                Width = Width,
                Height = Height
            };

            Canvas.SetLeft(uc, X);
            Canvas.SetTop(uc, Y);

            return uc;
        }

        private System.Windows.UIElement CreateExtendedUIElement()
        {
            var uc = new UCConnectorPointOutExt()
            {
                DataContext = this,
                Width = Width,
                Height = Height
            };

            Canvas.SetLeft(uc, X);
            Canvas.SetTop(uc, Y);

            return uc;
        }

        /// <summary>
        /// Selection takes precedence over occupancy, so a selected point shows the selection
        /// colour even while a connector is attached.
        /// </summary>
        private void ComputeBackgroundColor()
        {
            var isBusy = this.Connector != null;
            if (IsSelected)
            {
                BackgroundColor = "#6e00d4";
            }
            else if (isBusy)
            {
                BackgroundColor = "#46B1C9";
            }
            else 
            {
                BackgroundColor = "#235965";
            }
        }

        /// <summary>
        /// The base notification is raised before the colour is recomputed. Setting BackgroundColor
        /// here raises a further notification whose name matches neither branch, so the method does
        /// not recurse.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "Connector")
            {
                ComputeBackgroundColor();
                return;
            }

            if (propertyName == "IsSelected")
            {
                ComputeBackgroundColor();
                return;
            }
        }

        /// <summary>
        /// This raises no change notification and does not move an element that has already been
        /// created.
        /// </summary>
        public void SetPosition(double x, double y)
        {
            X = x;
            Y = y;
        }

        protected override int GetZIndex()
        {
            return 3;
        }
    }
}
