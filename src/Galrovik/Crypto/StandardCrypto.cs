/*
 * Encrypts strings with Triple DES in ECB mode with PKCS7 padding and returns Base64 text, and
 * Decrypt reverses both steps. The key string is read once into a static field from the current
 * ApplicationEnvironment. It is either hashed with MD5 or used as its raw UTF-8 bytes, so Encrypt
 * and Decrypt must get the same useHashing value to derive the same key. The ICrypto instance
 * methods always pass true. Any failure in either direction is rethrown as an ApplicationException
 * that wraps the original.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Galrovik.Crypto
{
    public class StandardCrypto : ICrypto
    {
        /// <summary>
        /// Set by the static initializer before the class is first used; if reading the key throws,
        /// every later use of the type fails with a TypeInitializationException.
        /// </summary>
        private static String SSecurityKey = ApplicationEnvironmentExtension.GetStandardCryptoKey(ApplicationEnvironment.Current);

        public static String Encrypt(String toEncrypt, bool useHashing)
        {
            try
            {
                byte[] keyArray;
                // A null toEncrypt makes GetBytes throw, and the catch below wraps that exception
                // like any other.
                byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

                String key = SSecurityKey;

                // MD5 always yields 16 bytes, a valid two-key Triple DES length; without hashing,
                // the raw UTF-8 key must itself be 16 or 24 bytes or the Key setter throws.
                if (useHashing)
                {
                    // Compute the Md5 hash.
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                // ECB uses no IV, so the output holds only cipher blocks and Decrypt needs nothing
                // besides the key.
                tdes.Mode = CipherMode.ECB;
                // PKCS7 pads to the next 8-byte block: a 5-byte message gives 8 cipher bytes,
                // which is 12 Base64 characters, and an 8-byte message gives 16 bytes, which is 24
                // characters.
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateEncryptor();
                Byte[] CipherArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                return System.Convert.ToBase64String(CipherArray, 0, CipherArray.Length);
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException.
                throw new ApplicationException("Erro ao criptografar mensagem.", ex);
            }
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            try
            {
                byte[] keyArray;
                // Text that is not valid Base64 throws a FormatException here, and the catch below
                // wraps it.
                byte[] toDecryptArray = Convert.FromBase64String(cipherString);

                String key = SSecurityKey;

                // Must derive the key exactly as Encrypt did, or the decrypted bytes will not
                // match the original.
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateDecryptor();
                // Removing the PKCS7 padding can throw when the key differs from the one used to
                // encrypt or the ciphertext was altered.
                byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                tdes.Clear();
                // Uses UTF-8, the same encoding Encrypt used, to turn the bytes back into text.
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Erro ao decriptograr mensagem. Provavelmente a mensagem não foi criptografada corretamente.", ex);
            }
        }

        /// <summary>
        /// Both ICrypto methods fix useHashing to true, so text encrypted through them is only
        /// readable with hashing on.
        /// </summary>
        public string Encrypt(string message)
        {
            return StandardCrypto.Encrypt(message, true);
        }

        public string Decrypt(String message)
        {
            return StandardCrypto.Decrypt(message, true);
        }
    }
}
