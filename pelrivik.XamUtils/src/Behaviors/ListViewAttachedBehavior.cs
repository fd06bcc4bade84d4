using System.Windows.Input;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Behaviors
{
    /// <summary>
    /// Command, set on a ListView, runs with the tapped row's item.
    /// </summary>
    public static class ListViewAttachedBehavior
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(ListViewAttachedBehavior), null, propertyChanged: OnCommandChanged);

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }

        public static void SetCommand(BindableObject view, ICommand value)
        {
            view.SetValue(CommandProperty, value);
        }

        private static void OnCommandChanged(BindableObject view, object oldValue, object newValue)
        {
            // On anything other than a ListView, the value is stored but nothing happens.
            if (view is ListView list)
            {
                // Removing the handler first keeps exactly one subscription however often the
                // command is reset. A null command leaves the list unhooked.
                list.ItemTapped -= OnItemTapped;
                if (newValue != null)
                    list.ItemTapped += OnItemTapped;
            }
        }

        private static void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The command is read from the list at tap time, so rebinding it takes effect without
            // resubscribing.
            var command = GetCommand((ListView)sender);
            if (command != null && command.CanExecute(e.Item))
                command.Execute(e.Item);
        }
    }
}
