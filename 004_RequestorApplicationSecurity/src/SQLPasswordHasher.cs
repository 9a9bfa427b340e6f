using Microsoft.AspNet.Identity;

namespace Requestor.Application.Security
{
    public class SQLPasswordHasher : PasswordHasher
    {
        /// <summary>
        /// Returns a hashed representation of the supplied password using the default implementation.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public override string HashPassword(string password)
        {
            return base.HashPassword(password);
        }
        /// <summary>
        /// Returns a PasswordVerificationResult indicating the 
        /// result of a password hash comparison
        /// </summary>
        /// <param name="hashedPassword"></param>
        /// <param name="providedPassword"></param>
        /// <returns></returns>
        public override PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword)
        {
            //Try to decode and regonize the hashedpassword hashed with MembershipProvider Encryption
            try
            {
                // Legacy membership values are stored as "hash|format|salt"; anything else is
                // treated as an Identity hash.
                var passwordProperties = hashedPassword.Split('|');
                if (passwordProperties.Length != 3)
                {
                    // could not decode the password hash with MembershipProvider Encryption, forward logic to the base implementation
                    return base.VerifyHashedPassword(hashedPassword, providedPassword);
                }
                else
                {
                    var passwordHash = passwordProperties[0];
                    // The stored format field is ignored; every legacy value is checked as the
                    // hashed format.
                    int passwordformat = 1;
                    var salt = passwordProperties[2];
                    // Compares the base64 text ignoring case, as the legacy provider's comparison
                    // did.
                    if (string.Equals(EncryptPassword(providedPassword, passwordformat, salt), passwordHash, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A legacy match asks Identity to store a new hash, moving the user off
                        // the old format.
                        return PasswordVerificationResult.SuccessRehashNeeded;
                    }
                    return PasswordVerificationResult.Failed;
                }
            }
            catch
            {
                // General exception, something bad with the provided hash, fail the login
                return PasswordVerificationResult.Failed;
            }
        }
        /// <summary>
        /// Copied from MembershipProvider to decode password hashed with SQLMembershipProvider implementation
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="passwordFormat"></param>
        /// <param name="salt"></param>
        /// <returns></returns>
        private string EncryptPassword(string pass, int passwordFormat, string salt)
        {
            if (passwordFormat == 0) // MembershipPasswordFormat.Clear = 0
            {
                return pass;
            }
            var bIn = System.Text.Encoding.Unicode.GetBytes(pass);
            var saltBytes = System.Convert.FromBase64String(salt);
            byte[] bRet = null;
            if (passwordFormat == 1) // MembershipPasswordFormat.Hashed = 1
            {
                // HMACSHA256 takes a 64-byte key, so the salt is trimmed or repeated to exactly
                // that length.
                System.Security.Cryptography.HashAlgorithm hm = System.Security.Cryptography.HashAlgorithm.Create("HMACSHA256");
                var keyedHashAlgorithm = hm as System.Security.Cryptography.KeyedHashAlgorithm;
                if (keyedHashAlgorithm != null)
                {
                    if (keyedHashAlgorithm.Key.Length == saltBytes.Length)
                    {
                        //If the salt bytes is the required key length for the algorithm, use it as-is.
                        keyedHashAlgorithm.Key = saltBytes;
                    }
                    else if (keyedHashAlgorithm.Key.Length < saltBytes.Length)
                    {
                        //If the salt bytes is too long for the required key length for the algorithm, reduce it.
                        var numArray1 = new byte[keyedHashAlgorithm.Key.Length];
                        System.Buffer.BlockCopy(saltBytes, 0, numArray1, 0, numArray1.Length);
                        keyedHashAlgorithm.Key = numArray1;
                    }
                    else
                    {
                        //If the salt bytes is too short for the required key length for the algorithm, extend it.
                        var numArray1 = new byte[keyedHashAlgorithm.Key.Length];
                        var dstOffset = 0;
                        // Example: a 16-byte salt is copied four times to fill a 64-byte key.
                        while (dstOffset < numArray1.Length)
                        {
                            var count = System.Math.Min(saltBytes.Length, numArray1.Length - dstOffset);
                            System.Buffer.BlockCopy(saltBytes, 0, numArray1, dstOffset, count);
                            dstOffset += count;
                        }
                        keyedHashAlgorithm.Key = numArray1;
                    }
                    bRet = keyedHashAlgorithm.ComputeHash(bIn);
                }
                else
                {
                    // Unkeyed algorithms hash salt followed by the UTF-16 password bytes.
                    var numArray = new byte[saltBytes.Length + bIn.Length];
                    System.Buffer.BlockCopy(saltBytes, 0, numArray, 0, saltBytes.Length);
                    System.Buffer.BlockCopy(bIn, 0, numArray, saltBytes.Length, bIn.Length);
                    bRet = hm.ComputeHash(numArray);
                }
            }
            else
            {
                var numArray = new byte[saltBytes.Length + bIn.Length];
                System.Buffer.BlockCopy(saltBytes, 0, numArray, 0, saltBytes.Length);
                System.Buffer.BlockCopy(bIn, 0, numArray, saltBytes.Length, bIn.Length);
            }
            return System.Convert.ToBase64String(bRet);
        }

    }
}
