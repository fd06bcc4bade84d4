// Stand-in for Android.Util.Log: logcat, here the process's error output.
using System;

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg)
        {
            Console.Error.WriteLine($"I/{tag}: {msg}");
            return 0;
        }
    }
}
