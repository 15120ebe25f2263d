using System;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView
{
	/// <summary>
	/// This class allows delegating the commanding logic to methods passed as parameters,
	/// and enables a View to bind commands to objects that are not part of the element tree.
	/// </summary>
	public class DelegateCommand : ICommand
	{
		#region Private Fields

		private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="DelegateCommand"/> class.</summary>
		/// <param name="execute">The delegate invoked to execute when <see cref="Execute(object)"/> is called.</param>
		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="DelegateCommand"/> class.</summary>
		/// <param name="execute">The delegate invoked to execute when <see cref="Execute"/> is called.</param>
		/// <param name="canExecute">The delegate invoked to determine if this command can execute; returns true if the execute delegate can be invoked.</param>
		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			// A null execute delegate is rejected here, so Execute can invoke it without checking.
			if (execute == null)
			{
				throw new ArgumentNullException("execute");
			}

			this.execute = execute;
			// A null canExecute is allowed and means the command can always execute.
			this.canExecute = canExecute;
		}

		#endregion

		#region Public Properties

		/// <summary>Occurs when changes occur that affect whether the command can execute.</summary>
		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Handlers are forwarded to CommandManager.RequerySuggested, which WPF raises on
				// input and focus changes. CommandManager holds these handlers weakly, so the
				// subscriber must keep its own reference to the handler.
				CommandManager.RequerySuggested += value;
			}

            remove
            {
				CommandManager.RequerySuggested -= value;
            }
		}

		#endregion

		#region Public Methods

		/// <summary>Determines whether this command can execute in its current state.</summary>
		/// <param name="parameter">Pass in the value to be used by delegated command.</param>
		/// <returns>True if it can execute; otherwise, false.</returns>
		public bool CanExecute(object parameter)
		{
            // With no predicate this is always true. Otherwise the predicate decides.
            return canExecute == null || canExecute(parameter);
		}

		/// <summary>Invokes the execute delegate.</summary>
		/// <param name="parameter">Pass in the value to be used by delegated command.</param>
		public void Execute(object parameter)
		{
			execute(parameter);
		}
		#endregion
	}

}
