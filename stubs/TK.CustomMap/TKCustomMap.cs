// Stand-in for TK.CustomMap's TKCustomMap: a Xamarin.Forms.Maps map whose pins, centre, region
// and selection are bindable. As its renderer does, it puts one map pin per custom pin on the map;
// tapping a marker selects that pin and runs PinSelectedCommand, tapping its callout runs
// CalloutClickedCommand.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace TK.CustomMap
{
    public class TKCustomMap : Map
    {
        public static readonly BindableProperty CustomPinsProperty = BindableProperty.Create(nameof(CustomPins), typeof(IEnumerable<TKCustomMapPin>), typeof(TKCustomMap), null,
            propertyChanged: (b, o, n) => ((TKCustomMap)b).OnCustomPinsChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));
        public static readonly BindableProperty SelectedPinProperty = BindableProperty.Create(nameof(SelectedPin), typeof(TKCustomMapPin), typeof(TKCustomMap), null, BindingMode.TwoWay);
        public static readonly BindableProperty PinSelectedCommandProperty = BindableProperty.Create(nameof(PinSelectedCommand), typeof(Command), typeof(TKCustomMap));
        public static readonly BindableProperty CalloutClickedCommandProperty = BindableProperty.Create(nameof(CalloutClickedCommand), typeof(Command), typeof(TKCustomMap));
        public static readonly BindableProperty MapCenterProperty = BindableProperty.Create(nameof(MapCenter), typeof(Position), typeof(TKCustomMap), default(Position), BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((TKCustomMap)b).Center((Position)n));
        public static readonly BindableProperty MapRegionProperty = BindableProperty.Create(nameof(MapRegion), typeof(MapSpan), typeof(TKCustomMap), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => { if (n != null) ((TKCustomMap)b).MoveToRegion((MapSpan)n); });
        public static readonly BindableProperty IsRegionChangeAnimatedProperty = BindableProperty.Create(nameof(IsRegionChangeAnimated), typeof(bool), typeof(TKCustomMap), false);

        public IEnumerable<TKCustomMapPin> CustomPins { get => (IEnumerable<TKCustomMapPin>)GetValue(CustomPinsProperty); set => SetValue(CustomPinsProperty, value); }
        public TKCustomMapPin SelectedPin { get => (TKCustomMapPin)GetValue(SelectedPinProperty); set => SetValue(SelectedPinProperty, value); }
        public Command PinSelectedCommand { get => (Command)GetValue(PinSelectedCommandProperty); set => SetValue(PinSelectedCommandProperty, value); }
        public Command CalloutClickedCommand { get => (Command)GetValue(CalloutClickedCommandProperty); set => SetValue(CalloutClickedCommandProperty, value); }
        public Position MapCenter { get => (Position)GetValue(MapCenterProperty); set => SetValue(MapCenterProperty, value); }
        public MapSpan MapRegion { get => (MapSpan)GetValue(MapRegionProperty); set => SetValue(MapRegionProperty, value); }
        public bool IsRegionChangeAnimated { get => (bool)GetValue(IsRegionChangeAnimatedProperty); set => SetValue(IsRegionChangeAnimatedProperty, value); }

        private void Center(Position center)
        {
            var span = VisibleRegion;
            if (span != null)
                MoveToRegion(new MapSpan(center, span.LatitudeDegrees, span.LongitudeDegrees));
        }

        private void OnCustomPinsChanged(INotifyCollectionChanged oldPins, INotifyCollectionChanged newPins)
        {
            if (oldPins != null)
                oldPins.CollectionChanged -= OnCustomPinsCollectionChanged;
            if (newPins != null)
                newPins.CollectionChanged += OnCustomPinsCollectionChanged;
            PlacePins();
        }

        private void OnCustomPinsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => PlacePins();

        private void PlacePins()
        {
            Pins.Clear();
            foreach (var custom in (CustomPins ?? Enumerable.Empty<TKCustomMapPin>()).ToList())
            {
                var pin = new Pin { Label = custom.Title, Address = custom.Subtitle, Position = custom.Position };
                pin.MarkerClicked += (s, e) =>
                {
                    SelectedPin = custom;
                    if (PinSelectedCommand?.CanExecute(custom) == true)
                        PinSelectedCommand.Execute(custom);
                };
                pin.InfoWindowClicked += (s, e) =>
                {
                    if (custom.ShowCallout && CalloutClickedCommand?.CanExecute(custom) == true)
                        CalloutClickedCommand.Execute(custom);
                };
                Pins.Add(pin);
            }
        }
    }
}
