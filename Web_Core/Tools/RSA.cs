using System;
using System.Security.Cryptography;
using System.Text;

namespace Web_Core.Tools
{
    /// <summary>
    /// Class: 非对称加密算法
    /// </summary>
    public static class RSA
    {
        /// <summary>
        /// 私钥 (RSAKeyValue XML)，启动时从设置 RSAPrivateKey 读入
        /// </summary>
        public static string PrivateKey { get; set; }

        /// <summary>
        /// ReSharper disable once InconsistentNaming
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RSADecrypt(string content)
        {
            // Each call builds a new provider and loads the key pair from PrivateKey. Its modulus is
            // the same one RSAEncrypt uses, so text encrypted there can be decrypted here.
            RSACryptoServiceProvider serviceProvider = new RSACryptoServiceProvider();
            serviceProvider.FromXmlString(PrivateKey);

            byte[] dataBytes;
            try
            {
                // The input must be Base64 ciphertext made with PKCS#1 v1.5 padding (false selects
                // it rather than OAEP), the same padding RSAEncrypt uses. Only Base64 format
                // errors are caught here, so a CryptographicException from Decrypt reaches the
                // caller.
                dataBytes = serviceProvider.Decrypt(Convert.FromBase64String(content), false);
            }
            catch (System.FormatException)
            {
                // Malformed Base64 gives an empty string, which a caller cannot tell apart from an
                // empty plaintext.
                return "";
            }
            return Encoding.UTF8.GetString(dataBytes);
        }

        /// <summary>
        /// ReSharper disable once InconsistentNaming
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RSAEncrypt(string content)
        {
            RSACryptoServiceProvider serviceProvider = new RSACryptoServiceProvider();
            // Only the public modulus and exponent are loaded, so this provider can encrypt but
            // not decrypt.
            serviceProvider.FromXmlString(
                @"
            <RSAKeyValue>
              <Modulus>zx3igy84T+01lJ9IsR1uZ6DJ8zNYb5KogJbMdPUxjBXlATKfZ7YLxRl5zXB00iv2C1tdJrohOkuTG5+WkMgU+P5u2plrr3eRGOgcH7rqbi1rrRs5bQ+BNtpCHH0SiGWbMXZXzYaT0Uesim35bS9o0OelsCIFWvAu38QD7T+F2GDngYR3JGVuB98VCBUgPMWqQ7YjcLOV9Y3XI/rA050nlpKvuLXYWxN5iev2mcf677UA1t4jbKoo5bpdFj+1dy8ONKL7cEiTyqJ5zd9TUaSZqf/gwnBWuRZdTpZ/rNnwJByttCmZcc3C0pSB+8jBmfN98ImfxQj5XjYqFHsFjauuLE3/2sbWLabs75ihga9Nm8UEIHU/7iZhxhShTU981PSB6iJ+kM6JjU2MM9VCxcx3FZjpQlioIryc/F8OaojR7DX8PHf2aiD+LkNiydsFqAEBrizCQl0+uNhtROrgptcFjZhKWDSiYfcqsa4oi94ZRlPy06zlIf36swX++a5/vV2puvV0e/ByauIdGfzP3WIiAQPDVz7G6NdlX4D48j0fOhiVjI/BH4jf3n0kJLj752dE3AyhNkfW6W2rtczuhCs1gaQcLxpbRGRDON21TEFZnGXOtYWylQwufyTtzQn9Bs/QQ42q87vKonL+eVlSjOhHtkuZIr+O8i8ZwTh+5GO/Tp8=</Modulus>
              <Exponent>AQAB</Exponent>
            </RSAKeyValue>
        ");

            // With PKCS#1 v1.5 padding, the UTF-8 bytes must fit in one block: the modulus length
            // in bytes minus 11. Longer text makes Encrypt throw. The result is Base64 so it can
            // travel as text.
            byte[] dataBytes = serviceProvider.Encrypt(Encoding.UTF8.GetBytes(content), false);
            return Convert.ToBase64String(dataBytes);
        }
    }
}
