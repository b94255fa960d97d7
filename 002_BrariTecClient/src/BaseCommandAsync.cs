using System;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Command that hands its action to Async.Run together with a fixed wait message.
    /// </summary>
    public class BaseCommandAsync : ICommand
    {
        protected Action _action;

        /// <summary>
        /// EventHandler required when implementing an ICommand interface
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Method required when implementing an ICommand interface
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Method required when implementing an ICommand interface
        /// </summary>
        public void Execute(object parameter)
        {
            // Every instance shows this database-search message, whatever its action does.
            Async.Run(() => { _action?.Invoke(); }, "Searching in Worldwide database...\nPlease wait");
        }

        /// <summary>
        /// Initializes a new Action command
        /// </summary>
        /// <param name="action">The action to execute when the command is excuted</param>
        public BaseCommandAsync(Action action)
        {
            _action = action;
        }
    }

    /// <summary>
    /// Generic form of the command; the parameter is captured and cast inside the Async.Run
    /// delegate, so a bad cast fails there and not in Execute.
    /// </summary>
    public class BaseCommandAsync<T> : ICommand
    {
        protected Action<T> _action;

        /// <summary>
        /// EventHandler required when implementing an ICommand interface
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Method required when implementing an ICommand interface
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Method required when implementing an ICommand interface
        /// </summary>
        public void Execute(object parameter)
        {
            // The message text is fixed for every instance.
            Async.Run(()=> { _action?.Invoke((T)parameter); }, "Executing P orders");
        }

        /// <summary>
        /// Initializes a new Action command
        /// </summary>
        /// <param name="action">The action to execute when the command is excuted</param>
        public BaseCommandAsync(Action<T> action)
        {
            _action = action;
        }
    }
}
