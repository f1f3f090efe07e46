/*
 * Static shortcuts that encrypt or decrypt a string by creating a new ICrypto through
 * CryptoFactory on every call and returning its result. The ICrypto is either the default one or
 * one named by a class id.
 */
using System;

namespace Galrovik.Crypto
{
    public static class CryptoHelper
    {
        public static String Encrypt(String message)
        {
            return CryptoFactory.CreateDefault().Encrypt(message);
        }

        public static String Encrypt(String message, String cryptoClass)
        {
            return CryptoFactory.Create(cryptoClass).Encrypt(message);
        }

        public static String Decrypt(String message)
        {
            return CryptoFactory.CreateDefault().Decrypt(message);
        }

        public static String Decrypt(String message, String cryptoClass)
        {
            return CryptoFactory.Create(cryptoClass).Decrypt(message);
        }
    }
}
