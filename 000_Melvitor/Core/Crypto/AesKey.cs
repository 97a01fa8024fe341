using System.Security.Cryptography;
using System.Text;

namespace Melvitor.Crypto
{
    /// <summary>
    /// An AES key and IV made from two strings; packets of a connection set up with it are
    /// encrypted.
    /// </summary>
    public class AesKey
    {
        readonly byte[] _key;
        readonly byte[] _iv;

        public AesKey(string key, string iv)
        {
            _key = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? ""));
            _iv = MD5.HashData(Encoding.UTF8.GetBytes(iv ?? ""));
        }

        public byte[] Encrypt(byte[] data)
        {
            using var aes = Aes.Create();
            aes.Key = _key;
            return aes.EncryptCbc(data, _iv);
        }

        public byte[] Decrypt(byte[] data)
        {
            using var aes = Aes.Create();
            aes.Key = _key;
            return aes.DecryptCbc(data, _iv);
        }
    }
}
