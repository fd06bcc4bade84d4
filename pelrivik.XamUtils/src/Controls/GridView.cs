using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// Lays the items out as tiles, MaxColumns to a row, each drawn from ItemTemplate; tapping a
    /// tile runs ItemTappedCommand with its item.
    /// </summary>
    public class GridView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GridView), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(GridView), null, propertyChanged: (b, o, n) => ((GridView)b).Build());
        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(GridView), null);
        public static readonly BindableProperty MaxColumnsProperty = BindableProperty.Create(nameof(MaxColumns), typeof(int), typeof(GridView), 2, propertyChanged: (b, o, n) => ((GridView)b).Build());
        public static readonly BindableProperty TileHeightProperty = BindableProperty.Create(nameof(TileHeight), typeof(double), typeof(GridView), -1.0, propertyChanged: (b, o, n) => ((GridView)b).Build());

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public ICommand ItemTappedCommand
        {
            get { return (ICommand)GetValue(ItemTappedCommandProperty); }
            set { SetValue(ItemTappedCommandProperty, value); }
        }

        public int MaxColumns
        {
            get { return (int)GetValue(MaxColumnsProperty); }
            set { SetValue(MaxColumnsProperty, value); }
        }

        public double TileHeight
        {
            get { return (double)GetValue(TileHeightProperty); }
            set { SetValue(TileHeightProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (GridView)bindable;
            // Moving the handler from the old collection to the new one means only the current
            // source triggers rebuilds.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= grid.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += grid.OnCollectionChanged;
            grid.Build();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Build();

        private void Build()
        {
            // Every change rebuilds the whole grid: tiles are recreated from the template, and any
            // state held in the old tiles is lost.
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            // Nothing is shown until both a source and a template are set.
            if (ItemsSource == null || ItemTemplate == null)
                return;
            // MaxColumns of zero or below falls back to a single column, so the division and
            // modulo below never see zero.
            var columns = MaxColumns > 0 ? MaxColumns : 1;
            for (var column = 0; column < columns; column++)
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var index = 0;
            foreach (var item in ItemsSource)
            {
                // The template must produce a View; a cell or another type makes this cast throw.
                var tile = (View)ItemTemplate.CreateContent();
                tile.BindingContext = item;
                var tap = new TapGestureRecognizer();
                // The command is read when the tile is tapped, which is why ItemTappedCommand has
                // no change callback.
                tap.Tapped += (s, e) =>
                {
                    if (ItemTappedCommand?.CanExecute(item) == true)
                        ItemTappedCommand.Execute(item);
                };
                tile.GestureRecognizers.Add(tap);
                // A row is added at the first tile of each row. With 2 columns, items 0 to 4 land
                // at (0,0), (1,0), (0,1), (1,1) and (0,2), giving three rows.
                if (index % columns == 0)
                    RowDefinitions.Add(new RowDefinition { Height = TileHeight > 0 ? new GridLength(TileHeight) : GridLength.Auto });
                Children.Add(tile, index % columns, index / columns);
                index++;
            }
        }
    }
}
