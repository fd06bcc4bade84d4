using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// A list of items, each with a switch; tapping a row flips its switch, SelectAll and SelectNone
    /// flip them all and Selection gives the items switched on. Rows show the item's Name.
    /// </summary>
    public class SelectableListView<T> : ListView
    {
        private readonly List<Selectable> _items;

        public SelectableListView(List<T> items)
        {
            // Each item is wrapped in its own Selectable, and the list is copied, so items added
            // to the caller's list later never appear.
            _items = items.Select(item => new Selectable { Item = item }).ToList();
            ItemTemplate = new DataTemplate(() =>
            {
                var name = new Label();
                // The path is resolved at run time: T needs a public Name property, or the label
                // stays blank.
                name.SetBinding(Label.TextProperty, "Item.Name");
                var selected = new Switch();
                selected.SetBinding(Switch.IsToggledProperty, nameof(Selectable.IsSelected));
                return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, selected } } };
            });
            ItemsSource = _items;
            // Flipping IsSelected raises PropertyChanged, which is what moves the row's switch.
            ItemTapped += (sender, e) => ((Selectable)e.Item).IsSelected = !((Selectable)e.Item).IsSelected;
        }

        /// <summary>
        /// Evaluated on each enumeration, so it reflects the switches as they are at that moment.
        /// </summary>
        public IEnumerable<T> Selection => _items.Where(i => i.IsSelected).Select(i => i.Item);

        public void SelectAll() => _items.ForEach(i => i.IsSelected = true);

        public void SelectNone() => _items.ForEach(i => i.IsSelected = false);

        private class Selectable : INotifyPropertyChanged
        {
            private bool _isSelected;

            public event PropertyChangedEventHandler PropertyChanged;

            public T Item { get; set; }

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    // Raised even when the value is unchanged.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }
        }
    }
}
