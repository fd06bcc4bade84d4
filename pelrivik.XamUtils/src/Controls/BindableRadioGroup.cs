using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// Stacks the radio buttons given as ItemsSource; tapping one checks it alone and raises
    /// CheckedChanged from it with its index.
    /// </summary>
    public class BindableRadioGroup : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<CustomRadioButton>), typeof(BindableRadioGroup), null, propertyChanged: (b, o, n) => ((BindableRadioGroup)b).Build());

        public event EventHandler<int> CheckedChanged;

        public IEnumerable<CustomRadioButton> ItemsSource
        {
            get { return (IEnumerable<CustomRadioButton>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private void Build()
        {
            Children.Clear();
            // The source is copied once; a null source gives an empty group. The click handlers
            // use this copy, so later changes to the source are not seen until ItemsSource is set
            // again.
            var buttons = ItemsSource?.ToList() ?? new List<CustomRadioButton>();
            foreach (var button in buttons)
            {
                button.Clicked += (s, e) =>
                {
                    // Every other button is unchecked before the event is raised, so handlers see
                    // exactly one checked.
                    foreach (var other in buttons)
                        other.Checked = other == button;
                    // The sender is the clicked button; the index is its position in the copied
                    // list.
                    CheckedChanged?.Invoke(button, buttons.IndexOf(button));
                };
                Children.Add(button);
            }
        }
    }
}
