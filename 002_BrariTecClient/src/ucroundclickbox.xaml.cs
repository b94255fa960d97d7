/*
 * Round clickable control that signals hover and press by changing EllipseOpacity and runs its
 * bound Command on mouse-up. Opacity goes to 0.2 on enter, 0.5 on press, back to 0.2 on release
 * and 0 on leave. Both values are dependency properties, so XAML can bind them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCRoundClickBox.xaml
    /// </summary>
    public partial class UCRoundClickBox : UserControl
    {

        /// <summary>
        /// The property is registered under the name "EllipseOpacity", which matches the CLR
        /// wrapper below, so bindings must use that name.
        /// </summary>
        public static readonly DependencyProperty RectOpacityProperty =
            DependencyProperty.Register("EllipseOpacity", typeof(double), typeof(UCRoundClickBox));
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(BaseCommand), typeof(UCRoundClickBox));

        public double EllipseOpacity
        {
            get { return (double)GetValue(RectOpacityProperty); }
            set { SetValue(RectOpacityProperty, value); }
        }
        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }


        public UCRoundClickBox()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            this.EllipseOpacity = 0;
        }
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            this.EllipseOpacity = 0.2;
        }
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            this.EllipseOpacity = 0.5;
        }
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            // Release returns to the hover level because the pointer is still over the control.
            // Command runs with a null parameter and is skipped when no command is set.
            this.EllipseOpacity = 0.2;
            Command?.Execute(null);
        }
    }
}
