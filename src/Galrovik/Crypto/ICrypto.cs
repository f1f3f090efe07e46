/*
 * Contract for string-to-string encryption and decryption that CryptoFactory creates and
 * CryptoHelper calls.
 */
using System;

namespace Galrovik.Crypto
{
    public interface ICrypto
    {
        String Encrypt(String message);

        String Decrypt(String message);
    }
}
