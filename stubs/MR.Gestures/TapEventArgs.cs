// Stand-in for MR.Gestures.TapEventArgs: where and how often the view was tapped.
using System;
using Xamarin.Forms;

namespace MR.Gestures
{
    public class TapEventArgs : EventArgs
    {
        public Point[] Touches { get; set; }
        public int NumberOfTaps { get; set; }
    }
}
