// Stand-in for Prism's DelegateCommand: a command over delegates whose CanExecute can follow
// properties of the view model (ObservesProperty, also along paths such as () => Employee.Name).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly List<PropertyObserver> _observers = new List<PropertyObserver>();

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// This is raised on the calling thread, where Prism posts it to the synchronization
        /// context captured when the command was built.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        protected abstract bool CanExecute(object parameter);

        protected abstract void Execute(object parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter);

        void ICommand.Execute(object parameter) => Execute(parameter);

        /// <summary>
        /// Observing the same expression twice adds a second observer, so CanExecuteChanged fires
        /// twice; Prism throws for a property already observed.
        /// </summary>
        protected void Observe(LambdaExpression propertyExpression)
        {
            _observers.Add(new PropertyObserver(propertyExpression.Body, RaiseCanExecuteChanged));
        }

        /// <summary>
        /// Follows each property along the path (owner.A.B) and calls back when any of them
        /// changes, moving to the new object when a link of the path is replaced.
        /// </summary>
        private class PropertyObserver
        {
            private readonly List<string> _names = new List<string>();
            private readonly object _root;
            private readonly Action _changed;
            private readonly List<(INotifyPropertyChanged Owner, string Name)> _watched = new List<(INotifyPropertyChanged, string)>();

            public PropertyObserver(Expression body, Action changed)
            {
                _changed = changed;
                var node = body;
                while (node is MemberExpression member)
                {
                    _names.Insert(0, member.Member.Name);
                    node = member.Expression;
                }
                _root = node is ConstantExpression constant ? constant.Value : null;
                Watch();
            }

            private void Watch()
            {
                foreach (var watched in _watched)
                    watched.Owner.PropertyChanged -= OnChanged;
                _watched.Clear();
                var current = _root;
                foreach (var name in _names)
                {
                    if (current is INotifyPropertyChanged notifying)
                    {
                        notifying.PropertyChanged += OnChanged;
                        _watched.Add((notifying, name));
                    }
                    current = current?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(current);
                }
            }

            private void OnChanged(object sender, PropertyChangedEventArgs e)
            {
                if (!_watched.Exists(w => w.Owner == sender && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == w.Name)))
                    return;
                Watch();
                _changed();
            }
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _executeMethod;
        private readonly Func<bool> _canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public void Execute() => _executeMethod();

        public bool CanExecute() => _canExecuteMethod();

        protected override void Execute(object parameter) => Execute();

        protected override bool CanExecute(object parameter) => CanExecute();

        public DelegateCommand ObservesProperty<T>(Expression<Func<T>> propertyExpression)
        {
            Observe(propertyExpression);
            return this;
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, _ => true)
        {
        }

        /// <summary>
        /// T is not checked. Prism throws here for a value type that is not Nullable, while this
        /// stub accepts it and passes default(T) for a null parameter.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public void Execute(T parameter) => _executeMethod(parameter);

        public bool CanExecute(T parameter) => _canExecuteMethod(parameter);

        protected override void Execute(object parameter) => Execute(parameter == null ? default(T) : (T)parameter);

        protected override bool CanExecute(object parameter) => CanExecute(parameter == null ? default(T) : (T)parameter);

        public DelegateCommand<T> ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
        {
            Observe(propertyExpression);
            return this;
        }
    }
}
