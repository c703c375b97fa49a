using System;
using System.Windows.Input;

namespace PrisaTor.Applications.Commands
{
    /// <summary>
    /// ICommand running an action when its predicate allows.
    /// </summary>
    internal class ActionCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public ActionCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// The predicates here never change their answer, so this event is never raised.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (this.CanExecute(parameter))
                this.execute(parameter);
        }
    }
}
