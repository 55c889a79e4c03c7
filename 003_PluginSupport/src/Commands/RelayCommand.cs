using System;
using System.Diagnostics;
using System.Windows.Input;

namespace PluginSupport.Commands
{
	/// <summary>
	/// A command whose sole purpose is to relay its functionality to other
	/// objects by invoking delegates. The default return value for the 
	/// CanExecute method is 'true'.
	/// </summary>
	public class RelayCommand<T> : ICommand
	{
		#region Constructors

		public RelayCommand(Action<T> execute)
			: this(execute, null)
		{
		}

		public RelayCommand(Action<T> execute, Predicate<T> canExecute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");

			_execute = execute;
			_canExecute = canExecute;
		}

		#endregion

		#region ICommand Members

		[DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			// A null predicate means the command is always enabled; otherwise the parameter is
			// cast to T, so a parameter of another type throws here.
			return _canExecute == null ? true : _canExecute((T)parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Only commands with a predicate join RequerySuggested, since without one the
				// answer never changes.
				if (_canExecute != null)
					CommandManager.RequerySuggested += value;
			}
			remove
			{
				if (_canExecute != null)
					CommandManager.RequerySuggested -= value;
			}
		}

		public void Execute(object parameter)
		{
			// The parameter is cast to T; a mismatched parameter type throws InvalidCastException.
			_execute((T)parameter);
		}
		#endregion

		#region Fields
		readonly Action<T> _execute = null;
		readonly Predicate<T> _canExecute = null;
		#endregion
	}
}
