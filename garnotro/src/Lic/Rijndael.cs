using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace garnotro.Lic
{
    /// <summary>
    /// The licence file's encryption: AES (Rijndael, CBC) with a key derived from a pass phrase and salt.
    /// The text is UTF-8 inside and Base64 outside.
    /// </summary>
    internal static class Rijndael
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            using (var cipher = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (var encryptor = cipher.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            using (var cipher = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (var decryptor = cipher.CreateDecryptor())
            {
                byte[] encrypted = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }

        static RijndaelManaged CreateCipher(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            var password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
            return new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Key = password.GetBytes(keySize / 8),
                IV = Encoding.ASCII.GetBytes(initVector),
            };
        }
    }
}
