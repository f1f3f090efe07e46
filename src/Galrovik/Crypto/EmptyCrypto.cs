/*
 * Pass-through ICrypto whose Encrypt and Decrypt both return the given message unchanged, so text
 * round-trips with no transformation.
 */
namespace Galrovik.Crypto
{
    public class EmptyCrypto : ICrypto
    {
        #region ICrypto Members

        public string Decrypt(string AMessage)
        {
            return AMessage;
        }

        public string Encrypt(string AMessage)
        {
            return AMessage;
        }

        #endregion
    }
}
