/*
 * A reusable panel control whose markup binds to three dependency properties: a header, extra
 * content, and the thickness of the border around that extra content. The constructor loads the
 * markup and then sets a default thickness, so callers only need to set what differs.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCPanel.xaml
    /// </summary>
    public partial class UCPanel : UserControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(UCPanel));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty AdditionalContentProperty =
            DependencyProperty.Register("AdditionalContent", typeof(object), typeof(UCPanel));

        public object AdditionalContent
        {
            get { return GetValue(AdditionalContentProperty); }
            set { SetValue(AdditionalContentProperty, value); }
        }

        public static readonly DependencyProperty AdditionalContentBorderThicknessProperty =
            DependencyProperty.Register("AdditionalContentBorderThickness", typeof(Thickness), typeof(UCPanel));

        public Thickness AdditionalContentBorderThickness
        {
            get { return (Thickness)GetValue(AdditionalContentBorderThicknessProperty); }
            set { SetValue(AdditionalContentBorderThicknessProperty, value); }
        }

        public UCPanel()
        {
            InitializeComponent();
            // This gives left 3, top 0, right 3 and bottom 3, so the border is open at the top.
            // The property is registered without metadata, so without this line the thickness
            // would be zero on every side.
            this.AdditionalContentBorderThickness = new Thickness(3, 0, 3, 3);
        }
    }
}
