/*
 * Navigation page that lets popped pages clean up after themselves. Each Popped event is checked
 * for a DisposeablePage, and such pages get OnPagePop. By default that detaches their
 * BindingContext and forces a garbage collection, while pages of other types pass through
 * untouched.
 */
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Views
{
    public class EmployeeAppNavigationPage : NavigationPage
    {
        public EmployeeAppNavigationPage() : base()
        {
            base.Popped += ReporterNavigationPage_Popped;
            Title = "Home";
            Init();
        }

        private void Init()
        {
        }

        private void ReporterNavigationPage_Popped(object sender, NavigationEventArgs e)
        {
            // The as-cast yields null for pages of any other type, so those pages are skipped.
            var page = e.Page as DisposeablePage;
            if (page != null)
            {
                page.OnPagePop();
            }
        }

        /// <summary>
        /// Disposable ContentPage class for NavigationPage, includes a virtual cleanup method
        /// </summary>
        public class DisposeablePage : ContentPage
        {
            public virtual void OnPagePop()
            {
                this.BindingContext = null;
                System.GC.Collect();
            }
        }
    }
}
