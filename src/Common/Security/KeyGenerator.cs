using System.Security.Cryptography;
using System.Text;

namespace Groupdocs.Security
{
    /// <summary>
    /// Generates random keys and tokens.
    /// </summary>
    public static class KeyGenerator
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Returns a random URL-safe key of the given length.
        /// </summary>
        public static string Generate(int length)
        {
            var bytes = new byte[length];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(bytes);
            }
            var key = new StringBuilder(length);
            foreach (var b in bytes)
            {
                key.Append(Alphabet[b % Alphabet.Length]);
            }
            return key.ToString();
        }
    }
}
