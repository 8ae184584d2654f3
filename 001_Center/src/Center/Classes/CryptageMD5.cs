/*
 * Turns a clear-text string into the lower-case hexadecimal MD5 digest kept as the site password,
 * and checks a typed value by hashing it again.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Center.Classes
{
    /// <summary>MD5 hash of a password, as lower-case hexadecimal, and its check.</summary>
    public static class CryptageMD5
    {
        public static string Crypter(string clair)
        {
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter writes bytes as "0A-1F-…"; dropping the dashes and lowering gives
                // 32 hex characters.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(clair))).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        public static bool IsIdentique(string clair, string hash)
        {
            // The comparison ignores case, so a stored upper-case digest still matches.
            return string.Equals(Crypter(clair), hash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
