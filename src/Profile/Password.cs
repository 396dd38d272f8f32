/*
 * Keeps passwords as salted PBKDF2 hashes. HashedString derives a 64-byte SHA-512 key over 350000
 * iterations from a fresh random 64-byte salt and stores it as hex; its second constructor
 * rebuilds one from a stored hash and salt. IsEqualTo rehashes a candidate with that salt and
 * compares. Password wraps one HashedString, refuses null or empty input, and replaces the hash
 * only through changePassword.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Raltetor.Profile {
    public class HashedString {

        /// <summary>
        /// Used as both the salt length and the derived key length, in bytes.
        /// </summary>
        const int keySize = 64;
        const int iterations = 350000;

        public readonly string hash;
        public readonly byte[] salt;
        HashAlgorithmName hashAlgorithm = HashAlgorithmName.SHA512;

        HashedString() {

        }

        public HashedString(string plainStr) {
            salt = RandomNumberGenerator.GetBytes(keySize);

            byte[] hashOfByte = Rfc2898DeriveBytes.Pbkdf2(
                Encoding.UTF8.GetBytes(plainStr),
                salt,
                iterations,
                hashAlgorithm,
                keySize
            );

            // Hex doubles the length: 64 bytes become 128 characters, decoded back in IsEqualTo.
            hash = Convert.ToHexString(hashOfByte);
        }

        public HashedString(string hash, byte[] salt) {
            this.hash = hash;
            this.salt = salt;
        }

        public bool IsEqualTo(string other) {
            // This overload encodes the candidate as UTF-8, matching the bytes hashed in the
            // constructor, so equal text with the same salt gives equal keys.
            var hashOfOtherUTF8 = Rfc2898DeriveBytes.Pbkdf2(
                other,
                salt,
                iterations,
                hashAlgorithm,
                keySize
            );

            // FixedTimeEquals takes the same time wherever the first mismatch is, and returns
            // false if the lengths differ.
            return CryptographicOperations.FixedTimeEquals(hashOfOtherUTF8, Convert.FromHexString(hash));
        }
    }

    public class Password {
        public HashedString password {
            get;
            private set;
        }

        Password() {

        }

        public Password(string password) {
            if (password == null) {
                throw new ArgumentNullException(nameof(password));
            }

            if (password.Length == 0) {
                throw new Exception("an empty password cannot be generated!");
            }

            this.password = new HashedString(password);
        }

        /// <summary>
        /// Wraps an already hashed value without rehashing, such as one rebuilt from stored hash
        /// and salt.
        /// </summary>
        public Password(HashedString password) {
            if (password == null) {
                throw new ArgumentNullException(nameof(password));
            }
            this.password = password;
        }

        /// <summary>
        /// Returns false when input is null, the new password is empty or the current password is
        /// wrong, and null when the new one equals the old.
        /// </summary>
        public bool? changePassword(string currentPassword, string newPassword) {
            if (currentPassword == null || newPassword == null || newPassword.Length == 0) {
                return false;
            }

            // The current password must match before anything changes.
            if (!password.IsEqualTo(currentPassword)) {
                return false;
            }

            // Checked after the current password, so a wrong current password yields false, not
            // null.
            if (password.IsEqualTo(newPassword)) {
                return null;
            }

            // A fresh salt is drawn here, so the stored hash changes even for input hashed before.
            password = new HashedString(newPassword);

            return true;
        }
    }
}
