/*
 * Shows a text in a bordered box for a number of seconds and then hides it again. Each non-null
 * Text change copies the text in and shows the box. One background worker sleeps ShowDuration
 * seconds per round and hides the box on the dispatcher once no new text has arrived during its
 * last sleep, so fresh text extends the display.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCTempTextBlock.xaml
    /// </summary>
    public partial class UCTempTextBlock : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(UCTempTextBlock));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty ShowDurationProperty =
DependencyProperty.Register("ShowDuration", typeof(int), typeof(UCTempTextBlock));

        public int ShowDuration
        {
            get { return (int)GetValue(ShowDurationProperty); }
            set { SetValue(ShowDurationProperty, value); }
        }

        //only one thread to raise
        //  If there's another re-cycle, wait for the thread to rerun
        ThreadCatch _thread;
        /// <summary>
        /// This is set on each new text. The worker clears it before each sleep and keeps looping
        /// while it has been set again, so with a 5-second duration, text arriving 3 seconds in
        /// hides the box at 10 seconds.
        /// </summary>
        bool _wait;

        public UCTempTextBlock()
        {
            InitializeComponent();
            this.ShowDuration = 5; //seconds

            this.Border.Visibility = System.Windows.Visibility.Collapsed;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Name == "Text")
            {
                if (this.Text == null)
                    return;

                this.TextBlock.Text = this.Text;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    this.Border.Visibility = System.Windows.Visibility.Visible;
                    System.Diagnostics.Trace.TraceInformation("UCTempTextBlock set visible");
                });

                // Only a newly started worker uses this captured value, so changing ShowDuration
                // while a worker runs affects only the next worker.
                int showDuration = this.ShowDuration;
                if(_thread == null)
                {
                    _thread = new ThreadCatch(() =>
                    {
                        while (_wait)
                        {
                            _wait = false;
                            System.Threading.Thread.Sleep(showDuration*1000);
                        }
                        //Thread done, clear thread
                        _thread = null;
                        // UI elements belong to the dispatcher thread, so the worker must marshal
                        // the hide back to it.
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            this.Border.Visibility = System.Windows.Visibility.Collapsed;
                            System.Diagnostics.Trace.TraceInformation("UCTempTextBlock set collapsed");
                        });
                    });
                    _wait = true;
                    _thread.Start();
                }
                else
                    _wait = true;
            }
        }

    }
}
