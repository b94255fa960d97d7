// Stand-in for Telerik UI for WPF: ViewModelBase, the base of the client's view models.
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Property-change notification, UI-thread dispatch and the Dispose pattern. Holds no WPF type in
    /// its fields, so view models load where WPF doesn't run.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected ViewModelBase()
        {
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs the action now when there is no application dispatcher or this is its thread;
        /// otherwise queues it on the application's dispatcher.
        /// </summary>
        public static void InvokeOnUIThread(Action action)
        {
            bool queued;
            try
            {
                queued = QueueOnDispatcher(action);
            }
            catch (FileNotFoundException)
            {
                // WPF's assemblies are not there: no dispatcher to queue on.
                queued = false;
            }
            if (!queued)
            {
                action();
            }
        }

        // Kept apart so that WPF's assemblies load only when this runs.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool QueueOnDispatcher(Action action)
        {
            var app = Application.Current;
            if (app == null || app.Dispatcher.CheckAccess())
            {
                return false;
            }
            app.Dispatcher.BeginInvoke(action);
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
