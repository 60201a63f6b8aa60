/*
 * Returns the bytes of a resource stream after a four-byte header, decrypting them with DES and
 * inflating them with Deflate when flag bits in that header ask for it. DecodeStream runs the
 * decode under _lock and, if that call throws HostProtectionException, runs it again without the
 * lock. The two static MemoryStreams are buffers shared by every call, which is why the normal
 * path goes through one lock. When the header carries an all-zero key, the executing assembly's
 * public key token is used as the DES key.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace EmbeddedResources
{
    class ResourceDecryptor
    {
        /// <summary>
        /// Serializes decodes so that concurrent callers do not write into the shared buffers below
        /// at the same time.
        /// </summary>
        private static readonly object _lock;
        /// <summary>
        /// Holds DES output; each decrypting call rewinds it to position 0 instead of allocating a
        /// new stream.
        /// </summary>
        private static readonly MemoryStream outputMemStream;
        /// <summary>
        /// Holds inflated output and is rewound the same way on each call that inflates.
        /// </summary>
        private static readonly MemoryStream tempMemStream;

        static ResourceDecryptor()
        {
            outputMemStream = null;
            tempMemStream = null;
            outputMemStream = new MemoryStream(0);
            tempMemStream = new MemoryStream(0);
            _lock = new object();
        }

        /// <summary>
        /// Reads the 16 hex digits after the token marker in the assembly's full name and turns
        /// them into 8 bytes. For example, "b77a5c561934e089" parses to one long, and on a
        /// little-endian machine GetBytes yields those bytes reversed, so Array.Reverse restores b7
        /// 7a 5c … in written order. Returns null when there is no token, when the token is null,
        /// or when any step throws.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                var fn = assembly.FullName;
                var ptk = "PublicKeyToken=";
                var i = fn.IndexOf(ptk);
                if (i < 0)
                {
                    ptk = "publickeytoken=";
                    i = fn.IndexOf(ptk);
                }
                if (i < 0)
                    return null;

                // 15 is the length of the marker, so i now indexes the first hex digit.
                i += 15;
                // An unsigned assembly shows its token as null.
                if (fn[i] == 'n' || fn[i] == 'N')
                    return null;

                var tokenstr = fn.Substring(i, 16);
                var token = long.Parse(tokenstr, NumberStyles.HexNumber);
                var key = BitConverter.GetBytes(token);
                Array.Reverse(key);
                return key;
            }
            catch { }
            return null;
        }

        internal static byte[] DecodeLocked(Stream stream)
        {
            byte[] array;
            lock (_lock)
            {
                array = DecodeResource(0x61, stream);
            }
            return array;
        }

        /// <summary>
        /// If the locked call throws HostProtectionException, the same decode is attempted again
        /// with no lock.
        /// </summary>
        internal static byte[] DecodeStream(long flag, Stream stream)
        {
            try
            {
                return DecodeLocked(stream);
            }
            catch (HostProtectionException)
            {
                return DecodeResource(0x61, stream);
            }
        }

        internal static byte[] DecodeResource(long flag, Stream input)
        {
            Stream s = input;
            MemoryStream result = null;
            int i;
            // The first three header bytes are skipped; only the fourth carries flags.
            for (i = 1; i <= 3; ++i)
            {
                input.ReadByte();
            }
            var customAttributes = (ushort)input.ReadByte();
            // The flag byte is stored inverted: after inversion, bit 2 selects DES and bit 8
            // selects Deflate. For example, a stored 0xF5 becomes 0xFF0A, which has both bits set.
            customAttributes = (ushort)~customAttributes;
            if ((customAttributes & 2) != 0)
            {
                var cryptoProvider = new DESCryptoServiceProvider();
                var keyBuffer = new byte[8];
                // The header continues with an 8-byte IV, then an 8-byte key.
                input.Read(keyBuffer, 0, 8);
                cryptoProvider.IV = keyBuffer;
                var key = new byte[8];
                input.Read(key, 0, 8);
                bool flag2 = true;
                foreach (var b in key)
                {
                    if (b != 0)
                    {
                        flag2 = false;
                        break;
                    }
                }
                if (flag2)
                {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                cryptoProvider.Key = key;
                outputMemStream.Position = 0L;
                var transform = cryptoProvider.CreateDecryptor();
                var inputBlockSize = transform.InputBlockSize;
                var outputBlockSize = transform.OutputBlockSize;
                byte[] output = new byte[transform.OutputBlockSize];
                byte[] input2 = new byte[transform.InputBlockSize];
                long num3 = input.Position;
                // Transforms whole blocks while more than one block is left, so
                // TransformFinalBlock always gets the last block and can remove the padding. With
                // 16 bytes left and 8-byte blocks, the loop runs once and the final call takes 8
                // bytes.
                while (num3 + inputBlockSize < input.Length)
                {
                    input.Read(input2, 0, inputBlockSize);
                    var num4 = transform.TransformBlock(input2, 0, inputBlockSize, output, 0);
                    outputMemStream.Write(output, 0, num4);
                    num3 += inputBlockSize;
                }
                var count = input.Read(input2, 0, (int)(input.Length - num3));
                var bytes = transform.TransformFinalBlock(input2, 0, (int)(input.Length - num3));
                outputMemStream.Write(bytes, 0, bytes.Length);
                // Points s at the decrypted buffer so that a following Deflate stage inflates
                // plaintext rather than the raw input.
                s = outputMemStream;
                s.Position = 0L;
                result = outputMemStream;
            }
            if ((customAttributes & 8) != 0)
            {
                tempMemStream.Position = 0L;
                // s is either the decrypted buffer or the input stream positioned just after the
                // header.
                var compressor = new DeflateStream(s, CompressionMode.Decompress);
                int size = 1000;
                byte[] buffer = new byte[size];
                int num6 = 0;
                do
                {
                    num6 = compressor.Read(buffer, 0, size);
                    if (num6 > 0)
                    {
                        tempMemStream.Write(buffer, 0, num6);
                    }
                }
                while (num6 >= size);
                result = tempMemStream;
            }
            if (result != null)
            {
                return result.ToArray();
            }
            // Without either flag, the bytes after the header are returned unchanged.
            byte[] data = new byte[input.Length - input.Position];
            int num2 = input.Read(data, 0, data.Length);
            return data;
        }
    }
}
