using System.ComponentModel;
using pelrivik.Surveys.Models;
using pelrivik.Surveys.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Element = pelrivik.Surveys.Models.Element;

namespace pelrivik.Surveys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormsPage : ContentPage
    {
        public FormsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Only a FormsPageViewModel is listened to; the form is rebuilt whenever its Elements
            // property changes.
            if (BindingContext is FormsPageViewModel viewModel)
                viewModel.PropertyChanged += OnViewModelChanged;
        }

        private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes leave the form as it is.
            if (e.PropertyName != nameof(FormsPageViewModel.Elements))
                return;
            // Cleared first so that a rebuild does not duplicate the previous controls.
            Form.Children.Clear();
            foreach (var element in ((FormsPageViewModel)sender).Elements)
                Add(element);
        }

        /// <summary>
        /// One control per element, as its Type says, under its label (marked * when required);
        /// the control starts from the element's default and writes its answer back into it.
        /// </summary>
        private void Add(Element element)
        {
            var label = new Label { Text = element.Required ? element.LabelText + " *" : element.LabelText };
            View control;
            switch (element.Kind)
            {
                // A Label element is text alone: no control and no binding, so nothing is written
                // back.
                case ElementKind.Label:
                    Form.Children.Add(new Label { Text = element.LabelText });
                    return;
                case ElementKind.Text:
                    control = new Entry { Placeholder = element.PlaceHolderText?.ToString(), Text = element.Text?.ToString() };
                    // OneWayToSource: the start text is set directly above, and the binding only
                    // writes answers back into the element.
                    control.SetBinding(Entry.TextProperty, nameof(Element.Text), BindingMode.OneWayToSource);
                    break;
                case ElementKind.MultiLineText:
                    control = new Editor { Placeholder = element.PlaceHolderText?.ToString(), Text = element.Text?.ToString() };
                    control.SetBinding(Editor.TextProperty, nameof(Element.Text), BindingMode.OneWayToSource);
                    break;
                case ElementKind.Choice:
                    // The index picked is written back into DefaultIndex, which then holds the
                    // answer.
                    control = new Picker { Title = element.LabelText, ItemsSource = element.Values, SelectedIndex = element.DefaultIndex };
                    control.SetBinding(Picker.SelectedIndexProperty, nameof(Element.DefaultIndex), BindingMode.OneWayToSource);
                    break;
                case ElementKind.YesNo:
                    // Starts from DefaultValue, but the answer is written to Value.
                    control = new Switch { IsToggled = element.DefaultValue };
                    control.SetBinding(Switch.IsToggledProperty, nameof(Element.Value), BindingMode.OneWayToSource);
                    break;
                case ElementKind.Date:
                    control = new DatePicker();
                    // Without a SelectedDate the picker keeps its own starting date.
                    if (element.SelectedDate.HasValue)
                        control.SetValue(DatePicker.DateProperty, element.SelectedDate.Value);
                    control.SetBinding(DatePicker.DateProperty, nameof(Element.SelectedDate), BindingMode.OneWayToSource);
                    break;
                // An unknown kind adds nothing, not even its label.
                default:
                    return;
            }
            control.AutomationId = element.AutomationID;
            // The bindings above resolve against this element once it is the binding context.
            control.BindingContext = element;
            // The label goes in before the control, so it sits above it in Form.
            Form.Children.Add(label);
            Form.Children.Add(control);
        }
    }
}
