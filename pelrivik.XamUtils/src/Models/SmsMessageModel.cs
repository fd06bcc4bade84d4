namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Text of an SMS the device received.
    /// </summary>
    public class SmsMessageModel
    {
        public string Message { get; set; }
    }
}
