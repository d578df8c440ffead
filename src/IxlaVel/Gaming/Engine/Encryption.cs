using System;
using System.Security.Cryptography;
using System.Text;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// AES over UTF-8 text, Base64 out. The key is the SHA-256 of the key text and the IV its MD5,
    /// so the same key text always decrypts what it encrypted; an empty key works too.
    /// </summary>
    public static class Encryption
    {
        public static string Encrypt(string data, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string data, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(data);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            byte[] keyText = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Aes aes = Aes.Create();
            aes.Key = SHA256.Create().ComputeHash(keyText);
            aes.IV = MD5.Create().ComputeHash(keyText);
            return aes;
        }
    }
}
