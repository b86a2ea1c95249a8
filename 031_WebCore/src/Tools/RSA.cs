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
        /// ReSharper disable once InconsistentNaming
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RSADecrypt(string content)
        {
            // Each call builds a new provider and loads the key pair from this XML. The modulus is
            // the same one RSAEncrypt uses, so text encrypted there can be decrypted here.
            RSACryptoServiceProvider serviceProvider = new RSACryptoServiceProvider();
            serviceProvider.FromXmlString(
                @"
            <RSAKeyPair>
              <Modulus>yJcBRXAQKsxqB4HtLCanD1b5F/+YmKx4iZk18V9b88MLKCZs0knMhpwOMsfA9Bq4tUGZBCRYa2I0NqpVgksg07BrAnMz2mkez2spqCak45WgDhElqSfkdyJJ3eOs7rWZpfLPOqlM7aDoaEbW+u8T1wQ1+rfLQHeKdebHJyfzveYpT/wiggzw6DCyTHRVXCHujuvJ+Di2RV4JKgk241IS6lN/G2Rrj7Jafls1I11HdDX3+N7RTZ/+d2MMns4y0IQ351wHfH+0n0YBAhISOEyUlFpKmoNA+gEwNUYAEDl56+Hryh6nyIfKGNyknqpCT/cP33Vr1onyFWzqk5g1g/kTyJj5FPGMZVpPVadd+vcgpaZFU+HVSMjP/2y8xjlgUbz4lHrHsvyJQAZNMIy/icwGH/UO/g7LQJfxmjl2QEpxzlz0T8EJBF0NWe8dlUzIRIysCRVUlHjjfwDmm74v+MVwEnu9Cv/oZWyEzYQ11XB/SrrtlpS7+eGR4hLxRPrB8bmL5EsplQMZI4zV6ZBafNsYu7qWogwQ1m2TX8l/ZEpvgRzFa7lj3xsTDh55/narPGdNAxKKmkKkHG6B/ekZn0JL2dlDU7uPCPExA8pe4+tI/nMPQM6nRmFsSfX3G4cXZOMHC+d25wRHZJsdaScZYI/4tD3CKcnRWTME1Fn2zxE0FQM=</Modulus>
              <Exponent>AQAB</Exponent>
              <P>YOUR_RSA_P</P>
              <Q>YOUR_RSA_Q</Q>
              <DP>YOUR_RSA_DP</DP>
              <DQ>YOUR_RSA_DQ</DQ>
              <InverseQ>YOUR_RSA_INVERSEQ</InverseQ>
              <D>YOUR_RSA_D</D>
            </RSAKeyPair>
        ");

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
              <Modulus>yJcBRXAQKsxqB4HtLCanD1b5F/+YmKx4iZk18V9b88MLKCZs0knMhpwOMsfA9Bq4tUGZBCRYa2I0NqpVgksg07BrAnMz2mkez2spqCak45WgDhElqSfkdyJJ3eOs7rWZpfLPOqlM7aDoaEbW+u8T1wQ1+rfLQHeKdebHJyfzveYpT/wiggzw6DCyTHRVXCHujuvJ+Di2RV4JKgk241IS6lN/G2Rrj7Jafls1I11HdDX3+N7RTZ/+d2MMns4y0IQ351wHfH+0n0YBAhISOEyUlFpKmoNA+gEwNUYAEDl56+Hryh6nyIfKGNyknqpCT/cP33Vr1onyFWzqk5g1g/kTyJj5FPGMZVpPVadd+vcgpaZFU+HVSMjP/2y8xjlgUbz4lHrHsvyJQAZNMIy/icwGH/UO/g7LQJfxmjl2QEpxzlz0T8EJBF0NWe8dlUzIRIysCRVUlHjjfwDmm74v+MVwEnu9Cv/oZWyEzYQ11XB/SrrtlpS7+eGR4hLxRPrB8bmL5EsplQMZI4zV6ZBafNsYu7qWogwQ1m2TX8l/ZEpvgRzFa7lj3xsTDh55/narPGdNAxKKmkKkHG6B/ekZn0JL2dlDU7uPCPExA8pe4+tI/nMPQM6nRmFsSfX3G4cXZOMHC+d25wRHZJsdaScZYI/4tD3CKcnRWTME1Fn2zxE0FQM=</Modulus>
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
