// Stand-in for Xamarin.Forms.Maps' Map view and Pin: there is no map tile here, so the region a
// map shows is the one last asked for (as the renderer moves the native map and reports its
// visible region back), and a pin is told when it or its info window (callout) is tapped.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty IsShowingUserProperty = BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);
        public static readonly BindableProperty HasZoomEnabledProperty = BindableProperty.Create(nameof(HasZoomEnabled), typeof(bool), typeof(Map), true);

        private MapSpan _visibleRegion;

        public bool IsShowingUser { get => (bool)GetValue(IsShowingUserProperty); set => SetValue(IsShowingUserProperty, value); }

        public bool HasZoomEnabled { get => (bool)GetValue(HasZoomEnabledProperty); set => SetValue(HasZoomEnabledProperty, value); }

        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        /// <summary>The region on screen; null until the map was moved somewhere.</summary>
        public MapSpan VisibleRegion
        {
            get => _visibleRegion;
            private set
            {
                if (ReferenceEquals(_visibleRegion, value))
                    return;
                OnPropertyChanging();
                _visibleRegion = value;
                OnPropertyChanged();
            }
        }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
        }
    }

    public class Pin : Element
    {
        public string Label { get; set; }

        public string Address { get; set; }

        public Position Position { get; set; }

        public event EventHandler MarkerClicked;

        public event EventHandler InfoWindowClicked;

        /// <summary>The marker was tapped (what the renderer reports).</summary>
        public bool SendMarkerClick()
        {
            MarkerClicked?.Invoke(this, EventArgs.Empty);
            return MarkerClicked != null;
        }

        /// <summary>The pin's info window (callout) was tapped.</summary>
        public bool SendInfoWindowClick()
        {
            InfoWindowClicked?.Invoke(this, EventArgs.Empty);
            return InfoWindowClicked != null;
        }
    }
}
