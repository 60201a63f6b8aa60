/*
 * Computes the MD5 hash of a string's UTF-8 bytes and returns it as uppercase hexadecimal text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class Checksum
    {

        public static string GetCheckSum(string stringToHash)
        {
            string checksum;

            using (var md5 = MD5.Create())
            {
                // Null input is hashed as the empty string; BitConverter writes dash-separated
                // pairs, so removing the dashes leaves 32 hex characters for the 16-byte digest.
                checksum = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(stringToHash ?? ""))).Replace("-", string.Empty);
            }

            return checksum;
        }
    }
}
