namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// The platform's encryption of values the app hands between pages (implemented by the head).
    /// </summary>
    public interface ICryptoHelper
    {
        string Encrypt(string text, string password);

        string Decrypt(string text, string password);

        /// <summary>
        /// The app's own password for Encrypt and Decrypt.
        /// </summary>
        string GetPassword();
    }
}
