using System;
using System.Windows.Input;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    /// <summary>
    /// A command of the rearrange-parameters dialog; it can always run.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Never raised: the command can always run.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
