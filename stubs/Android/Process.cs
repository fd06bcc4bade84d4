// Stand-in for Android.OS.Process: the app's process. Killing it ends the app at once (its
// activities and the receivers it registered go; posted notifications stay, as on Android).
namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                Android.App.Activity.EndProcess();
        }
    }
}
