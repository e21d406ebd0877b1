/*
 * Wraps one delegate as an ICommand that can always run; Execute hands its parameter straight to
 * the delegate.
 */
using System;
using System.Windows.Input;

namespace Todolist.Commons
{
    /// <summary>
    /// Action 하나로 만드는 명령. 언제나 실행할 수 있다.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            this._execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are discarded, so CanExecuteChanged never fires and a bound control never
            // re-queries CanExecute.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this._execute(parameter);
        }
    }
}
