/*
 * Builds a drop-down style control: a header row with a bold label and a font icon, with a list
 * view pinned directly beneath it inside a relative layout. Init fills the list with a fixed set
 * of Employee entries, shows each by first name, and requests 40 units of height per row.
 * Selecting a row hides the list and collapses its height to zero. SelectedCommand is exposed as a
 * bindable property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using pelrivik.QueryAndComplaints.Controls;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Models;
using Prism.Commands;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Controls
{
    public class DropDownControl : RelativeLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// Bindable backing store for SelectedCommand, defaulting to null; the lambda overload
        /// takes the property name from the expression.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create((DropDownControl p) => p.SelectedCommand, default(DelegateCommand));
        private readonly bool _useSearchBar;
        private ListView _dropDownListView;
        private Label _entry;

        private IEnumerable<string> _dropDownItems;
        private bool _changeItemSelected;

        public DropDownControl(bool useSearchBar, bool manualTextChange)
        {
            Init();
        }

        public DropDownControl()
        {
            Init();
        }

        public DelegateCommand SelectedCommand
        {
            get { return (DelegateCommand)GetValue(SelectedCommandProperty); }
            set
            {
                // Assigning the same command again skips both SetValue and the change
                // notification.
                if (Equals(SelectedCommand, value)) return;
                SetValue(SelectedCommandProperty, value);
                OnPropertyChanged(nameof(SelectedCommand));
            }
        }

        private void Init()
        {
            // The list is created visible but with zero requested height; the height is set once
            // the items are known.
            _dropDownListView = new ListView { IsVisible = true, HasUnevenRows = true, HeightRequest = 0, BackgroundColor = Color.White };
            _dropDownListView.ItemTemplate = new DataTemplate(() =>
            {
                var textCell = new TextCell();
                // Rows show only Firstname, so every item in ItemsSource must expose that
                // property, as Employee does.
                textCell.SetBinding(TextCell.TextProperty, nameof(Employee.Firstname));
                textCell.TextColor = Color.Black;
                textCell.DetailColor = Color.Transparent;
                return textCell;
            });
            var entryGrid = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, Padding = new Thickness(5, 5, 5, 5) };
            _entry = new Label { Text = "Select Complain/Comment Type", FontAttributes = FontAttributes.Bold, HeightRequest = 30, HorizontalOptions = LayoutOptions.FillAndExpand };
            FontIcon fconIco = new FontIcon
            {
                Text = "&#xf105;",
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                
            };
            entryGrid.Children.Add(_entry);
            entryGrid.Children.Add(fconIco);
            _entry.TextColor = Color.Black;
            // The header row is pinned at the origin and stretched to the parent's width, with its
            // height left to the layout.
            Children.Add(entryGrid, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(l => l.Width), null);
            // The list's Y constraint follows the header's bottom edge (Y + Height), so the list
            // sits directly below the header and moves if the header resizes.
            Children.Add(_dropDownListView, Constraint.Constant(0), Constraint.RelativeToView(entryGrid, (r, v) => v.Y + v.Height), null, null);
            _dropDownListView.ItemSelected += ItemSelected;

            var names = new List<Employee>
            {
                new Employee{Firstname="Alex", Lastname=  "Doe"},
                new Employee{Firstname="Jamie", Lastname=  "Doe"},
                new Employee{Firstname="Chris", Lastname=  "Doe"}
            };
            // Each row is budgeted at 40 units, so the three names give a HeightRequest of 120.
            _dropDownListView.HeightRequest = names.Count() * 40;
            _dropDownListView.IsVisible = true;
            _dropDownListView.ItemsSource = names;
        }

        /// <summary>
        /// Any selection change hides and collapses the list, including one that clears the
        /// selection.
        /// </summary>
        private void ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            _dropDownListView.IsVisible = false;
            _dropDownListView.HeightRequest = 0;
        }

        /// <summary>
        /// Unlike ItemSelected, this also drops ItemsSource, so showing the list again needs a new
        /// source.
        /// </summary>
        private void Reset()
        {
            _dropDownListView.ItemsSource = null;
            _dropDownListView.IsVisible = false;
            _dropDownListView.HeightRequest = 0;
        }
    }
}
