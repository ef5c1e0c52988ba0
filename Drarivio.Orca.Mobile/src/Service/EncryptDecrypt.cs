/*
 * Encrypts and decrypts strings with AES using the Aes.Create defaults, which are CBC mode with
 * PKCS7 padding. Each call uses a new random IV, which is stored ahead of the cipher text.
 * DecryptText accepts input only if it has the marker, a plausible length, valid padding and
 * strict UTF-8. If any of these checks fails, it returns the input as it was given.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Drarivio.Orca.Mobile.Service
{
    /// <summary>
    /// Wraps every value the app stores. EncryptText gives Marker + Base64(IV + AES-CBC cipher text)
    /// under a fixed key, so stored values stay readable across runs. DecryptText hands back any
    /// text it did not make (defaults such as "false", "0.0.0.0" or null) unchanged.
    /// </summary>
    public class EncryptDecrypt
    {
        private const string Marker = "enc1:";
        /// <summary>
        /// A SHA-256 hash is 32 bytes, so assigning it as aes.Key selects AES-256. Because the key
        /// comes from a constant, it is the same on every run.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Drarivio.Orca.Mobile.EncryptDecrypt"));

        public string EncryptText(string text)
        {
            if (text == null)
                return null;
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // A fresh random IV makes the same text encrypt to different output each time, so
                // stored values can only be compared after DecryptText.
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    // With PKCS7 padding the cipher text grows to the next multiple of 16 above
                    // the input length. For example, "false" (5 bytes) becomes 16 bytes, and 16
                    // bytes of input become 32.
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] packed = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, packed, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, packed, aes.IV.Length, cipher.Length);
                    return Marker + Convert.ToBase64String(packed);
                }
            }
        }

        public string DecryptText(string text)
        {
            if (text == null || !text.StartsWith(Marker, StringComparison.Ordinal))
                return text;
            try
            {
                byte[] packed = Convert.FromBase64String(text.Substring(Marker.Length));
                // Rejects anything shorter than a 16-byte IV plus one block, or not made of whole
                // blocks. For example, "false" packs to 16 + 16 = 32 bytes and passes, while 40
                // bytes would return the text.
                if (packed.Length < 32 || packed.Length % 16 != 0)
                    return text;
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Key;
                    byte[] iv = new byte[16];
                    Buffer.BlockCopy(packed, 0, iv, 0, 16);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        byte[] plain = decryptor.TransformFinalBlock(packed, 16, packed.Length - 16);
                        // The strict UTF8Encoding throws on invalid bytes, and a wrong key or
                        // damaged data usually fails the padding check. In both cases the catch
                        // returns the input unchanged.
                        return new UTF8Encoding(false, true).GetString(plain);
                    }
                }
            }
            catch (Exception)
            {
                return text;
            }
        }
    }
}
