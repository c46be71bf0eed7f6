using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZenleVo
{
    /// <summary>
    /// Encrypts text that is stored (a contact dialog's saved choices, the database's secrets): AES
    /// with a key made from a name; the result is Base64 of the IV followed by the cipher text. ""
    /// stays "".
    /// </summary>
    public class cPSEncrypt
    {
        private readonly byte[] m_key;

        public cPSEncrypt() : this("ZenleVo.cPSEncrypt") { }

        public cPSEncrypt(string KeyName)
        {
            m_key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(KeyName));
        }

        public string Encrypt(string Value)
        {
            if (string.IsNullOrEmpty(Value)) return "";
            using (var aes = Aes.Create())
            {
                aes.Key = m_key;
                var ms = new MemoryStream();
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] b = Encoding.UTF8.GetBytes(Value);
                    cs.Write(b, 0, b.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string Value)
        {
            if (string.IsNullOrEmpty(Value)) return "";
            byte[] all = Convert.FromBase64String(Value);
            using (var aes = Aes.Create())
            {
                aes.Key = m_key;
                aes.IV = all.Take(16).ToArray();
                using (var cs = new CryptoStream(new MemoryStream(all, 16, all.Length - 16), aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }
    }
}
