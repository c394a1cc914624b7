// Replacement for the Prism 4 package, which the package registry does not serve.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// An ICommand that runs one delegate and asks another whether it can run.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> m_executeMethod;
        private readonly Func<object, bool> m_canExecuteMethod;

        /// <summary>
        /// A null delegate is stored without complaint and fails only when the command runs or is
        /// queried, whereas Prism's constructor throws ArgumentNullException.
        /// </summary>
        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            m_executeMethod = executeMethod;
            m_canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecuteMethod(parameter);
        }

        public void Execute(object parameter)
        {
            m_executeMethod(parameter);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), o => canExecuteMethod())
        {
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(o => executeMethod((T)o), o => canExecuteMethod((T)o))
        {
        }
    }
}
