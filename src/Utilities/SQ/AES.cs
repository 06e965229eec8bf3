/*
 * Encrypts and decrypts save-data strings with AES, using a key derived by hashing a fixed app
 * string with SHA-256. Encrypt writes a fresh random IV ahead of the ciphertext and Base64-encodes
 * the whole. Decrypt splits that IV back off the front before decrypting the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utilities.SQ.Encryption
{
    /// <summary>
    /// セーブデータの暗号化 (AES-256-CBC, Base64)
    /// 先頭16バイトがIV
    /// </summary>
    public static class AES
    {
        private const string AppKey = "HostessClub.SaveData.Key";

        /// <summary>
        /// SHA-256 yields 32 bytes, so this is AES-256. The key is recomputed on every get, and
        /// changing AppKey makes earlier saves unreadable.
        /// </summary>
        private static byte[] Key
        {
            get
            {
                using (SHA256 sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(AppKey));
                }
            }
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="plain"></param>
        /// <returns>Base64文字列</returns>
        public static string Encrypt(string plain)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // A new IV per call means the same text encrypts to a different string each time.
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plain);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// 復号 (前後の空白・改行は無視)
        /// </summary>
        /// <param name="cipher">Base64文字列</param>
        /// <returns></returns>
        public static string Decrypt(string cipher)
        {
            byte[] data = Convert.FromBase64String(cipher.Trim());
            using (Aes aes = Aes.Create())
            {
                // BlockSize is 128 bits, so the first 16 bytes are taken as the IV. Input shorter
                // than that makes Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.Key = Key;
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
