/*
 * Hosts the application's main navigation frame. The constructor binds the control to the shared
 * VMNavigation instance and hands the frame's NavigationService to Navigation. Each time
 * navigation starts, the target page gets a one-second cubic-eased opacity animation, which fades
 * in from 0 to 1 for new navigations. After each navigation, the freelance menu's buttons, enabled
 * states, info bar and company data are recomputed, unless the advanced menu is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace BrariTec.Client;

/// <summary>
/// Interaction logic for UCNavigation.xaml
/// </summary>
public partial class UCNavigation : UserControl
{
    public UCNavigation()
    {
        InitializeComponent();
        this.DataContext = VMNavigation.Instance;
        Init(Frame);
    }

    /// <summary>
    /// This is static so that another frame can also be registered with Navigation.
    /// </summary>
    public static void Init(Frame frame)
    {
        Navigation.Init(frame.NavigationService);
    }

    bool _inAutoScaleMode = false;
    private void Frame_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
    {
        var timeline = new System.Windows.Media.Animation.DoubleAnimation();
        timeline.Duration = TimeSpan.FromSeconds(1.00);
        timeline.EasingFunction = new CubicEase();
        if (e.NavigationMode == NavigationMode.New)
        {
            timeline.From = 0;
            timeline.To = 1;
        }
        (e.Content as Page).BeginAnimation(OpacityProperty, timeline);
    }

    private void Frame_Navigated(object sender, NavigationEventArgs e)
    {
        // The freelance menu is refreshed only while the simple menu is shown.
        if (!(this.DataContext as VMNavigation).ShowAdvancedMenu)
        {
            VMNavigationMenuFreelance.Instance.ComputeNavigationButtons();
            VMNavigationMenuFreelance.Instance.ComputeNavigationMenusEnabled();
            VMNavigationMenuFreelance.Instance.ComputeNavigationInfoBar();
            VMNavigationMenuFreelance.Instance.RefreshCompanyData();
        }
    }
}
