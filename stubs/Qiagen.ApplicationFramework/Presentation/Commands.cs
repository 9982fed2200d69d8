// Stand-in for the framework's commands (Qiagen.ApplicationFramework.Presentation.Commands): a command
// of a view model with its handler and the condition that enables it.
namespace Qiagen.ApplicationFramework.Presentation.Commands
{
    using System;
    using System.Windows.Input;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>The argument of commands that take none.</summary>
    public sealed class EmptyCommandArgument
    {
        internal static readonly EmptyCommandArgument Instance = new EmptyCommandArgument();
    }

    public class QiagenCommand : ICommand
    {
        private readonly Action<EmptyCommandArgument> execute;
        private readonly Func<EmptyCommandArgument, bool> canExecute;

        public QiagenCommand(IViewModel viewModel, Action<EmptyCommandArgument> execute, Func<EmptyCommandArgument, bool> canExecute)
        {
            this.ViewModel = viewModel;
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public IViewModel ViewModel { get; private set; }

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(EmptyCommandArgument.Instance);
        }

        public void Execute(object parameter)
        {
            this.execute(EmptyCommandArgument.Instance);
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The commands of the application as a whole.</summary>
    public interface IApplicationCommands
    {
    }

    public class ApplicationCommands : IApplicationCommands
    {
    }
}
