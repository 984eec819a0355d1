/*
 * Wraps a parameterless action as a WPF command whose enabled state is fixed when the command is
 * built. CanExecute returns the stored flag and Execute runs the action, and both ignore the
 * command parameter. Nothing in this class raises either event, so the two protected raise helpers
 * only take effect when a subclass calls them.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garletor.MultiTrans.Integration.Core.Commands
{
    public class CommandHandler : System.Windows.Input.ICommand, INotifyPropertyChanged
    {
        // INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler CanExecuteChanged;
        private readonly Action _action;
        /// <summary>
        /// This flag is read-only, so raising CanExecuteChanged would make listeners query again,
        /// but they would get the same answer.
        /// </summary>
        private readonly bool _canExecute;

        public CommandHandler(Action action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public void Execute(object parameter)
        {
            _action();
        }
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

    }
}
