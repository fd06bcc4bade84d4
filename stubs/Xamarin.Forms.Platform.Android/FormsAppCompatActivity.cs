// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity hosting a
// Forms application. LoadApplication starts the app and makes its Screen; pausing and resuming
// the activity put the app to sleep and wake it; finishing it closes the screen.
namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private bool _slept;

        /// <summary>The activity that loaded an application last.</summary>
        public static FormsAppCompatActivity Current { get; private set; }

        public Application FormsApplication { get; private set; }
        /// <summary>The phone's screen showing the application, once loaded.</summary>
        public Screen Screen { get; private set; }

        protected void LoadApplication(Application application)
        {
            if (!Forms.IsInitialized)
                Forms.Init(this, null);
            FormsApplication = application ?? throw new System.ArgumentNullException(nameof(application));
            Screen = new Screen(application) { Activity = this };
            Current = this;
            application.SendStart();
        }

        /// <summary>A finished activity's screen is gone.</summary>
        public override void Finish()
        {
            base.Finish();
            Screen?.Close();
        }

        protected override void OnPause()
        {
            base.OnPause();
            _slept = FormsApplication != null;
            FormsApplication?.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_slept)
                FormsApplication.SendResume();
            _slept = false;
        }
    }
}
