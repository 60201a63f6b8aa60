/*
 * Decodes one manifest resource, once, into a byte array through ResourceDecryptor and returns
 * length-prefixed UTF-16 strings from it by byte offset.
 */
using System;
using System.Reflection;
using System.Text;

namespace EmbeddedResources
{
    public class StringPool
    {
        internal static readonly byte[] data;

        static StringPool()
        {
            if (data == null)
            {
                // The resource name is kept Base64-encoded and turned into text at run time.
                var resources = "T0NMLkxJUy5FeHBvcnQuQ3N2JA==";
                var decodedBytes = Convert.FromBase64String(resources);
                resources = Encoding.UTF8.GetString(decodedBytes, 0, decodedBytes.Length);
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resources);
                data = ResourceDecryptor.DecodeStream(0x61, stream);
            }
        }

        /// <summary>
        /// The length prefix is 1, 2 or 4 bytes, chosen by the top bits of the first byte. For
        /// example, bytes 0x81 0x02 mean 0x0102 = 258 bytes (129 characters) starting at offset+2.
        /// Results are interned so that repeated lookups return the same instance.
        /// </summary>
        public static string GetString(int offset)
        {
            var num = 0;
            if ((data[offset] & 0x80) == 0)
            {
                num = data[offset];
                offset++;
            }
            else if ((data[offset] & 0x40) == 0)
            {
                // -129 masks off bit 0x80.
                num = (data[offset] & -129) << 8;
                num |= data[offset + 1];
                offset += 2;
            }
            else
            {
                // -193 masks off bits 0xC0.
                num = (data[offset] & -193) << 24;
                num |= data[offset + 1] << 16;
                num |= data[offset + 2] << 8;
                num |= data[offset + 3];
                offset += 4;
            }
            if (num < 1)
            {
                return string.Empty;
            }
            var s = Encoding.Unicode.GetString(data, offset, num);
            return string.Intern(s);
        }
    }
}
