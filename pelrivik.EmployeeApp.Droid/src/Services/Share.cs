using System;
using System.Threading.Tasks;
using Android.Content;
using pelrivik.XamUtils.Interfaces;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Offers a file on the phone to the other apps, through Android's share sheet.</summary>
    public class Share : IShare
    {
        public Task Show(string title, string message, string filePath)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("*/*");
            // filePath must be absolute, because System.Uri throws on a relative path.
            intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.Parse(new Uri(filePath).AbsoluteUri));
            intent.PutExtra(Intent.ExtraSubject, title ?? "");
            intent.PutExtra(Intent.ExtraText, message ?? "");
            // NewTask lets the share sheet start from a context that is not an activity.
            intent.AddFlags(ActivityFlags.NewTask);
            Xamarin.Forms.Forms.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
