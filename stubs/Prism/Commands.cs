// Stand-in for Prism (Prism.Commands.DelegateCommand), written for this project because Prism is
// not served by the NuGet registry here.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// A command that calls the given action; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;

        public DelegateCommand(Action execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            this.execute();
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
