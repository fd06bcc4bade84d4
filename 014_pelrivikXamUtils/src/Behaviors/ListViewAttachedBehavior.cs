using System.Windows.Input;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Behaviors
{
    /// <summary>
    /// Runs the attached command with the tapped item when a row of the list is tapped.
    /// </summary>
    public static class ListViewAttachedBehavior
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(ListViewAttachedBehavior), null,
            propertyChanged: OnCommandChanged);

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);

        public static void SetCommand(BindableObject view, ICommand value) => view.SetValue(CommandProperty, value);

        private static void OnCommandChanged(BindableObject view, object oldValue, object newValue)
        {
            if (view is ListView list)
            {
                list.ItemTapped -= OnItemTapped;
                if (newValue != null)
                    list.ItemTapped += OnItemTapped;
            }
        }

        private static void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var command = GetCommand((BindableObject)sender);
            if (command != null && command.CanExecute(e.Item))
                command.Execute(e.Item);
        }
    }
}
