// Stand-in for Prism's view model locator: a page marked AutowireViewModel gets the view model
// named by convention (X.Views.FooPage → X.ViewModels.FooPageViewModel) as its BindingContext.
using System;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        private static Func<object, Type, object> _factory = (view, type) => Activator.CreateInstance(type);

        public static void SetDefaultViewModelFactory(Func<object, Type, object> factory)
        {
            _factory = factory;
        }

        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContext)
        {
            var viewType = view.GetType();
            var name = viewType.FullName.Replace(".Views.", ".ViewModels.");
            name += name.EndsWith("View") ? "Model" : "ViewModel";
            var viewModelType = viewType.Assembly.GetType(name);
            if (viewModelType != null)
                setDataContext(view, _factory(view, viewModelType));
        }
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached(
            "AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true)
                ViewModelLocationProvider.AutoWireViewModelChanged(bindable, (view, viewModel) => ((BindableObject)view).BindingContext = viewModel);
        }
    }
}
