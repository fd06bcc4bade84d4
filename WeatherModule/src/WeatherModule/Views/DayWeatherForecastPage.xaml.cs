/*
 * A Xamarin.Forms page that copies its Content into the change-notifying MyContent property each
 * time it appears, then calls RefreshUI; on Android it also clears the list's selection.
 */
using Xamarin.Forms;

using pelrivik.Statics;
using pelrivik.SmartService.ReporterApp.Models;
using System.Runtime.CompilerServices;
using pelrivik.XamUtils.Extensions;

namespace WeatherModule.Views
{
	public partial class DayWeatherForecastPage : ContentPage
	{
		private View _mycontent;
		public View MyContent
		{
			get { return _mycontent; }
			set
			{
				// Setting the same view again returns early, so no PropertyChanged is raised.
				if (Equals(_mycontent, value)) return;
				_mycontent = value;
				OnPropertyChanged();
			}
		}
		public DayWeatherForecastPage()
		{
			InitializeComponent();
		}
		protected override void OnAppearing()
		{
			MyContent = Content;
			RefreshUI();
		}
		void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection raises ItemSelected again with a null item, which this
			// handler simply sets back to null.
			if (Device.RuntimePlatform == Device.Android)
				listView.SelectedItem = null;
		}

		public void RefreshUI()
		{
		}
	}
}
