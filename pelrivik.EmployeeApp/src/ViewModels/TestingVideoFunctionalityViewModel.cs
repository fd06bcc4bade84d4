using Prism.Mvvm;

namespace pelrivik.EmployeeApp.ViewModels
{
    /// <summary>
    /// Declares no properties or commands; only BindableBase's change notification is inherited.
    /// </summary>
    public class TestingVideoFunctionalityViewModel : BindableBase
    {
        public TestingVideoFunctionalityViewModel()
        {
        }
    }
}
