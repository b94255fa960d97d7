/*
 * Tooltip user control that exposes its Tip text as a dependency property, so callers can set or
 * bind it in XAML. The constructor only loads the components.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCTooltip.xaml
    /// </summary>
    public partial class UCTooltip : UserControl
    {
        public static readonly DependencyProperty TipProperty =
            DependencyProperty.Register("Tip", typeof(string), typeof(UCTooltip));

        public string Tip
        {
            get { return (string)GetValue(TipProperty); }
            set { SetValue(TipProperty, value); }
        }

        public UCTooltip()
        {
            InitializeComponent();
        }
    }
}
