/*
 * Runs an action on a thread-pool thread while a loading indicator with a status message is shown,
 * and hides the indicator whether the action finishes or throws. The overload that takes a page
 * type shows the indicator on that page's detached window when one exists, and otherwise on the
 * main navigation loader.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace BrariTec.Client
{
    public static class Async
    {
        #region Public methods

        /// <summary>
        /// Because the method is async void, the caller cannot await completion, and the rethrown
        /// exception is raised on the captured synchronization context rather than returned to the
        /// caller.
        /// </summary>
        public static async void Run(Action action, string message = "Gathering data, please wait...")
        {
            VMNavigation.Instance.SetShowLoader(message);
            try
            {
                await Task.Run(action);
            }
            catch (Exception)
            {
                VMNavigation.Instance.SetHideLoader();
                throw;
            }
            VMNavigation.Instance.SetHideLoader();
        }

        public static async void Run(Type pageType, Action action, string message = "Gathering data, please wait...")
        {
            // Looks up a detached window for the page type; its DataContext is cast directly, so
            // it must be a VMWDetachable or the cast throws.
            var detachableWindow = Navigation.FindDetachableWindow(Navigation.GetDetachableWindowPageId(pageType));
            if (detachableWindow != null)
            {
                Views.WDetachable.VMWDetachable vm = (Views.WDetachable.VMWDetachable)detachableWindow.DataContext;
                vm.ShowLoader = true;
                vm.Status = message;
                try
                {
                    await Task.Run(action);
                }
                catch (Exception)
                {
                    vm.ShowLoader = false;
                    vm.Status = "";
                    throw;
                }
                vm.ShowLoader = false;
                vm.Status = "";
            }
            else
            {
                VMNavigation.Instance.SetShowLoader(message);
                try
                {
                    await Task.Run(action);
                }
                catch (Exception)
                {
                    VMNavigation.Instance.SetHideLoader();
                    throw;
                }
                VMNavigation.Instance.SetHideLoader();
            }
        }
    }

    #endregion Public methods
}
