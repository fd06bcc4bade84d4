using pelrivik.SmartService.ReporterApp.Models;
using Xamarin.Forms;

namespace pelrivik.Weather.Templates
{
    /// <summary>
    /// One day of the forecast: its date, the day's or the night's icon and phrase, and its lowest
    /// and highest temperature.
    /// </summary>
    public partial class DayForecastView : ContentView
    {
        public static readonly BindableProperty DayForecastProperty = BindableProperty.Create(nameof(DayForecast), typeof(DailyForecast), typeof(DayForecastView), null);
        public static readonly BindableProperty IsDayProperty = BindableProperty.Create(nameof(IsDay), typeof(bool), typeof(DayForecastView), true);

        public DayForecastView()
        {
            InitializeComponent();
        }

        public DailyForecast DayForecast
        {
            get { return (DailyForecast)GetValue(DayForecastProperty); }
            set { SetValue(DayForecastProperty, value); }
        }

        public bool IsDay
        {
            get { return (bool)GetValue(IsDayProperty); }
            set { SetValue(IsDayProperty, value); }
        }
    }
}
