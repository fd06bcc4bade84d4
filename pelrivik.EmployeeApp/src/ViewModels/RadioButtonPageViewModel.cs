using Prism.Mvvm;

namespace pelrivik.EmployeeApp.ViewModels
{
    /// <summary>
    /// Declares no members; change notification comes from BindableBase alone.
    /// </summary>
    public class RadioButtonPageViewModel : BindableBase
    {
        public RadioButtonPageViewModel()
        {
        }
    }
}
