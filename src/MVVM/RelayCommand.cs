using System;
using System.Windows.Input;

namespace EvreNo.MVVM
{
    /// <summary>
    /// A command that runs the action it is given, with the command parameter.
    /// </summary>
    class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        // Always executable, so CanExecute never changes.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
