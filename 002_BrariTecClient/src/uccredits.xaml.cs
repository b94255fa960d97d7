/*
 * Code-behind for a credits display that exposes a decimal Amount and a ShortDisplay flag as
 * bindable dependency properties and holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCCredits.xaml
    /// </summary>
    public partial class UCCredits : UserControl
    {
        /// <summary>
        /// Registered without metadata, so its default is the decimal default, 0m.
        /// </summary>
        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register("Amount", typeof(decimal), typeof(UCCredits));
        public decimal Amount
        {
            get { return (decimal)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        /// <summary>
        /// Also registered without metadata, so it is false until set or bound.
        /// </summary>
        public static readonly DependencyProperty ShortDisplayProperty =
           DependencyProperty.Register("ShortDisplay", typeof(bool), typeof(UCCredits));
        public bool ShortDisplay
        {
            get { return (bool)GetValue(ShortDisplayProperty); }
            set { SetValue(ShortDisplayProperty, value); }
        }
        public UCCredits()
        {
            InitializeComponent();
        }
    }
}
