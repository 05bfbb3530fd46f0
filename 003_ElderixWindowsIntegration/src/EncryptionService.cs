/*
 * Turns strings into Base64 text encrypted with DES in CBC mode, and back again. A single DES
 * instance is set up once in the constructor with a fixed key and IV. Encrypt and Decrypt each
 * build a fresh transform from that instance, so text from Encrypt round-trips through Decrypt.
 * Decrypt returns an empty string instead of throwing when its input is empty or cannot be
 * decrypted.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Elderix.WindowsIntegration
{
    public class EncryptionService
    {
        /// <summary>
        /// Shared by both methods; each call uses its own CreateEncryptor or CreateDecryptor, so no
        /// transform state carries over between calls.
        /// </summary>
        DES des;

        private readonly byte[] key = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF }; // placeholder key (not a DES weak key)
        private readonly byte[] iv = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder IV

        public EncryptionService()
        {
            des = new DESCryptoServiceProvider();
            des.Key = key;
            des.IV = iv;
            // Padding is left at the provider default of PKCS7, so ciphertext is always a whole
            // number of 8-byte blocks.
            des.Mode = CipherMode.CBC;
        }

        public string Encrypt(string plainText)
        {
            MemoryStream memoryStream=null;
            CryptoStream cryptoStream=null;
            string returnString = null;

            // A null input is encrypted as an empty string rather than throwing.
            string myPlainText = plainText ?? string.Empty;

            try
            {
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(), CryptoStreamMode.Write);

                var plainTextBytes = Encoding.UTF8.GetBytes(myPlainText);
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // This writes the padded last block, which ToArray would otherwise miss. For
                // example, "abc" is 3 bytes and pads to one 8-byte block, giving 12 Base64
                // characters; empty input still yields one full padding block.
                cryptoStream.FlushFinalBlock();
                returnString = Convert.ToBase64String(memoryStream.ToArray());

                cryptoStream.Close();
                memoryStream.Close();
            }
            finally
            {
                if (cryptoStream != null)
                {
                    cryptoStream.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }

            return returnString;
        }

        public string Decrypt(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText))
            {
                return string.Empty;
            }
            MemoryStream memoryStream=null;
            CryptoStream cryptoStream=null;

            // Stays empty if the input is not valid Base64 or has bad padding, because the
            // exception is caught below. This makes a failure look the same as decrypting an
            // encrypted empty string.
            string decrypted = string.Empty;

            try
            {
                var encryptedTextBytes = Convert.FromBase64String(encryptedText);
                memoryStream = new MemoryStream(encryptedTextBytes);
                cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(), CryptoStreamMode.Read);
                // Removing the padding always leaves fewer bytes than the ciphertext had, so a
                // buffer of ciphertext length is large enough.
                var plainTextBytes = new byte[encryptedTextBytes.Length];
                plainTextBytes.Initialize();
                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, encryptedTextBytes.Length);
                if (decryptedByteCount > 0)
                {
                    decrypted = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                }

                cryptoStream.Close();
                memoryStream.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (cryptoStream != null)
                {
                    try
                    {
                        // Disposing flushes the final block, which throws again on bad padding.
                        cryptoStream.Dispose();
                    }
                    catch (CryptographicException)
                    {
                    }
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
            return decrypted;
        }
    }
}
