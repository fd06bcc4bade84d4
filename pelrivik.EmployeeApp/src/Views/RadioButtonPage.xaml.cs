/*
 * Builds a radio-button group in code each time the page appears. Three CustomRadioButton items,
 * each with its own text and background color, become the group's ItemsSource. The group is then
 * appended to the myRadioStack layout declared in XAML.
 */
using System.Collections.Generic;
using pelrivik.XamUtils.Controls;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace pelrivik.EmployeeApp.Views
{
    public partial class RadioButtonPage : ContentPage
    {
        public RadioButtonPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // FillAndExpand stretches the group horizontally across the space myRadioStack gives
            // it.
            var radioButtonGroup = new BindableRadioGroup
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // The handler casts sender to CustomRadioButton, so the event must be raised with a
            // button as sender or the cast throws.
            radioButtonGroup.CheckedChanged += (sender, e) =>
            {
                var selected = (CustomRadioButton)sender;
            };

            // Custom Types
            var stringvalues = new List<CustomRadioButton>
            {
                new CustomRadioButton { Text = "Hello", BackgroundColor = Color.Black },
                new CustomRadioButton { Text = "Yellow", BackgroundColor = Color.Gray },
                new CustomRadioButton { Text = "Gray", BackgroundColor = Color.Yellow }
            };

            // Set radioButtonGroup's Item Souces
            radioButtonGroup.ItemsSource = stringvalues;

           // Add radioButtonGroup to the layout

            myRadioStack.Children.Add(radioButtonGroup);
        }
    }
}
