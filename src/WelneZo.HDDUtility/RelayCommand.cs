/*
 * ICommand that forwards Execute to a required delegate and CanExecute to an optional predicate.
 * Change notification is delegated to WPF's CommandManager.RequerySuggested rather than raised by
 * the command itself. Bound controls therefore re-evaluate CanExecute whenever WPF requeries
 * commands.
 */
using System;
using System.Windows.Input;

namespace WelneZo.HDDUtility
{
    /// <summary>
    ///カスタマイズしたデレゲート
    /// </summary>
    class RelayCommand : ICommand
    {
        #region Members

        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        #endregion // Members

        #region Constructors

        /// <summary>
        /// Modelをロードして、アクションをキャプチャしない
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Createa new command.
        /// </summary>
        /// <param name="execute">Modelをロードして</param>
        /// <param name="canExecute">CanExecuteによって提起された値</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A missing action fails here at construction rather than later, when the command is
            // first executed.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion // Constructors

        #region ICommand Members

        /// <summary>
        ///存在OnModelの反応をアクションことが可能である
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is enabled for any parameter, including null.
            return _canExecute == null ? true : _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        ///このメソッドはModelを命令になる
        /// </summary>
        /// <param name="parameter">reject property</param>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        #endregion // ICommand Members
    }//End class
}//End namespace
