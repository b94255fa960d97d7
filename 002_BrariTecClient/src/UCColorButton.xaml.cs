/*
 * A clickable coloured button built from a user control whose look comes from bindable properties:
 * label, brush, corner radius, icon and icon size. Mouse overrides change the opacity of the inner
 * Border to show hover and press, and mouse-up runs the click. A click focuses the control,
 * restores full opacity, runs the bound Command and then raises Clicked. Each mouse handler marks
 * its event handled, so those mouse events stop at this control once it has dealt with them.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace BrariTec.Client
{
    public partial class UCColorButton : UserControl
    {
        /// <summary>
        /// Raised on every mouse-up after Command has run, with the mouse event as its argument,
        /// for callers that handle the click in code instead of binding a command.
        /// </summary>
        public event System.EventHandler Clicked;

        /// <summary>
        /// Bindable command run on mouse-up; it is always executed with a null parameter.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.Register("Command", typeof(BaseCommand), typeof(UCColorButton));

        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(UCColorButton));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Brush), typeof(UCColorButton));
        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(int), typeof(UCColorButton));
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UCColorButton));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(UCColorButton));
        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }

        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(UCColorButton));
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(UCColorButton));
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }


        /// <summary>
        /// IconWidth and IconHeight are registered with no default, so they would be 0 and hide the
        /// icon; they are set to 20 here and can be overridden by the markup.
        /// </summary>
        public UCColorButton()
        {
            InitializeComponent();
            IconWidth = 20;
            IconHeight = 20;

        }
        /// <summary>
        /// Leaving restores full opacity, which also clears the pressed look if the pointer leaves
        /// while the button is held down.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            Border.Opacity = 1;
            e.Handled = true;
        }

        /// <summary>
        /// Hover dims the border to 0.8, between the normal value 1 and the pressed value 0.5.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            Border.Opacity = .8;
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            Border.Opacity = .5;
            e.Handled = true;
        }

        /// <summary>
        /// A release over the control counts as the click; nothing checks that the press also
        /// started here.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            // Keyboard.Focus only takes effect on a focusable element, so Focusable is set first.
            Focusable = true;
            Keyboard.Focus(this);

            Border.Opacity = 1;

            // Command runs before the Clicked handlers, and both are skipped silently when none is
            // set.
            Command?.Execute(null);
            Clicked?.Invoke(this, e);

            e.Handled = true;
        }
    }
}
