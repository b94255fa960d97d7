using System;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Command that runs an action synchronously on the calling thread and is always enabled.
    /// </summary>
    public class BaseCommand : ICommand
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
        public void Execute(object parameter = null)
        {
            // A null action makes Execute do nothing.
            _action?.Invoke();
        }

        /// <summary>
        /// Initializes a new Action command
        /// </summary>
        /// <param name="action">The action to execute when the command is excuted</param>
        public BaseCommand(Action action)
        {
            _action = action;
        }
    }

    /// <summary>
    /// The command parameter is cast to T, so a parameter of the wrong type throws
    /// InvalidCastException.
    /// </summary>
    public class BaseCommand<T> : ICommand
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
            // A null parameter with a value-type T also throws here.
            _action?.Invoke((T)parameter);
        }

        /// <summary>
        /// Initializes a new Action command
        /// </summary>
        /// <param name="action">The action to execute when the command is excuted</param>
        public BaseCommand(Action<T> action)
        {
            _action = action;
        }
    }
}
