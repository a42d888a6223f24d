using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TryCode
{
    /// <summary>
    /// 对称加密/解密（卡密码保存用）。
    /// One deterministic symmetric cipher (DES, CBC, fixed key and IV, Base64 text): the same plain text
    /// always gives the same cipher text, because stored card passwords are looked up by SQL equality on EnCode(typed).
    /// </summary>
    public class SymmetricMethod
    {
        private SymmetricAlgorithm mobjCryptoService;
        private string Key;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SymmetricMethod()
        {
            mobjCryptoService = new DESCryptoServiceProvider();
            Key = "PelneLor";
        }

        /// <summary>
        /// 获得密钥
        /// </summary>
        private byte[] GetLegalKey()
        {
            return Encoding.ASCII.GetBytes(Key.Substring(0, 8));
        }

        /// <summary>
        /// 获得初始向量IV
        /// </summary>
        private byte[] GetLegalIV()
        {
            return Encoding.ASCII.GetBytes(Key.Substring(0, 8));
        }

        /// <summary>
        /// 加密方法
        /// </summary>
        /// <param name="Source">待加密的串</param>
        /// <returns>经过加密的串</returns>
        public string EnCode(string Source)
        {
            if (string.IsNullOrEmpty(Source)) return Source;
            byte[] bytIn = Encoding.UTF8.GetBytes(Source);
            using (MemoryStream ms = new MemoryStream())
            {
                ICryptoTransform encrypto = mobjCryptoService.CreateEncryptor(GetLegalKey(), GetLegalIV());
                using (CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write))
                {
                    cs.Write(bytIn, 0, bytIn.Length);
                    cs.FlushFinalBlock();
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 解密方法
        /// </summary>
        /// <param name="Source">待解密的串</param>
        /// <returns>经过解密的串</returns>
        public string DeCode(string Source)
        {
            if (string.IsNullOrEmpty(Source)) return Source;
            byte[] bytIn = Convert.FromBase64String(Source);
            using (MemoryStream ms = new MemoryStream(bytIn))
            {
                ICryptoTransform encrypto = mobjCryptoService.CreateDecryptor(GetLegalKey(), GetLegalIV());
                using (CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
