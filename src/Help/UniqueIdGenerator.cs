/*
 * Makes ids by writing the 16 bytes of a new GUID in base 32, through the one shared Instance.
 */
using System;
using System.Text;

namespace Help
{
    public class UniqueIdGenerator
    {
        private const string BASE32_ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static readonly UniqueIdGenerator Instance = new UniqueIdGenerator();

        private UniqueIdGenerator()
        {
        }

        public string GetBase32UniqueId()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            var builder = new StringBuilder();
            int buffer = 0;
            int bitsInBuffer = 0;
            foreach (byte b in bytes)
            {
                // Unread bits sit at the bottom of the buffer. Bits already turned into characters
                // may later be shifted out of the int, but the mask with 31 only ever reads the 5
                // bits just below the unread count, so the output stays correct.
                buffer = (buffer << 8) | b;
                bitsInBuffer += 8;
                while (bitsInBuffer >= 5)
                {
                    bitsInBuffer -= 5;
                    builder.Append(BASE32_ALPHABET[(buffer >> bitsInBuffer) & 31]);
                }
            }
            // 128 bits give 25 full characters (125 bits) with 3 bits left over. Those are shifted
            // up by 2 into a 26th character, padded with zeros and with no '=' signs.
            if (bitsInBuffer > 0)
            {
                builder.Append(BASE32_ALPHABET[(buffer << (5 - bitsInBuffer)) & 31]);
            }
            return builder.ToString();
        }
    }
}
