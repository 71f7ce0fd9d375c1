/*
 * Turns a password into a stored string with a fresh random 16-byte salt and a 32-byte PBKDF2 key
 * over 10000 iterations. It checks a password by deriving the key again with the stored salt and
 * comparing the two Base64 texts.
 */
using System;
using System.Security.Cryptography;

namespace WebErgasia
{
    // The users' passwords are stored as salted PBKDF2 hashes: "salt:hash", both in Base64.
    public static class PasswordHash
    {
        public static string Create(string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return Convert.ToBase64String(salt) + ":" + Derive(password, salt);
        }

        public static bool Matches(string password, string stored)
        {
            // A stored value without exactly one colon gives false. A first part that is not
            // Base64 makes FromBase64String throw.
            string[] parts = stored.Split(':');
            return parts.Length == 2 && Derive(password, Convert.FromBase64String(parts[0])).Equals(parts[1]);
        }

        private static string Derive(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }
    }
}
