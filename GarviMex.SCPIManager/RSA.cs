/*
 * Encrypts short strings with a fixed RSA public key and returns the ciphertext as Base64.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace GarviMex.SCPIManager
{
    internal static class RSA
    {
        /// <summary>
        /// The XML holds only a modulus and an exponent, so this key can encrypt but cannot
        /// decrypt.
        /// </summary>
        private static string _Publickey =
            @"
            <RSAKeyValue>
              <Modulus>zx3igy84T+01lJ9IsR1uZ6DJ8zNYb5KogJbMdPUxjBXlATKfZ7YLxRl5zXB00iv2C1tdJrohOkuTG5+WkMgU+P5u2plrr3eRGOgcH7rqbi1rrRs5bQ+BNtpCHH0SiGWbMXZXzYaT0Uesim35bS9o0OelsCIFWvAu38QD7T+F2GDngYR3JGVuB98VCBUgPMWqQ7YjcLOV9Y3XI/rA050nlpKvuLXYWxN5iev2mcf677UA1t4jbKoo5bpdFj+1dy8ONKL7cEiTyqJ5zd9TUaSZqf/gwnBWuRZdTpZ/rNnwJByttCmZcc3C0pSB+8jBmfN98ImfxQj5XjYqFHsFjauuLE3/2sbWLabs75ihga9Nm8UEIHU/7iZhxhShTU981PSB6iJ+kM6JjU2MM9VCxcx3FZjpQlioIryc/F8OaojR7DX8PHf2aiD+LkNiydsFqAEBrizCQl0+uNhtROrgptcFjZhKWDSiYfcqsa4oi94ZRlPy06zlIf36swX++a5/vV2puvV0e/ByauIdGfzP3WIiAQPDVz7G6NdlX4D48j0fOhiVjI/BH4jf3n0kJLj752dE3AyhNkfW6W2rtczuhCs1gaQcLxpbRGRDON21TEFZnGXOtYWylQwufyTtzQn9Bs/QQ42q87vKonL+eVlSjOhHtkuZIr+O8i8ZwTh+5GO/Tp8=</Modulus>
              <Exponent>AQAB</Exponent>
            </RSAKeyValue>
            ";

        /// <summary>
        /// A new provider is created and loaded from the XML on every call.
        /// </summary>
        public static string RSAEncrypt(string content)
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.FromXmlString(_Publickey);
            // Passing false selects PKCS#1 v1.5 padding. UTF-8 input longer than the key size
            // minus 11 bytes makes Encrypt throw a CryptographicException.
            byte[] sData = rsaProvider.Encrypt(Encoding.UTF8.GetBytes(content), false);
            string miwen = Convert.ToBase64String(sData);
            return miwen;
        }
    }
}
