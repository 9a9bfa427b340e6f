// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): password hashing, PBKDF2
// (HMAC-SHA1, 1000 iterations) with a random 16-byte salt, stored as base64 of a format byte 0,
// the salt and the 32-byte subkey.
using System;
using System.Security.Cryptography;

namespace Microsoft.AspNet.Identity
{
    public enum PasswordVerificationResult
    {
        Failed = 0,
        Success = 1,
        SuccessRehashNeeded = 2
    }

    public interface IPasswordHasher
    {
        string HashPassword(string password);
        PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword);
    }

    public class PasswordHasher : IPasswordHasher
    {
        private const int Iterations = 1000;
        private const int SaltSize = 16;
        private const int SubkeySize = 32;

        public virtual string HashPassword(string password)
        {
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }
            byte[] salt;
            byte[] subkey;
            using (var deriveBytes = new Rfc2898DeriveBytes(password, SaltSize, Iterations))
            {
                salt = deriveBytes.Salt;
                subkey = deriveBytes.GetBytes(SubkeySize);
            }
            var output = new byte[1 + SaltSize + SubkeySize];
            Buffer.BlockCopy(salt, 0, output, 1, SaltSize);
            Buffer.BlockCopy(subkey, 0, output, 1 + SaltSize, SubkeySize);
            return Convert.ToBase64String(output);
        }

        public virtual PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword)
        {
            if (hashedPassword == null || providedPassword == null)
            {
                return PasswordVerificationResult.Failed;
            }
            byte[] stored;
            try
            {
                stored = Convert.FromBase64String(hashedPassword);
            }
            catch (FormatException)
            {
                return PasswordVerificationResult.Failed;
            }
            if (stored.Length != 1 + SaltSize + SubkeySize || stored[0] != 0)
            {
                return PasswordVerificationResult.Failed;
            }
            var salt = new byte[SaltSize];
            Buffer.BlockCopy(stored, 1, salt, 0, SaltSize);
            var storedSubkey = new byte[SubkeySize];
            Buffer.BlockCopy(stored, 1 + SaltSize, storedSubkey, 0, SubkeySize);
            byte[] generatedSubkey;
            using (var deriveBytes = new Rfc2898DeriveBytes(providedPassword, salt, Iterations))
            {
                generatedSubkey = deriveBytes.GetBytes(SubkeySize);
            }
            // Compared in constant time, so the time taken tells nothing of how much matched.
            int difference = 0;
            for (int i = 0; i < SubkeySize; i++)
            {
                difference |= storedSubkey[i] ^ generatedSubkey[i];
            }
            return difference == 0 ? PasswordVerificationResult.Success : PasswordVerificationResult.Failed;
        }
    }
}
