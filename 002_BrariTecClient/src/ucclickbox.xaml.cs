/*
 * Code-behind for a click area whose overlay opacity shows its state: 0 when idle, 0.2 when
 * hovered, 0.5 when pressed. A press sets a flag and mouse leave clears it. As a result, the bound
 * command runs on release only if the pointer stayed inside the control between press and release.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCClickBox.xaml
    /// </summary>
    public partial class UCClickBox : UserControl
    {
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(int), typeof(UCClickBox));
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty RectOpacityProperty =
          DependencyProperty.Register("RectOpacity", typeof(double), typeof(UCClickBox));
        public double RectOpacity
        {
            get { return (double)GetValue(RectOpacityProperty); }
            set { SetValue(RectOpacityProperty, value); }
        }

        /// <summary>
        /// Optional; when it is unset, a click only changes the overlay opacity.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.Register("Command", typeof(BaseCommand), typeof(UCClickBox));
        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public UCClickBox()
        {
            InitializeComponent();
        }


        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Links a press to its release; any mouse button sets it, because OnMouseDown does not
        /// check which button was pressed.
        /// </summary>
        bool _handleEvent = false;
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            RectOpacity = 0;
            // Clearing the flag here means a press that is dragged out of the box never executes
            // the command, even if the pointer comes back before release.
            _handleEvent = false;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            RectOpacity = 0.2;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            _handleEvent = true;
            RectOpacity = 0.5;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            if (_handleEvent == false)
            {
                return;
            }

            // Returns to the hover level, because the pointer is still over the box when it is
            // released.
            RectOpacity = 0.2;

            if (Command != null)
            {
                Command.Execute();
            }
        }
    }
}
