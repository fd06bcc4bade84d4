using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A stack of one view per item, made from the item template (a view, or a cell holding one)
    /// with the item as its binding context; rebuilt when the items change. Tapping an item's view
    /// runs ItemClickCommand with the item.
    /// </summary>
    public class RepeaterView<T> : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<T>), typeof(RepeaterView<T>), null,
            propertyChanged: (b, o, n) => ((RepeaterView<T>)b).OnItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView<T>), null,
            propertyChanged: (b, o, n) => ((RepeaterView<T>)b).Fill());

        public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(RepeaterView<T>), null);

        public ICommand ItemClickCommand
        {
            get { return (ICommand)GetValue(ItemClickCommandProperty); }
            set { SetValue(ItemClickCommandProperty, value); }
        }

        public IEnumerable<T> ItemsSource
        {
            get { return (IEnumerable<T>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        private void OnItemsSourceChanged(INotifyCollectionChanged oldItems, INotifyCollectionChanged newItems)
        {
            if (oldItems != null)
                oldItems.CollectionChanged -= OnCollectionChanged;
            if (newItems != null)
                newItems.CollectionChanged += OnCollectionChanged;
            // Called on every replacement, including with null, which leaves the stack empty.
            Fill();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Fill();

        private void Fill()
        {
            // Every change rebuilds all item views from scratch, so any state they held is lost.
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                var content = ItemTemplate.CreateContent();
                // The template may produce a View directly or a ViewCell, whose View is used.
                // Anything else is skipped without error.
                var view = content as View ?? (content as ViewCell)?.View;
                if (view == null)
                    continue;
                view.BindingContext = item;
                var tap = new TapGestureRecognizer();
                // The command is read at tap time, so ItemClickCommand needs no change callback.
                tap.Tapped += (s, e) =>
                {
                    if (ItemClickCommand?.CanExecute(item) == true)
                        ItemClickCommand.Execute(item);
                };
                view.GestureRecognizers.Add(tap);
                Children.Add(view);
            }
        }
    }
}
