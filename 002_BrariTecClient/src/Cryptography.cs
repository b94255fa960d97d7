/*
 * Encrypts and decrypts with keys stretched from the key string by PBKDF2 over a random salt.
 * Encrypt writes salt, IV, cipher text and a MAC over those three; Decrypt reads the same layout
 * back. Decrypt checks the MAC before it touches the cipher text. DeriveKeys is the shared step,
 * so both directions get the same pair of keys from the same key string and salt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BrariTec.Client
{
    /// <summary>
    /// Symmetric encryption of the files this client keeps on disk (remembered password, airport
    /// and POI caches). Output is salt (16) + IV (16) + AES-CBC cipher text + HMAC-SHA256 (32), all
    /// derived from the key string; the string overloads carry it as Base64. A wrong key or a
    /// damaged file throws CryptographicException, which the callers catch.
    /// </summary>
    public static class Cryptography
    {
        /// <summary>
        /// Lengths in bytes of the three fixed parts, which Decrypt uses to split its input;
        /// changing any of them makes existing files unreadable.
        /// </summary>
        private const int SALT_SIZE = 16;
        private const int IV_SIZE = 16;
        private const int MAC_SIZE = 32;
        private const int ITERATIONS = 10000;

        public static string Encrypt(string data, string key)
        {
            // The whole binary envelope, salt and MAC included, becomes one Base64 string.
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(data), key));
        }

        public static string Decrypt(string data, string key)
        {
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(data), key));
        }

        public static byte[] Encrypt(byte[] data, string key)
        {
            // A fresh salt on every call, so encrypting the same data with the same key twice
            // gives different output and different derived keys.
            byte[] salt = new byte[SALT_SIZE];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }

            using (var aes = Aes.Create())
            {
                DeriveKeys(key, salt, out byte[] aesKey, out byte[] macKey);
                aes.Key = aesKey;
                aes.GenerateIV();

                byte[] cipher;
                using (var encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                }

                // The MAC covers salt and IV as well as the cipher text, so a change to any byte
                // of the header is also caught.
                byte[] body = salt.Concat(aes.IV).Concat(cipher).ToArray();
                using (var hmac = new HMACSHA256(macKey))
                {
                    return body.Concat(hmac.ComputeHash(body)).ToArray();
                }
            }
        }

        public static byte[] Decrypt(byte[] data, string key)
        {
            // 64 bytes is the smallest envelope that can hold the header and the MAC.
            if (data == null || data.Length < SALT_SIZE + IV_SIZE + MAC_SIZE)
            {
                throw new CryptographicException("Encrypted data is too short.");
            }

            byte[] salt = data.Take(SALT_SIZE).ToArray();
            // Body is everything but the trailing MAC: salt, IV and cipher text, exactly what
            // Encrypt hashed.
            byte[] body = data.Take(data.Length - MAC_SIZE).ToArray();
            byte[] mac = data.Skip(data.Length - MAC_SIZE).ToArray();
            DeriveKeys(key, salt, out byte[] aesKey, out byte[] macKey);

            using (var hmac = new HMACSHA256(macKey))
            {
                // Checked before decrypting, so a wrong key always fails instead of returning
                // garbage.
                if (!hmac.ComputeHash(body).SequenceEqual(mac))
                {
                    throw new CryptographicException("Wrong key or damaged data.");
                }
            }

            using (var aes = Aes.Create())
            {
                aes.Key = aesKey;
                aes.IV = body.Skip(SALT_SIZE).Take(IV_SIZE).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    int offset = SALT_SIZE + IV_SIZE;
                    // The cipher text starts after salt and IV, at offset 32; for example a
                    // 112-byte input gives an 80-byte body and 48 bytes of cipher text.
                    return decryptor.TransformFinalBlock(body, offset, body.Length - offset);
                }
            }
        }

        private static void DeriveKeys(string key, byte[] salt, out byte[] aesKey, out byte[] macKey)
        {
            using (var kdf = new Rfc2898DeriveBytes(key, salt, ITERATIONS))
            {
                // GetBytes continues one output stream, so the first 32 bytes (an AES-256 key) and
                // the next 32 (the MAC key) differ; swapping the calls makes existing files fail
                // the MAC check.
                aesKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }
    }
}
