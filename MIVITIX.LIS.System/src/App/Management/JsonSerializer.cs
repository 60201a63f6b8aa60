/*
 * Converts objects to JSON text with Newtonsoft.Json and encodes that text as bytes, using UTF-8
 * unless another encoding is given. Deserialize decodes with the same encoding, so bytes must be
 * read back by an instance set up with the encoding that wrote them.
 */
using System;
using Newtonsoft.Json;

namespace App.Management
{
    internal class JsonSerializer : ISerializer
    {
        private readonly System.Text.Encoding encoding;
        public JsonSerializer() :
            this(System.Text.Encoding.UTF8)
        {

        }
        public JsonSerializer(System.Text.Encoding
            encoding)
        {
            System.Text.Encoding selectedEncoding =
                encoding;
            if (encoding == null)
            {
                throw new System.ArgumentNullException(paramName: EncodedStringTable.DecodeString(1710));
            }

            this.encoding = selectedEncoding;
        }
        public byte[] Serialize<T>
            (T value)
        {
            // A null value gives null bytes rather than the JSON literal null, and Deserialize
            // turns null bytes back into default(T), so null survives a round trip.
            if (value == null)
            {
                return null;
            }

            string json =
                Newtonsoft.Json.JsonConvert.SerializeObject(
                    value);
            return this.encoding
                .GetBytes(json);
        }

        public T
            Deserialize<T>(byte[]
            value)
        {
            if (value == null)
            {
                return default(T);
            }

            return Newtonsoft.Json.JsonConvert
                .DeserializeObject<T>(
                    this.encoding
                    .GetString(value));
        }
    }
}
