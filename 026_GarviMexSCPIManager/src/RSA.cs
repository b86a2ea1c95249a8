using System;
using System.Text;
using System.Security.Cryptography;
namespace GarviMex.SCPIManager
{
    internal static class RSA
    {
        private static string _Publickey =
            @"
            <RSAKeyValue>
              <Modulus>yJcBRXAQKsxqB4HtLCanD1b5F/+YmKx4iZk18V9b88MLKCZs0knMhpwOMsfA9Bq4tUGZBCRYa2I0NqpVgksg07BrAnMz2mkez2spqCak45WgDhElqSfkdyJJ3eOs7rWZpfLPOqlM7aDoaEbW+u8T1wQ1+rfLQHeKdebHJyfzveYpT/wiggzw6DCyTHRVXCHujuvJ+Di2RV4JKgk241IS6lN/G2Rrj7Jafls1I11HdDX3+N7RTZ/+d2MMns4y0IQ351wHfH+0n0YBAhISOEyUlFpKmoNA+gEwNUYAEDl56+Hryh6nyIfKGNyknqpCT/cP33Vr1onyFWzqk5g1g/kTyJj5FPGMZVpPVadd+vcgpaZFU+HVSMjP/2y8xjlgUbz4lHrHsvyJQAZNMIy/icwGH/UO/g7LQJfxmjl2QEpxzlz0T8EJBF0NWe8dlUzIRIysCRVUlHjjfwDmm74v+MVwEnu9Cv/oZWyEzYQ11XB/SrrtlpS7+eGR4hLxRPrB8bmL5EsplQMZI4zV6ZBafNsYu7qWogwQ1m2TX8l/ZEpvgRzFa7lj3xsTDh55/narPGdNAxKKmkKkHG6B/ekZn0JL2dlDU7uPCPExA8pe4+tI/nMPQM6nRmFsSfX3G4cXZOMHC+d25wRHZJsdaScZYI/4tD3CKcnRWTME1Fn2zxE0FQM=</Modulus>
              <Exponent>AQAB</Exponent>
            </RSAKeyValue>
            ";

        /// <summary>
        /// Encrypts with the built-in public key using PKCS#1 v1.5 padding (the false argument) and
        /// returns Base64. Input longer than the key allows, minus 11 bytes of padding, makes
        /// Encrypt throw.
        /// </summary>
        public static string RSAEncrypt(string content)
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.FromXmlString(_Publickey);
            byte[] sData = rsaProvider.Encrypt(Encoding.UTF8.GetBytes(content), false);
            string miwen = Convert.ToBase64String(sData);
            return miwen;
        }
    }
}
