/*
 * Horizontal variant of the dashboard shortcut tile, with the same four dependency properties:
 * image, brush, text and command. Each CLR property only wraps GetValue and SetValue. The
 * identifiers are registered against this type, so they are separate from those of
 * UCDashboardShortcut.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardShortcutHorizontal.xaml
    /// </summary>
    public partial class UCDashboardShortcutHorizontal : UserControl
    {
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// The wrapper is named Color while its identifier field is BrushProperty. The registered
        /// name "Color" must match the wrapper for bindings by name to resolve.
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
        /// Only BaseCommand instances or subclasses are accepted, because the property is
        /// registered with that type.
        /// </summary>
        public BaseCommand Command
        {
            get { return (BaseCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }


        /// <summary>
        /// With no PropertyMetadata the defaults are null and there are no callbacks. Values set
        /// through bindings bypass these CLR wrappers entirely, so validation belongs in metadata,
        /// not in the setters.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register
            (
                "ImageSource",
                typeof(ImageSource),
                typeof(UCDashboardShortcutHorizontal)
            );

        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register
            (
                "Color",
                typeof(Brush),
                typeof(UCDashboardShortcutHorizontal)
            );

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register
            (
                "Text",
                typeof(string),
                typeof(UCDashboardShortcutHorizontal)
            );

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register
            (
                "Command",
                typeof(BaseCommand),
                typeof(UCDashboardShortcutHorizontal)
            );


        public UCDashboardShortcutHorizontal()
        {
            InitializeComponent();
        }
    }
}
