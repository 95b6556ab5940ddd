/*
 * Keeps a password text and gives it back either as it is or as the SHA-256 hash of its UTF-8
 * bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SafeLib
{
    public class Password
    {
        private readonly string _text;

        public Password(string text)
        {
            _text = text;
        }

        public string GetString()
        {
            return _text;
        }

        public string GetHashValue()
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(_text));
            // The 32-byte hash comes out as 64 lowercase hex characters.
            return Convert.ToHexStringLower(hash);
        }
    }
}
