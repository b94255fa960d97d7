// Stand-in for Telerik UI for WPF: desktop alerts, each shown in a small topmost window.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public enum AlertScreenPosition
    {
        TopLeft,
    }

    public class RadDesktopAlert : HeaderedContentControl
    {
        /// <summary>The alert's buttons (an AlertMenu); shown below its content.</summary>
        public object AlertButtonsTemplate { get; set; }
    }

    public class AlertMenu : ItemsControl
    {
    }

    public class AlertMenuItem : MenuItem
    {
    }

    public class RadDesktopAlertManager
    {
        private readonly List<Window> _windows = new List<Window>();

        /// <summary>
        /// This stub ignores the position and opens every alert at the top-left of the work area,
        /// unlike Telerik, which places alerts at the given screen position.
        /// </summary>
        public RadDesktopAlertManager(AlertScreenPosition position)
        {
        }

        public event EventHandler AlertReused;

        public void Show(RadDesktopAlert alert)
        {
            if (alert.AlertButtonsTemplate != null)
            {
                var panel = new StackPanel();
                panel.Children.Add(new ContentControl { Content = alert.Content });
                panel.Children.Add(new ContentControl { Content = alert.AlertButtonsTemplate });
                alert.Content = panel;
            }
            var window = new Window
            {
                Content = alert,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.ToolWindow,
                ShowInTaskbar = false,
                ShowActivated = false,
                Topmost = true,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Left = SystemParameters.WorkArea.Left,
                Top = SystemParameters.WorkArea.Top,
            };
            window.Closed += (s, e) => _windows.Remove(window);
            _windows.Add(window);
            window.Show();
        }

        public void CloseAllAlerts(bool useAnimation)
        {
            foreach (var window in _windows.ToArray())
            {
                window.Close();
            }
        }
    }
}
