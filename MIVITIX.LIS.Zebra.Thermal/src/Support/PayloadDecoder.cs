/*
 * Decodes a byte stream whose header selects the stages. After three skipped bytes, the inverted
 * fourth byte decides whether the rest is DES-decrypted and whether the result is then inflated;
 * if neither is chosen, the remaining bytes are returned as read. Both stages reuse static
 * buffers, which is why DecodeSynchronized holds a lock, and each result is returned as a copied
 * array.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace Support
{
    internal class PayloadDecoder
    {
        private static readonly object syncRoot;
        private static readonly MemoryStream decryptedBuffer;
        private static readonly MemoryStream inflatedBuffer;

        static PayloadDecoder()
        {
            decryptedBuffer = new MemoryStream(0);
            inflatedBuffer = new MemoryStream(0);
            syncRoot = new object();
        }

        /// <summary>
        /// Parses the 16 hex digits after the token label in the assembly's full name into 8 bytes
        /// in text order. It returns null when the token is missing, is "null", or fails to parse.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;
                int index = fullName.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = fullName.IndexOf("publickeytoken=");
                }

                if (index < 0)
                {
                    return null;
                }

                // 15 is the length of "PublicKeyToken=", so the index moves to the first hex
                // digit.
                index += 15;
                if (fullName[index] == 'n' || fullName[index] == 'N')
                {
                    return null;
                }

                long token = long.Parse(fullName.Substring(index, 16), NumberStyles.HexNumber);
                byte[] tokenBytes = BitConverter.GetBytes(token);
                Array.Reverse(tokenBytes);
                return tokenBytes;
            }
            catch
            {
            }

            return null;
        }

        internal static byte[] DecodeSynchronized(Stream input)
        {
            lock (syncRoot)
            {
                return DecodeCore(97L, input);
            }
        }

        /// <summary>
        /// If the locked call raises HostProtectionException, decoding runs again without the lock,
        /// on the same stream.
        /// </summary>
        internal static byte[] DecodeWithFallback(long tag, Stream input)
        {
            try
            {
                return DecodeSynchronized(input);
            }
            catch (HostProtectionException)
            {
                return DecodeCore(97L, input);
            }
        }

        internal static byte[] DecodeCore(long tag, Stream input)
        {
            Stream source = input;
            MemoryStream result = null;

            for (int i = 1; i < 4; i++)
            {
                input.ReadByte();
            }

            ushort flags = (ushort)input.ReadByte();
            // The flag byte is stored inverted. Bit value 2 turns on decryption and 8 turns on
            // inflation: a stored 0xF5 inverts to 0xFF0A, which turns on both. At end of stream
            // ReadByte returns -1, which becomes 0xFFFF and inverts to 0, so no stage runs.
            flags = (ushort)~flags;

            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                input.Read(iv, 0, 8);
                des.IV = iv;

                byte[] key = new byte[8];
                input.Read(key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte value in key)
                {
                    if (value != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }

                // A key whose bytes are all zero is replaced by the assembly's public key token.
                // If that token is null, setting Key throws.
                if (keyIsEmpty)
                {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }

                des.Key = key;

                decryptedBuffer.SetLength(0L);
                ICryptoTransform decryptor = des.CreateDecryptor();
                int blockSize = decryptor.InputBlockSize;
                byte[] outputBlock = new byte[decryptor.OutputBlockSize];
                byte[] inputBlock = new byte[blockSize];
                // Blocks are transformed only while more than one block remains, so the last block
                // always goes to TransformFinalBlock, which removes the padding. For example, with
                // 8-byte blocks and 24 bytes left, two blocks pass through this loop and the third
                // through TransformFinalBlock.
                int position = (int)input.Position;
                while (position + blockSize < input.Length)
                {
                    input.Read(inputBlock, 0, blockSize);
                    int written = decryptor.TransformBlock(inputBlock, 0, blockSize, outputBlock, 0);
                    decryptedBuffer.Write(outputBlock, 0, written);
                    position += blockSize;
                }

                int remaining = (int)(input.Length - position);
                input.Read(inputBlock, 0, remaining);
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, remaining);
                decryptedBuffer.Write(finalBlock, 0, finalBlock.Length);

                // When both stages run, inflation reads from the decrypted buffer, so its position
                // is reset to the start.
                source = decryptedBuffer;
                source.Position = 0L;
                result = decryptedBuffer;
            }

            if ((flags & 8) != 0)
            {
                inflatedBuffer.SetLength(0L);
                DeflateStream inflater = new DeflateStream(source, CompressionMode.Decompress);
                byte[] buffer = new byte[1000];
                int read;
                // The loop continues only while a read fills the whole 1000-byte buffer; the first
                // shorter read ends it.
                do
                {
                    read = inflater.Read(buffer, 0, buffer.Length);
                    if (read > 0)
                    {
                        inflatedBuffer.Write(buffer, 0, read);
                    }
                }
                while (read >= buffer.Length);

                result = inflatedBuffer;
            }

            // The result holds the last stage's static buffer; ToArray copies it so that later
            // calls cannot change the returned bytes.
            if (result != null)
            {
                return result.ToArray();
            }

            // With neither stage selected, the bytes after the flag byte are returned unchanged.
            byte[] raw = new byte[input.Length - input.Position];
            input.Read(raw, 0, raw.Length);
            return raw;
        }
    }
}
