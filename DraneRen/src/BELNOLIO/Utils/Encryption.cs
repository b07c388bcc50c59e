using System;
using System.Security.Cryptography;
using System.Text;

namespace BELNOLIO.Utils
{
    /// <summary>
    /// Hanterar kryptering av data.
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// One passphrase is shared by every caller of the one-argument overloads. Changing it
        /// leaves earlier encrypted values undecryptable.
        /// </summary>
        internal static string Cry
        {
            get { return cry; }
            set { cry = value; }
        }
        private static string cry = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Kryptera en string med given kryptering.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string EncryptString(string message)
        {
            return EncryptString(message, cry);
        }

        /// <summary>
        /// Dekryptera med given dekrypteringsnyckel.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string DecryptString(string message)
        {
            // Input must be Base64 output from EncryptString made with the same passphrase.
            return DecryptString(message, cry);
        }

        /// <summary>
        /// Sätt krypteringsnyckeln.
        /// </summary>
        /// <param name="p"></param>
        public static void Init(string p)
        {
            // Must run before any encryption or decryption that should use the configured
            // passphrase; until then the built-in value is used.
            Cry = p;
        }

        /// <summary>
        /// Kryptera en string med given nyckel.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="passphrase"></param>
        /// <returns></returns>
        private static string EncryptString(string message, string passphrase)
        {
            byte[] results;
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            // Any passphrase length maps to a 16-byte key, which TripleDES accepts.
            byte[] tdesKey = hashProvider.ComputeHash(utf8.GetBytes(passphrase));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the encoder
            tdesAlgorithm.Key = tdesKey;
            // No IV is used, so the output depends only on the key and the message. The same text
            // always gives the same string, and decryption needs nothing stored besides the key.
            tdesAlgorithm.Mode = CipherMode.ECB;
            // PKCS7 pads to 8-byte blocks. A 5-byte UTF-8 message becomes 8 bytes (12 Base64
            // characters), and an 8-byte message becomes 16 bytes (24 characters).
            tdesAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToEncrypt = utf8.GetBytes(message);

            // Step 5. Attempt to encrypt the string
            try
            {
                ICryptoTransform Encryptor = tdesAlgorithm.CreateEncryptor();

                results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                tdesAlgorithm.Clear();
                hashProvider.Clear();
            }

            // Step 6. Return the encrypted string as a base64 encoded string
            return Convert.ToBase64String(results);
        }

        /// <summary>
        /// Dekryptera med given nyckel
        /// </summary>
        /// <param name="message"></param>
        /// <param name="passphrase"></param>
        /// <returns></returns>
        private static string DecryptString(string message, string passphrase)
        {
            byte[] results;
            UTF8Encoding utf8 = new UTF8Encoding();
            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            byte[] tdesKey = hashProvider.ComputeHash(utf8.GetBytes(passphrase));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the decoder
            tdesAlgorithm.Key = tdesKey;
            tdesAlgorithm.Mode = CipherMode.ECB;
            tdesAlgorithm.Padding = PaddingMode.PKCS7;
            // Step 4. Convert the input string to a byte[]
            byte[] DataToDecrypt = Convert.FromBase64String(message);

            // Step 5. Attempt to decrypt the string
            try
            {
                ICryptoTransform Decryptor = tdesAlgorithm.CreateDecryptor();
                // A wrong key usually fails the padding check here with a CryptographicException.
                // Non-Base64 input has already thrown a FormatException above.
                results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                tdesAlgorithm.Clear();
                hashProvider.Clear();
            }

            // Step 6. Return the decrypted string in UTF8 format
            return utf8.GetString(results);
        }
    }

}
