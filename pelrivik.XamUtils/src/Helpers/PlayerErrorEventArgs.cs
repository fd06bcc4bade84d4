using System;

namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// Raised by a VideoPlayer whose source cannot be played.
    /// </summary>
    public class PlayerErrorEventArgs : EventArgs
    {
    }
}
