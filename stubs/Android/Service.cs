// Stand-in for Android.App.Service and IntentService: work the app does off screen. An intent
// service handles each intent on a worker thread, as Android does.
using System.Threading.Tasks;
using Android.Content;

namespace Android.App
{
    public abstract class Service : Context
    {
        public virtual void OnCreate() { }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
    }

    public abstract class IntentService : Service
    {
        protected IntentService() { }

        protected IntentService(string name) { }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Task.Run(() => OnHandleIntent(intent));
            return StartCommandResult.NotSticky;
        }

        protected abstract void OnHandleIntent(Intent intent);
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }

    public enum StartCommandFlags { None = 0 }
}
