/*
 * Encrypts a string to Base64 text with a Rijndael cipher and decrypts such text back, deriving
 * key and IV from a password string. Both methods derive the key material the same way, with a
 * salt built from the password's length. As a result, only text encrypted with the same password
 * string decrypts correctly. Text is converted as UTF-16 in both directions.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace NetDataPkg
{
    public class AES
    {
        public static string Encrypt(string inputTxt, string key)
        {
            RijndaelManaged aesCrypto = new RijndaelManaged();
            byte[] plainText = System.Text.Encoding.Unicode.GetBytes(inputTxt);
            // The salt is the password's character count written as decimal digits; for example, a
            // 3-character key gives the ASCII bytes of "3".
            byte[] salt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
            // Each GetBytes call continues the same derived byte stream. The first 32 bytes become
            // the 256-bit key and the next 16 the IV, so Decrypt must request them in this same
            // order.
            PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, salt);
            //Creates a symmetric encryptor object. 
            ICryptoTransform encryptor = aesCrypto.CreateEncryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            //Defines a stream that links data streams to cryptographic transformations
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainText, 0, plainText.Length);
            //Writes the final state and clears the buffer
            cryptoStream.FlushFinalBlock();
            byte[] cipherMessageBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            // With the default 128-bit block and padding, "hi" is 4 UTF-16 bytes, padded to one
            // 16-byte block, which gives 24 Base64 characters.
            string cipherText = Convert.ToBase64String(cipherMessageBytes);
            return cipherText;
        }

        public static string Decrypt(string inputText, string key)
        {
            RijndaelManaged aesCrypto = new RijndaelManaged();
            // Convert.FromBase64String throws a FormatException when the input is not valid
            // Base64.
            byte[] encryptedBytes = Convert.FromBase64String(inputText);
            byte[] salt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
            PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, salt);
            //Creates a symmetric Rijndael decryptor object.
            ICryptoTransform decryptor = aesCrypto.CreateDecryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream(encryptedBytes);
            //Defines the cryptographics stream for decryption.THe stream contains decrpted data
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // Padding only adds bytes, so the plaintext is never longer than the ciphertext. The
            // buffer is sized to the ciphertext and decryptedCount trims the unused tail.
            byte[] plainText = new byte[encryptedBytes.Length];
            int decryptedCount = cryptoStream.Read(plainText, 0, plainText.Length);
            memoryStream.Close();
            cryptoStream.Close();
            string decryptedData = System.Text.Encoding.Unicode.GetString(plainText, 0, decryptedCount);
            return decryptedData;
        }
    }
}
