/*
 * Encrypts strings to Base64 text and decrypts them back using Rijndael in CBC mode with a fixed
 * IV and a key built inside the class. Encrypt writes UTF-8 bytes through a write-mode
 * CryptoStream. Decrypt reads through a read-mode CryptoStream and decodes the plaintext as UTF-8.
 * Both methods assign a new RijndaelManaged to the static myRijndael field and clear it in their
 * finally blocks, so all calls share that field.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Requestor.Application.Core.Utils
{
    public class EncryptionUtils
    {
        /// <summary>
        /// The IV length must equal the block size, 16 bytes by default, so this string must encode
        /// to exactly 16 ASCII bytes.
        /// </summary>
        static byte[] IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");       
        static RijndaelManaged myRijndael;

        static byte[] GetKey()
        {
            SecureString ss = new SecureString();
            foreach (char ch in "REPLACE_WITH_32_CHARACTER_KEY___")
                ss.AppendChar(ch);

            // The key characters pass through a SecureString and back to a plain string before
            // ASCII encoding. Rijndael accepts only 16, 24 or 32 key bytes.
            return Encoding.ASCII.GetBytes(SecureStringToString(ss));
        }

        private static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // The value is copied into an unmanaged Unicode buffer and then into a managed
                // string. The finally block zeroes and frees the buffer even if the copy throws.
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        public static string Decrypt(string cipherText)
        {
            // Input that is not valid Base64 throws FormatException here, before the try block.
            byte[] bytes = Convert.FromBase64String(cipherText);
            byte[] fromEncrypt;
            MemoryStream msDecrypt = null;
            CryptoStream csDecrypt = null;
            int l = 0;
            try
            {
                 myRijndael = new RijndaelManaged();
                 myRijndael.Mode = CipherMode.CBC;
                //Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = myRijndael.CreateDecryptor(GetKey(), IV);

                // Create the streams used for decryption.                
                msDecrypt = new MemoryStream(bytes);
                csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);

                    // Read the decrypted bytes from the decrypting stream.
                    fromEncrypt = new byte[bytes.Length];
                    // fromEncrypt is sized to the ciphertext length because the plaintext is never
                    // longer. l records how many bytes were read, so only those bytes are decoded
                    // and the rest of the buffer is ignored.
                    l = csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
            } catch (Exception ex)
            {
                throw ex;   
            }
            finally    
            {
                // Clean things up.

                // Close the streams.
                if (csDecrypt != null)
                    csDecrypt.Close();

                // The crypto stream is closed before the memory stream it wraps.
                if (msDecrypt != null)
                    msDecrypt.Close();

                // Clear the RijndaelManaged object.
                if (myRijndael != null)
                    myRijndael.Clear();

            }
            return Encoding.UTF8.GetString(fromEncrypt,0, l);
        }

        public static string Encrypt(string plainText)
        {

            byte[] fromPlainText = Encoding.UTF8.GetBytes(plainText);
            byte[] toEncryptArray;
            MemoryStream msEncrypt = null;
            CryptoStream csEncrypt = null;

            try
            {
                myRijndael = new RijndaelManaged();
                myRijndael.Mode = CipherMode.CBC;

                //Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = myRijndael.CreateEncryptor(GetKey(), IV);

                msEncrypt = new MemoryStream();
                csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

                //convert our string into a byte array
                csEncrypt.Write(fromPlainText, 0, fromPlainText.Length);
                // FlushFinalBlock writes the padded last block. Without it, ToArray would lack the
                // final block and Decrypt could not restore the text.
                csEncrypt.FlushFinalBlock();

                toEncryptArray = msEncrypt.ToArray();

            }
            finally
            {
                if (csEncrypt != null)
                    csEncrypt.Close();

                if (msEncrypt != null)
                    msEncrypt.Close();

                // Clear the RijndaelManaged object.
                if (myRijndael != null)
                    myRijndael.Clear();

            }

            // For example, 5 plaintext bytes pad to one 16-byte block, which gives 24 Base64
            // characters, while 16 bytes pad to 32.
            return Convert.ToBase64String(toEncryptArray);
        }
    }
}
