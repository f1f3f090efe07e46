/*
 * Creates ICrypto implementations through ApplicationBroker from a class id; CreateDefault always
 * passes the fixed id galrovik.defaultCrypto.
 */
using System;

namespace Galrovik.Crypto
{
    public class CryptoFactory
    {
        public static ICrypto CreateDefault()
        {
            return Create("galrovik.defaultCrypto");
        }

        public static ICrypto Create(String classId)
        {
            return (ICrypto)ApplicationBroker.Current.Create(classId);
        }
    }
}
