/*
 * Shared base for the client's pages. It sets the common background, calls
 * RadGridViewBusiness.Load when the page loads and Save when it unloads, and refreshes the view
 * model when the page is shown again. The visibility handler consumes its first event, so only
 * later shows run BaseViewModel.Refresh through Async.Run with the page's loading message, while a
 * hide calls OnDisappear. Clean detaches that handler and walks the content, emptying panels,
 * disposing RadMap controls and disposing grid rows that implement IDisposable.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    public abstract class PGBase : Page
    {
        public PGBase() : base()
        {
            this.Background = new System.Windows.Media.SolidColorBrush(ConstPalette.MainBackgroundColor);
            this.IsVisibleChanged += PGBase_IsVisibleChanged;
            this.Loaded += PGBase_Loaded;
            this.Unloaded += PGBase_Unloaded;
        }
        private void PGBase_Loaded(object sender, RoutedEventArgs e)
        {
            RadGridViewBusiness.Load(this);
        }
        private void PGBase_Unloaded(object sender, RoutedEventArgs e)
        {
            RadGridViewBusiness.Save(this);
        }
        /// <summary>
        /// The default asks Navigation for the id registered for the runtime type, so each subclass
        /// resolves its own id without overriding.
        /// </summary>
        public virtual string GetDetachableWindowPageId()
        {
            return Navigation.GetDetachableWindowPageId(this.GetType());
        }
        /// <summary>
        /// The visibility handler is removed first so a cleaned page never triggers another
        /// Refresh; errors raised while tearing down content are logged, not rethrown.
        /// </summary>
        public virtual void Clean()
        {
            this.IsVisibleChanged -= this.PGBase_IsVisibleChanged;
            try
            {
                CleanElement(this.Content);
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }
        /// <summary>
        /// Recurses only into Panel children, swallowing each child's exception so one failure does
        /// not stop the rest; other element types, ContentControls included, are not descended
        /// into.
        /// </summary>
        private void CleanElement(object el)
        {
            Panel p = el as Panel;
            if (p != null)
            {
                foreach (object e in p.Children)
                {
                    try
                    {
                        CleanElement(e);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Children are cleared after the loop, because removing them while enumerating
                // p.Children would break the enumerator.
                p.Children.Clear();
            }
            else
            {
                Telerik.Windows.Controls.RadMap map = el as Telerik.Windows.Controls.RadMap;
                if (map != null)
                {
                    try
                    {
                        map.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    Telerik.Windows.Controls.RadGridView gridView = el as Telerik.Windows.Controls.RadGridView;
                    if (gridView != null)
                    {
                        try
                        {
                            // Rows are disposed while they are still reachable through Items,
                            // before the source is detached.
                            foreach (var e in gridView.Items)
                            {
                                var disposable = e as IDisposable;
                                if (disposable != null)
                                    disposable.Dispose();
                            }
                            gridView.ItemsSource = null;
                            gridView.Items.Clear();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stays false until the first IsVisibleChanged arrives; that event is consumed without
        /// refreshing.
        /// </summary>
        private bool _init = false;
        private void PGBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!_init)
            {
                _init = true;
                return;
            }
            BaseViewModel vm = this.DataContext as BaseViewModel;
            if (vm != null)
            {
                // Example: old false, new true and ShouldAutoRefresh true runs Refresh; old true,
                // new false calls OnDisappear; old false, new true with ShouldAutoRefresh false
                // does nothing.
                bool newval = (bool)e.NewValue;
                bool oldval = (bool)e.OldValue;
                if (newval && !oldval && vm.ShouldAutoRefresh())
                {
                    Async.Run(vm.Refresh, this.GetRefreshLoadingMessage());
                    AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Silence);

                }
                else
                {
                    if (!newval)
                    {
                        if (oldval)
                        {
                            vm.OnDisappear();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Text shown by Async.Run during an automatic refresh; empty by default, and pages may
        /// override it.
        /// </summary>
        public virtual string GetRefreshLoadingMessage()
        {
            return "";
        }
    }
}
