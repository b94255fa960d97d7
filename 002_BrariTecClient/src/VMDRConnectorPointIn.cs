/*
 * Holds the view model for an input connector point on a container or machine, drawn as a small or
 * an extended control placed at X/Y. The constructor sets the size from the extended flag, hides
 * the point when its container is a factory input, and greys it when the parent machine is closed
 * or destroyed. It also picks a background colour from whether a Connector is set; assigning
 * Connector later recomputes that colour through the OnPropertyChanged override.
 * SelectConnectorCommand hands the point to the parent view model. CheckCompatible decides whether
 * an output point may connect here by comparing container ids and merchandise types.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class VMDRConnectorPointIn : VMDrawable
    {
        #region Properties

        /// <summary>
        /// Assigning Connector raises a change notification, which the override below also uses to
        /// refresh BackgroundColor.
        /// </summary>
        private Connector _connector;
        public Connector Connector
        {
            get
            {
                return _connector;
            }
            set
            {
                _connector = value;
                OnPropertyChanged("Connector");
            }
        }

        private string _backgroundColor;
        public string BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        private bool _isSelectable;
        public bool IsSelectable
        {
            get
            {
                return _isSelectable;
            }
            set
            {
                _isSelectable = value;
                OnPropertyChanged("IsSelectable");
            }
        }

        /// <summary>
        /// These plain properties raise no notification, so changes only show after the element is
        /// rebuilt.
        /// </summary>
        public bool IsVisible { get; set; }
        public int Order { get; set; }

        public bool IsExtended { get; set; }

        public bool GrayScale { get; set; }

        public VMDrawable Parent { get; set; }

        public Container Container { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }
        public bool IsConnected { get; set; }

        public BaseCommand SelectConnectorCommand { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The base class receives parent.ParentVM, so parent must not be null.
        /// </summary>
        public VMDRConnectorPointIn(Canvas canvas, Container container, VMDrawable parent, int order, bool isExtended) : base(canvas, parent.ParentVM)
        {
            // Init business
            Parent = parent;

            IsExtended = isExtended;

            Container = container;

            // Points whose container is a factory input start hidden.
            IsVisible = !container.IsFactoryInput;
            Order = order;

            // An extended point is 62 units square and a simple one 20; VMDRConnector uses this
            // width to find the line ends.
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

            // Set graygray scale for all inputs if we have a inactive machine
            // This specs says that all inputs params are replace with grayscale
            // (It is graphical only and do not affect input computing)
            if(parent is VMDRMachine)
            {
                Machine machine = (parent as VMDRMachine).Machine;

                // Only a VMDRMachine parent can be greyed; for any other parent, GrayScale stays
                // false.
                GrayScale = (machine.Status == MachineStatus.Closed || machine.Status == MachineStatus.Destroyed);
            }

            // No Connector has been assigned yet at this point, so this always yields the
            // unconnected colour.
            ComputeBackgroundColor();

            // Init select commmand
            SelectConnectorCommand = new BaseCommand(SelectConnector);
        }

        #endregion Constructors

        private void SelectConnector()
        {
            // The parent view model receives this point as the chosen input end of a connection.
            ParentVM.SelectInputConnectorPoint(this);
        }

        /// <summary>
        /// A point without a connector gets the darker colour; a connected one gets the same colour
        /// as connector lines.
        /// </summary>
        private void ComputeBackgroundColor()
        {
            if(Connector == null)
            {
                BackgroundColor = "#235965";
                return;
            }
            else
            {
                BackgroundColor = "#46B1C9";
            }
        }

        protected override UIElement CreateUIElement()
        {
            if (IsExtended)
            {
                return CreateExtendedUIElement();
            }
            else
            {
                return CreateSimpleUIElement();
            }
        }

        private UIElement CreateSimpleUIElement()
        {
            // The control binds to this view model and is placed at X/Y as they stand now.
            // SetPosition must therefore run before PopulateCanvas for a new position to show.
            UCConnectorPointIn control = new UCConnectorPointIn
            {
                DataContext = this,
                Width = Width,
                Height = Height
            };

            // Set position
            Canvas.SetLeft(control, X);
            Canvas.SetTop(control, Y);

            // Set data context
            return control;
        }

        private UIElement CreateExtendedUIElement()
        {
            UCConnectorPointInExt control = new UCConnectorPointInExt
            {
                DataContext = this,
                Width = Width,
                Height = Height
            };

            // Set position
            Canvas.SetLeft(control, X);
            Canvas.SetTop(control, Y);

            // Set data context
            return control;
        }

        /// <summary>
        /// This only stores the coordinates; nothing moves until PopulateCanvas builds a new
        /// element.
        /// </summary>
        public void SetPosition(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Setting BackgroundColor re-enters this method with a different name, so the
        /// recomputation does not loop.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "Connector")
            {
                ComputeBackgroundColor();
            }
        }

        protected override int GetZIndex()
        {
            return ZINDEX_CONNECTOR_POINT;
        }

        /// <summary>
        /// Returns false for two points on the same container, for two containers without a
        /// merchandise type, and for two containers with different types. In every other case it
        /// returns true, including when exactly one side has a type.
        /// </summary>
        public bool CheckCompatible(VMDRConnectorPointOut outPoint)
        {
            Container cout = outPoint.Container;

            // Same container, skip
            if (cout.Id == this.Container.Id)
                return false;

            // Two containers have no type assigned, cannot accept connection
            // This blocks unassigned containers connections 

            if (this.Container.MerchandiseTypeId == null && cout.MerchandiseTypeId == null)
                return false;

            // If two containers have a type assigned and different types, connection is forbidden
            // This blocks different defined types connections.

            if (this.Container.MerchandiseTypeId != null &&
                cout.MerchandiseTypeId != null)
            {
                // For example, types 5 and 7 are refused, while 5 and null are accepted.
                if (this.Container.MerchandiseTypeId != cout.MerchandiseTypeId)
                    return false;
            }

            return true;
        }
    }
}
