namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// The recorder's state (a RecordingStatus number) and, once stopped, the recording: its file,
    /// its bytes and its length in seconds.
    /// </summary>
    public class AudioInfor
    {
        public int RecordingStatus { get; set; }

        public string AudioPath { get; set; }

        public byte[] AudioArray { get; set; }

        public int AudioTotalPeriod { get; set; }
    }
}
