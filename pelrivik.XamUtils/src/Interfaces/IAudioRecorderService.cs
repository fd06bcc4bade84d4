namespace pelrivik.XamUtils.Interfaces
{
    /// <summary>
    /// The phone's microphone recorder (implemented by the head). It reports each change of state
    /// as an AudioInfor in the "AudioInfor" message.
    /// </summary>
    public interface IAudioRecorderService
    {
        void StartRecording();

        void StopRecording();
    }
}
