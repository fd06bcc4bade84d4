using System;
using Xamarin.Forms;

namespace pelrivik.Weather.Views
{
    public partial class WeatherForecastPage : ContentPage
    {
        public WeatherForecastPage()
        {
            try
            {
                // The exception is rethrown with throw ex, which resets its stack trace to this
                // constructor.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
