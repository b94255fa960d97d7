/*
 * View model for a dialog that edits the current company's menu shortcuts, capped at
 * MAX_SHORTCUTS. Each menu item in the shared menu headers acts as a toggle: selecting it appends
 * a shortcut, deselecting removes it, and a counter string tracks the total. Save stores the list
 * in its current order and makes the shared menu reload. Cancel writes nothing and only reloads
 * and closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMEditShortcuts : BaseViewModel
    {
        public const int MAX_SHORTCUTS = 20;

        string _maxShortcutsDisplay;
        public string MaxShortcutsDisplay { get => _maxShortcutsDisplay; set { _maxShortcutsDisplay = value; OnPropertyChanged(nameof(MaxShortcutsDisplay)); } }
        public ObservableRangeCollection<VMMenuShortcut> Shortcuts { get; set; }
        public List<VMMenuHeader> Headers { get; set; }
        public BaseCommand CancelCommand { get; set; }
        public BaseCommand SaveCommand { get; set; }
        private Window _window;

        #region Constructor
        public VMEditShortcuts(Window window)
        {
            _window = window;
            Shortcuts = new ObservableRangeCollection<VMMenuShortcut>();
            Headers = VMAdvancedRadMenu.Instance.Headers;

            SaveCommand = new BaseCommand(CMDSave);
            CancelCommand = new BaseCommand(CMDCancel);

            // The callback is detached first, so the reset and the preload below are not fed back
            // into IsSelectedChanged.
            var items = Headers.SelectMany(h => h.Groups).SelectMany(g => g.Items).ToList();
            foreach (var mi in items)
            {
                mi.IsSelectedChanged = null;
                mi.IsSelected = false;
            }

            // Saved shortcuts are replayed in stored order; entries whose menu id matches no
            // current item are dropped.
            foreach (var shortcut in LocalConf.Current.GetShortcuts(CurrentCompany.Id).OrderBy(m => m.Order))
            {
                VMMenuItem item = items.FirstOrDefault(m => m.Id == shortcut.MenuId);
                if (item != null)
                {
                    VMMenuShortcut sc = new VMMenuShortcut(item);
                    sc.IsHitTestVisible = false;
                    item.IsSelected = true;
                    Shortcuts.Add(sc);
                }
            }

            // Reattached only after the preload, so from here on the user's toggles update
            // Shortcuts.
            foreach (var mi in items)
            {
                mi.IsSelectedChanged = IsSelectedChanged;
            }

            ComputeMaxShortcutsDisplay();
        }
        #endregion

        #region Private routines
        private void IsSelectedChanged(VMMenuItem menuItem)
        {
            if (menuItem.IsSelected)
            {
                //add ot the shortcuts
                VMMenuShortcut shortcut = new VMMenuShortcut(menuItem);
                shortcut.IsHitTestVisible = false;
                // Keeps the same menu id from being added twice.
                if (Shortcuts.All(s => s.MenuItem.Id != menuItem.Id))
                {
                    Shortcuts.Add(shortcut);
                }

                // The new shortcut is already in the list at this point. Getting back under the
                // limit, for example from 21 to 20, relies on the IsSelected reset reaching this
                // method's else branch through the callback.
                if (Shortcuts.Count > MAX_SHORTCUTS)
                {
                    menuItem.IsSelected = false;

                    MessageBox.Show(Application.Current.MainWindow, $"You can add a maximum of {MAX_SHORTCUTS} shortcuts.");
                }
            }
            else
            {
                //remove from the shortcuts
                var shortcut = Shortcuts.FirstOrDefault(s => s.MenuItem == menuItem);
                if (shortcut is not null)
                {
                    Shortcuts.Remove(shortcut);
                }
            }

            ComputeMaxShortcutsDisplay();
        }

        /// <summary>
        /// Produces text such as 3/20 for three shortcuts.
        /// </summary>
        private void ComputeMaxShortcutsDisplay()
        {
            var nb = Shortcuts.Count;
            MaxShortcutsDisplay = $"{nb}/{MAX_SHORTCUTS}";
        }
        #endregion

        private void CMDCancel()
        {
            VMAdvancedRadMenu.Instance.LoadShortcuts();
            _window.Close();
        }

        private void CMDSave()
        {
            List<LocalConf.MenuShortcut> list = new List<LocalConf.MenuShortcut>();
            // Order is each shortcut's position in the list, so the order shown is the order
            // saved.
            for (int i = 0; i < this.Shortcuts.Count; i++)
            {
                VMMenuShortcut sc = this.Shortcuts[i];
                list.Add(new LocalConf.MenuShortcut() { MenuId = sc.MenuItem.Id, Order = i });
            }

            LocalConf.Current.SetShortcuts(CurrentCompany.Id, list);
            LocalConf.Current.Save(true);

            VMAdvancedRadMenu.Instance.LoadShortcuts();

            _window.Close();
        }
    }
}
