/*
 * Holds the view model for an output connector point, set up like the input point. Its size comes
 * from the extended flag, it is hidden when its container is a factory output, it is greyed for a
 * closed or destroyed parent machine, and it is drawn as one of two controls at X/Y. Its
 * background colour is set once at construction from the parent: a container parent gets the
 * available colour, and a machine parent gets the active or inactive colour depending on whether
 * the machine is running.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class VMDRConnectorPointOut : VMDrawable
    {
        #region Properties

        /// <summary>
        /// This is a plain property with no change notification; it is only assigned in the
        /// constructor.
        /// </summary>
        public string BackgroundColor { get; set; }

        public bool IsVisible { get; set; }
        public int Order { get; set; }

        public bool IsExtended { get; set; }

        public bool GrayScale { get; set; }

        public VMDrawable Parent { get; set; }

        /// <summary>
        /// The input point's CheckCompatible reads this to compare container ids and merchandise
        /// types.
        /// </summary>
        internal Container Container { get; set;}

        public double X { get; set; }
        public double Y { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }
        public bool IsConnected { get; set; }
        
        #endregion Properties

        #region Constructors

        public VMDRConnectorPointOut(Canvas canvas, Container container, VMDrawable parent, int order, bool isExtended) : base(canvas, parent.ParentVM)
        {
            // Init business
            Parent = parent;
            // The extended flag picks both the control type and the 62 or 20 size below.
            IsExtended = isExtended;

            Container = container;

            IsVisible = !container.IsFactoryOutput;
            Order = order;
            
            if (IsExtended)
            {
                this.Height = 62;
                this.Width = 62;
            }
            else
            {
                this.Height = 20;
                this.Width = 20;
            }

            // Set gray scale for all output if we have a inactive machine
            // This specs says that all outputs params are replace with grayscale
            // (It is graphical only and do not affect output computing)
            if (parent is VMDRMachine)
            {
                Machine machine = (parent as VMDRMachine).Machine;

                // Greying applies only to machine parents whose status is Closed or Destroyed.
                GrayScale = (machine.Status == MachineStatus.Closed || machine.Status == MachineStatus.Destroyed);
            }

            ComputeBackgroundColor();
        }

        #endregion Constructors

        private void ComputeBackgroundColor()
        {
            // Any parent that is not a VMDRContainer is cast to VMDRMachine below, so the parent
            // must be one of these two types or the cast throws.
            if (Parent is VMDRContainer)
            {
                BackgroundColor = IndustryBusiness.MachineColorAvailable;
                return;
            }

            VMDRMachine pm = (VMDRMachine)this.Parent;

            // Only the Running status gives the active colour; every other status falls through to
            // the inactive one.
            if(pm.Machine.Status == MachineStatus.Running)
            {
                BackgroundColor = IndustryBusiness.MachineColorOutConnectorActive;
                return;
            }

            BackgroundColor = IndustryBusiness.MachineColorOutConnectorInactive;
        }

        protected override UIElement CreateUIElement()
        {
            UserControl control;

            if (IsExtended)
            {
                control = new UCConnectorPointOutExt();
            }
            else
            {
                control  = new UCConnectorPointOut();
            }
            // The control binds to this view model; its position and size are taken from the
            // current X, Y, Width and Height.
            control.DataContext = this;
            
            // Set position
            Canvas.SetLeft(control, X);
            Canvas.SetTop(control, Y);

            control.Width = Width;
            control.Height = Height;

            // Set data context
            return control;
        }

        /// <summary>
        /// This stores the coordinates only; PopulateCanvas must run again for the move to show.
        /// </summary>
        public void SetPosition(double x, double y)
        {
            X = x;
            Y = y;
        }

        protected override int GetZIndex()
        {
            return ZINDEX_CONNECTOR_POINT;
        }
    }
}
