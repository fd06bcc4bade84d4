using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;

namespace pelrivik.Surveys.ViewModels
{
	/// <summary>
	/// Has no state or commands of its own.
	/// </summary>
	public class SurveyPageViewModel : BindableBase
	{
		public SurveyPageViewModel()
		{
		}
	}
}
