// Stand-in for MvvmLightLibs' RelayCommand / RelayCommand<T> (GalaSoft.MvvmLight.Command and .CommandWpf), not served.
using System;
using System.Windows.Input;

namespace GalaSoft.MvvmLight.Command
{
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        // The callers never raise it themselves: WPF re-queries CanExecute through the CommandManager
        public event EventHandler CanExecuteChanged
        {
            add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public virtual void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }
    }

    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public virtual void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T value)
                return value;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsEnum ? Enum.Parse(type, parameter.ToString()) : Convert.ChangeType(parameter, type));
        }
    }
}

namespace GalaSoft.MvvmLight.CommandWpf
{
    public class RelayCommand : Command.RelayCommand
    {
        public RelayCommand(Action execute, Func<bool> canExecute = null) : base(execute, canExecute)
        {
        }
    }

    public class RelayCommand<T> : Command.RelayCommand<T>
    {
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null) : base(execute, canExecute)
        {
        }
    }
}
