namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// The states the recorder reports in AudioInfor.RecordingStatus.
    /// </summary>
    public enum RecordingStatus
    {
        RecordingStarted = 1,
        RecordingStoped = 2,
        RecordingCanceled = 3,
        RecordingPaused = 4
    }
}
