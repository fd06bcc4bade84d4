using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>
    /// AES (key from the password's SHA-256, a fresh IV before each text, Base64) for the values the
    /// pages hand each other; the password is this run's own, made at random.
    /// </summary>
    public class CryptoHelper : ICryptoHelper
    {
        /// <summary>
        /// Made anew in each process, so text encrypted in one run cannot be decrypted after a
        /// restart.
        /// </summary>
        private static readonly string Password = NewPassword();

        private static string NewPassword()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Convert.ToBase64String(bytes);
        }

        private static Aes Create(string password)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
            return aes;
        }

        public string Encrypt(string text, string password)
        {
            using (var aes = Create(password))
            using (var encryptor = aes.CreateEncryptor())
            {
                var plain = Encoding.UTF8.GetBytes(text);
                var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                // Output layout: the 16-byte IV Aes.Create generated, then the ciphertext, all
                // Base64. Decrypt splits at byte 16.
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public string Decrypt(string text, string password)
        {
            var data = Convert.FromBase64String(text);
            using (var aes = Create(password))
            {
                // Input shorter than the 16-byte IV, or text not in Base64, throws.
                aes.IV = data.Take(16).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        public string GetPassword()
        {
            return Password;
        }
    }
}
