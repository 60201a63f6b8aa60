namespace FirewallInterop {
    using System;
    using System.Text;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    /// <summary>
    /// Decodes a byte stream whose header can ask for DES decryption, deflate decompression, both
    /// or neither. The output is built in shared static buffers, so callers running at the same
    /// time must go through DecodeSynchronized.
    /// </summary>
    internal class StreamCodec {
        private static object syncRoot;
        private static int decryptCapacity;
        private static int inflateCapacity;
        private static MemoryStream decryptBuffer;
        private static MemoryStream inflateBuffer;
        private static Byte defaultSeed;
        static StreamCodec() {
            StreamCodec.decryptBuffer = null;
            StreamCodec.inflateBuffer = null;
            StreamCodec.decryptCapacity = Int32.MaxValue;
            StreamCodec.inflateCapacity = Int32.MinValue;
            StreamCodec.decryptBuffer = new MemoryStream(0);
            StreamCodec.inflateBuffer = new MemoryStream(0);
            StreamCodec.syncRoot = new object();
        }
        public StreamCodec() {
        }
        private static String GetSimpleName(Assembly assembly) {
            String fullName = assembly.FullName;
            Int32 commaIndex = fullName.IndexOf(',');
            if ((commaIndex >= 0)) {
                fullName = fullName.Substring(0, commaIndex);
            }
            return fullName;
        }
        /// <summary>
        /// Returns the eight token bytes from the assembly's full name. It returns null when there
        /// is no token, when the token reads "null", or when parsing throws. The parsed long is
        /// converted with BitConverter and the bytes are reversed so they follow the order of the
        /// hex text.
        /// </summary>
        private static Byte[] GetPublicKeyToken(Assembly assembly) {
            try {
                String fullName = assembly.FullName;
                Int32 tokenIndex = fullName.IndexOf("PublicKeyToken=");
                if ((tokenIndex < 0))
                    tokenIndex = fullName.IndexOf("publickeytoken=");
                if ((tokenIndex < 0))
                    return null;
                // 15 is the length of "PublicKeyToken=", so the index now points at the first hex
                // digit of the token.
                tokenIndex+=15;
                if (((fullName[tokenIndex] == 'n') || (fullName[tokenIndex] == 'N')))
                    return null;
                String tokenText = fullName.Substring(tokenIndex, 16);
                Int64 tokenValue = Int64.Parse(tokenText, NumberStyles.HexNumber);
                Byte[] tokenBytes = BitConverter.GetBytes(tokenValue);
                Array.Reverse(tokenBytes);
                return tokenBytes;
            }catch {
            }
            return null;
        }
        /// <summary>
        /// Takes the lock because Decode writes into the static decrypt and inflate buffers.
        /// </summary>
        internal static Byte[] DecodeSynchronized(Stream input) {
            lock (StreamCodec.syncRoot) {
                return Decode(97, input);
            }
        }
        /// <summary>
        /// If taking the lock raises HostProtectionException, this decodes without the lock. The
        /// seed argument is never used.
        /// </summary>
        internal static Byte[] DecodeWithFallback(Int64 seed, Stream input) {
            try {
                return DecodeSynchronized(input);
            }catch (System.Security.HostProtectionException ) {
                return Decode(97, input);
            }
        }
        /// <summary>
        /// Header layout is three ignored bytes and then one flags byte stored inverted. When bit 2
        /// is set, an 8-byte IV and an 8-byte key come next, followed by the ciphertext. Bit 8
        /// inflates the decrypted data when bit 2 is set, and otherwise the rest of the input. With
        /// neither bit set, the remaining input bytes are returned as they are.
        /// </summary>
        internal static Byte[] Decode(Int64 seed, Stream input) {
            Stream source = input;
            MemoryStream result = null;
            Int32 i;
            for (i = 1; (i < 4); i++) {
                Int32 skipped = input.ReadByte();
            }
            UInt16 flags = ((UInt16)(input.ReadByte()));
            // For example, a stored byte 0xF5 inverts to 0xFF0A, which sets both bit 2 and bit 8.
            flags = ((UInt16)(~flags));
            if (((flags & 2) != 0)) {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                Byte[] iv = new Byte[8];
                Int32 ivRead = input.Read(iv, 0, 8);
                des.IV = iv;
                Byte[] key = new Byte[8];
                Int32 keyRead = input.Read(key, 0, 8);
                {
                    Boolean keyEmpty = true;
                    {
                        Int32 k;
                        for (k = 0; (k < 8); k++) {
                            {
                                Byte keyByte = key[k];
                                if ((keyByte != 0)) {
                                    keyEmpty = false;
                                    break;
                                }
                            }
                        }
                    }
                    // A key made only of zero bytes is replaced by the executing assembly's public
                    // key token.
                    if (keyEmpty) {
                        key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                    }
                }
                des.Key = key;
                if ((StreamCodec.decryptBuffer == null)) {
                    if ((StreamCodec.decryptCapacity == Int32.MaxValue))
                        StreamCodec.decryptBuffer.Capacity = ((Int32)(input.Length));
                    else
                        StreamCodec.decryptBuffer.Capacity = StreamCodec.decryptCapacity;
                }
                Int32 outputBlockSize;
                // The shared buffer is rewound and written again from the start on each call.
                StreamCodec.decryptBuffer.Position = 0;
                ICryptoTransform decryptor = des.CreateDecryptor();
                Int32 inputBlockSize = decryptor.InputBlockSize;
                outputBlockSize = decryptor.OutputBlockSize;
                Byte[] outputBlock = new Byte[decryptor.OutputBlockSize];
                Byte[] inputBlock = new Byte[decryptor.InputBlockSize];
                Int32 offset = ((Int32)(input.Position));
                // The loop stops while at least one byte remains. That way the last block always
                // goes through TransformFinalBlock, which handles padding.
                while (((offset + inputBlockSize) < input.Length)) {
                    Int32 read = input.Read(inputBlock, 0, inputBlockSize);
                    Int32 written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    StreamCodec.decryptBuffer.Write(outputBlock, 0, written);
                    offset+=inputBlockSize;
                }
                Int32 lastRead = input.Read(inputBlock, 0, ((Int32)((input.Length - offset))));
                Byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, ((Int32)((input.Length - offset))));
                StreamCodec.decryptBuffer.Write(finalBlock, 0, finalBlock.Length);
                source = StreamCodec.decryptBuffer;
                source.Position = 0;
                result = StreamCodec.decryptBuffer;
            }
            if (((flags & 8) != 0)) {
                if ((StreamCodec.inflateBuffer == null)) {
                    if ((StreamCodec.inflateCapacity == Int32.MinValue))
                        StreamCodec.inflateBuffer.Capacity = ((Int32)(source.Length)*2);
                    else
                        StreamCodec.inflateBuffer.Capacity = StreamCodec.inflateCapacity;
                }
                StreamCodec.inflateBuffer.Position = 0;
                DeflateStream inflater = new DeflateStream(source, CompressionMode.Decompress);
                Int32 chunkSize = 1000;
                Byte[] chunk = new Byte[chunkSize];
                {
                    Int32 count;
                    // Reading stops after the first read that returns fewer than 1000 bytes.
                    do {
                        count = inflater.Read(chunk, 0, chunkSize);
                        if ((count > 0)) {
                            StreamCodec.inflateBuffer.Write(chunk, 0, count);
                        }
                    }
                    while ((count >= chunkSize));
                }
                result = StreamCodec.inflateBuffer;
            }
            // result is set only when the decrypt branch or the inflate branch ran.
            if ((result != null))
                return result.ToArray();
            Byte[] remaining = new Byte[input.Length - input.Position];
            Int32 remainingRead = input.Read(remaining, 0, remaining.Length);
            return remaining;
        }
    }
}
