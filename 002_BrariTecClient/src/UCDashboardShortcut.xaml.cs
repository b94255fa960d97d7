/*
 * Dashboard shortcut tile that exposes image, brush, text and command as dependency properties, so
 * a parent view can set or bind them per tile. Each CLR property only wraps GetValue and SetValue
 * on its static identifier.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardShortcut.xaml
    /// </summary>
    public partial class UCDashboardShortcut : UserControl
    {

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// Backed by the identifier field BrushProperty, but registered under the name "Color".
        /// That registered name, not the field name, ties it to this wrapper.
        /// </summary>
        public Brush Color
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The property type is BaseCommand, not ICommand, so WPF rejects any value that is not a
        /// BaseCommand or a subclass of it.
        /// </summary>
        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }


        /// <summary>
        /// Registered without metadata, so every property defaults to null and has no change
        /// callback. Bindings and XAML call SetValue directly and skip these wrappers, so logic put
        /// in the setters would not run for them.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register
            (
                "ImageSource",
                typeof(ImageSource),
                typeof(UCDashboardShortcut)
            );

        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register
            (
                "Color",
                typeof(Brush),
                typeof(UCDashboardShortcut)
            );

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register
            (
                "Text",
                typeof(string),
                typeof(UCDashboardShortcut)
            );

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register
            (
                "Command",
                typeof(BaseCommand),
                typeof(UCDashboardShortcut)
            );


        public UCDashboardShortcut()
        {
            InitializeComponent();
        }
    }
}
