/*
 * Closes one window, deciding on the way whether to set its DialogResult. On the window's own
 * thread: with no result yet, it sets true only when the parameter equals boxed true, and
 * otherwise closes with the result left null; a false result is kept; a true result stays true.
 * Called from another thread, it marshals a close that sets DialogResult to true whatever the
 * parameter.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Garletor.MultiTrans.Integration.Core.Commands
{
    public class WindowCloseCommand : ICommand
    {
        private readonly Window _window;

        public WindowCloseCommand(Window window)
        {
            _window = window;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // CheckAccess is true only on the thread that owns the window, where DialogResult and
            // Close can be used directly.
            if (_window.Dispatcher.CheckAccess())
            {
                if (!_window.DialogResult.HasValue && Equals(true, parameter))
                {
                    _window.DialogResult = true;
                    _window.Close();
                    return;
                } 
                else if (!_window.DialogResult.HasValue)
                {
                    _window.Close();
                    return;
                }
                else if (_window.DialogResult.HasValue)
                {
                    if (_window.DialogResult.Value.Equals(false))
                    {
                        _window.Close();
                        return;
                    }

                }

                // Only an existing true result reaches this point, so the assignment keeps the
                // same value.
                _window.DialogResult = true;
                _window.Close();
            }
            else
            {
                // Invoke blocks the caller until the close has run on the dispatcher thread.
                _window.Dispatcher.Invoke(new Action(() =>
                    {
                        _window.DialogResult = true;

                        _window.Close();
                    }
                ));
            }
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

}
