// Stand-in for MR.Gestures.TapEventArgs: the arguments of a tap (the app reads none of them).
using System;

namespace MR.Gestures
{
    public class TapEventArgs : EventArgs
    {
    }
}
