/*
 * Provides an address search box with a list of place predictions shown beneath it. The input is
 * either a SearchBar or an Entry, chosen at construction. Typing triggers SearchPlaces, which
 * queries Google, the native provider or OSM Nominatim according to ApiToUse and fills the list at
 * 40 units per row. Picking a row, or pressing search while predictions exist, runs
 * HandleItemSelected: it executes PlaceSelectedCommand, writes the description into the input and
 * hides the list. Two flags let the next text change pass without a search when the control's own
 * code sets the text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TK.CustomMap.Api;
using TK.CustomMap.Api.Google;
using TK.CustomMap.Api.OSM;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace pelrivik.QueryAndComplaints.Controls
{
    public class PlacesAutoComplete : RelativeLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// Bounds is passed only to the native provider, to scope its predictions to a map area.
        /// </summary>
        public static readonly BindableProperty BoundsProperty = BindableProperty.Create((PlacesAutoComplete p) => p.Bounds, default(MapSpan));

        public static readonly BindableProperty PlaceSelectedCommandProperty = BindableProperty.Create((PlacesAutoComplete p) => p.PlaceSelectedCommand, default(Command<IPlaceResult>));
        /// <summary>
        /// Fixed at construction: it decides whether _searchBar or _entry is created, and every
        /// accessor branches on it, so the other field stays null.
        /// </summary>
        private readonly bool _useSearchBar;
        private ListView _autoCompleteListView;
        private Entry _entry;

        /// <summary>
        /// While true, the next TextChanged event is consumed without searching; AddressText and
        /// the two-argument constructor set it.
        /// </summary>
        private bool _manualTextChange;
        private IEnumerable<IPlaceResult> _predictions;
        private SearchBar _searchBar;
        /// <summary>
        /// Set just before HandleItemSelected writes the chosen description, so that write does not
        /// start a fresh search.
        /// </summary>
        private bool _textChangeItemSelected;
        /// <summary>
        /// Until assigned, this holds the first enum member, Google.
        /// </summary>
        private PlacesApi apiToUse;
        /// <summary>
        /// Reads _searchBar directly, so it only applies to the search bar variant.
        /// </summary>
        public bool IsEntryFocused => _searchBar.IsFocused;

        public PlacesAutoComplete(bool useSearchBar, bool manualTextChange)
        {
            _useSearchBar = useSearchBar;
            _manualTextChange = manualTextChange;
            Init();
        }

        public PlacesAutoComplete()
        {
            // The default build uses a SearchBar and lets the first text change search normally.
            _manualTextChange = false;
            _useSearchBar = true;
            Init();
        }

        public PlacesApi ApiToUse
        {
            get { return apiToUse; }
            set
            {
                if (apiToUse == value) return;
                apiToUse = value;
                OnPropertyChanged(nameof(ApiToUse));
            }
        }

        public Command<IPlaceResult> PlaceSelectedCommand
        {
            get { return (Command<IPlaceResult>)GetValue(PlaceSelectedCommandProperty); }
            set
            {
                if (Equals(PlaceSelectedCommand, value)) return;
                SetValue(PlaceSelectedCommandProperty, value);
                OnPropertyChanged(nameof(PlaceSelectedCommand));
            }
        }

        public double HeightOfSearchBar
        {
            get { return _useSearchBar ? _searchBar.Height : _entry.Height; }
        }

        public string SearchText
        {
            get { return _useSearchBar ? _searchBar.Text : _entry.Text; }
            set
            {
                // Unlike AddressText, this does not set _manualTextChange, so a new value starts a
                // search through SearchTextChanged.
                if (string.Equals(SearchText, value)) return;
                if (_useSearchBar)
                {
                    _searchBar.Text = value;
                }
                else
                {
                    _entry.Text = value;
                }

                OnPropertyChanged(nameof(SearchText));
            }
        }

        public MapSpan Bounds
        {
            get { return (MapSpan)GetValue(BoundsProperty); }
            set
            {
                if (Equals(Bounds, value)) return;
                SetValue(BoundsProperty, value);
                OnPropertyChanged(nameof(Bounds));
            }
        }

        public string Placeholder
        {
            get { return _useSearchBar ? _searchBar.Placeholder : _entry.Placeholder; }
            set
            {
                if (string.Equals(Placeholder, value)) return;
                if (_useSearchBar)
                {
                    _searchBar.Placeholder = value;
                }
                else
                {
                    _entry.Placeholder = value;
                }

                OnPropertyChanged(nameof(Placeholder));
            }
        }

        public string AddressText
        {
            get { return _useSearchBar ? _searchBar.Text : _entry.Text; }
            set
            {
                // The equality check comes before the flag is set, so an unchanged value leaves
                // the flag clear; a changed value is shown without fetching suggestions for it.
                if (string.Equals(AddressText, value)) return;
                _manualTextChange = true;
                if (_useSearchBar)
                {
                    _searchBar.Text = value;
                }
                else
                {
                    _entry.Text = value;
                }
                OnPropertyChanged(nameof(AddressText));
            }
        }

        private void Init()
        {
            // Limits Nominatim lookups to the "za" country code; the collection belongs to the
            // shared Nominatim instance, and each control built calls Add on it.
            OsmNominatim.Instance.CountryCodes.Add("za");
            _autoCompleteListView = new ListView { IsVisible = false, HasUnevenRows = true, HeightRequest = 0, BackgroundColor = Color.White };
            _autoCompleteListView.ItemTemplate = new DataTemplate(() =>
            {
                var textCell = new TextCell();
                // Rows bind to Description, the same IPlaceResult member that HandleItemSelected
                // copies into the input.
                textCell.SetBinding(TextCell.TextProperty, "Description");
                textCell.TextColor = Color.Black;
                textCell.DetailColor = Color.Transparent;
                return textCell;
            });
            View currentView;
            if (_useSearchBar)
            {
                _searchBar = new SearchBar { Placeholder = "Search for address..." };
                _searchBar.TextChanged += SearchTextChanged;
                // Only the SearchBar variant has a search button; the Entry variant relies on text
                // changes and list taps alone.
                _searchBar.SearchButtonPressed += SearchButtonPressed;
                _searchBar.TextColor = Color.Black;
                _searchBar.BackgroundColor = Color.White;
                _searchBar.CancelButtonColor = Color.Transparent;
                _searchBar.PlaceholderColor = Color.Black;
                _searchBar.HeightRequest = 40;

                currentView = _searchBar;
            }
            else
            {
                _entry = new Entry { Placeholder = "Sarch for address" };
                _entry.TextChanged += SearchTextChanged;
                _entry.TextColor = Color.Black;
                currentView = _entry;
            }

            Children.Add(currentView, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(l => l.Width), null);
            // The list's top follows the input's bottom edge (Y + Height), so it stays directly
            // under whichever input was built.
            Children.Add(_autoCompleteListView, Constraint.Constant(0), Constraint.RelativeToView(currentView, (r, v) => v.Y + v.Height), null, null);
            _autoCompleteListView.ItemSelected += ItemSelected;

            _textChangeItemSelected = false;
        }

        /// <summary>
        /// Pressing search takes the first stored prediction; with none, it only hides the list and
        /// drops focus.
        /// </summary>
        private void SearchButtonPressed(object sender, EventArgs e)
        {
            if (_predictions != null && _predictions.Any())
            {
                HandleItemSelected(_predictions.First());
            }
            else
            {
                Reset();
            }
        }

        private void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Each flag swallows exactly one TextChanged event and is cleared as it is consumed;
            // _manualTextChange is checked first.
            if (_manualTextChange)
            {
                _manualTextChange = false;
                return;
            }
            if (_textChangeItemSelected)
            {
                _textChangeItemSelected = false;
                return;
            }
            SearchPlaces();
        }

        /// <summary>
        /// Runs as async void from each text change, so callers do not wait for it. Any exception
        /// inside ends the search silently, and the list keeps whatever state it had at that point.
        /// </summary>
        private async void SearchPlaces()
        {
            try
            {
                // Empty or null text clears the predictions and hides the list instead of querying
                // a provider.
                if (string.IsNullOrEmpty(SearchText))
                {
                    _predictions = null;
                    _autoCompleteListView.ItemsSource = null;
                    _autoCompleteListView.IsVisible = false;
                    _autoCompleteListView.HeightRequest = 0;
                    return;
                }
                IEnumerable<IPlaceResult> result = null;
                // Anything other than Google or Native, including Osm, goes to Nominatim.
                if (ApiToUse == PlacesApi.Google)
                {
                    var apiResult = await GmsPlace.Instance.GetPredictions(SearchText);
                    // A null Google response leaves result null, which falls through to the branch
                    // that hides the list.
                    if (apiResult != null)
                    {
                        result = apiResult.Predictions;
                    }

                }
                else if (ApiToUse == PlacesApi.Native)
                {
                    result = await TKNativePlacesApi.Instance.GetPredictions(SearchText, Bounds);
                }
                else
                {
                    result = await OsmNominatim.Instance.GetPredictions(SearchText);
                }

                // Reuses the result when it is already a list, otherwise materialises it once so
                // Any and Count do not enumerate it again; a null result stays null.
                var placeResults = result as IList<IPlaceResult> ?? result?.ToList();
                if (result != null && placeResults.Any())
                {
                    _predictions = placeResults;
                    // At 40 units per row, five predictions request a height of 200.
                    _autoCompleteListView.HeightRequest = placeResults.Count() * 40;
                    _autoCompleteListView.IsVisible = true;
                    _autoCompleteListView.ItemsSource = _predictions;
                }
                else
                {
                    _predictions = null;
                    _autoCompleteListView.HeightRequest = 0;
                    _autoCompleteListView.IsVisible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem in HandleItemSelected raises ItemSelected again with null, and
            // this return keeps that from counting as a pick.
            if (e.SelectedItem == null)
            {
                return;
            }

            var prediction = (IPlaceResult)e.SelectedItem;
            HandleItemSelected(prediction);
        }

        private void HandleItemSelected(IPlaceResult prediction)
        {
            // CanExecute is asked with the control itself, while Execute receives the chosen
            // prediction.
            if (PlaceSelectedCommand != null && PlaceSelectedCommand.CanExecute(this))
            {
                PlaceSelectedCommand.Execute(prediction);
            }

            // Set before SearchText is assigned, so the TextChanged event that the assignment
            // raises is skipped rather than searched.
            _textChangeItemSelected = true;
            SearchText = prediction.Description;
            // Clearing the selection lets the same row be picked again on a later search.
            _autoCompleteListView.SelectedItem = null;
            Reset();
        }

        /// <summary>
        /// Hides and empties the list and removes focus from whichever input exists; _predictions
        /// is kept, so pressing search afterwards reuses the last results.
        /// </summary>
        private void Reset()
        {
            _autoCompleteListView.ItemsSource = null;
            _autoCompleteListView.IsVisible = false;
            _autoCompleteListView.HeightRequest = 0;
            if (_useSearchBar)
            {
                _searchBar.Unfocus();
            }
            else
            {
                _entry.Unfocus();
            }
        }

        public enum PlacesApi
        {
            Google,
            Osm,
            Native
        }
    }
}
