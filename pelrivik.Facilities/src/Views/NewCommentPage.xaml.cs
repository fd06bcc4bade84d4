/*
 * A Xamarin.Forms page from compiled XAML that focuses its CommentEditor whenever it appears, and
 * whose Destroy detaches its binding context and content.
 */
using System;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Facilities.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCommentPage : ContentPage, IDisposeablePage
    {
        public NewCommentPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so the editor regains focus each time
            // the page is shown.
            CommentEditor.Focus();
        }

        public void Destroy()
        {
            // Both references are dropped before GC.Collect, so the old view model and visual tree
            // can be reclaimed by that collection.
            BindingContext = null;
            Content = null;
            GC.Collect();
        }
    }
}
