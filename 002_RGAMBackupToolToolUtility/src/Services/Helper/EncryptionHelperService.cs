using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// Encrypts the passwords kept in the configuration and passed to the database service tool with
    /// AES; the program and the tool share the key through this library. The cipher text is Base64
    /// of the initialization vector followed by the encrypted bytes.
    /// </summary>
    public class EncryptionHelperService : IEncryptionHelperService
    {
        #region fields

        private const string KeyPassphrase = "RGAMBackupTool.ToolUtility.EncryptionHelperService";
        private static readonly byte[] KeySalt = Encoding.UTF8.GetBytes("RGAMBackupToolSalt");
        private static readonly byte[] Key = DeriveKey();

        #endregion fields

        #region public methods

        /// <summary>
        /// Encrypts the text with a fresh initialization vector and returns it as Base64.
        /// </summary>
        public string EncryptData(string plainText)
        {
            using (var aes = CreateAes())
            {
                aes.GenerateIV();
                using (var stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                        crypto.Write(plain, 0, plain.Length);
                    }

                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts Base64 cipher text written by <see cref="EncryptData" />.
        /// </summary>
        public string DecryptData(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = CreateAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        #endregion public methods

        #region private methods

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.Key = Key;
            return aes;
        }

        private static byte[] DeriveKey()
        {
            using (var keyBytes = new Rfc2898DeriveBytes(KeyPassphrase, KeySalt, 10000))
            {
                return keyBytes.GetBytes(32);
            }
        }

        #endregion private methods
    }
}
