/*
 * Converts Rijndael key settings to and from XML with XmlSerializer. ToXml writes one compact
 * line. FromXml reads it back and is the path RijndaelCryptoService uses to turn its key string
 * into settings.
 */
using System;
using MIVITIX.LIS.Cryptography.Encryption.Symmetric.AES.Impl;

namespace Helpers
{
    internal static class XmlExtensions
    {
        internal static string ToXml(this Rijndael source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // An empty namespace keeps the xsi and xsd namespace declarations off the root
            // element.
            var ns = new System.Xml.Serialization.XmlSerializerNamespaces(new[] {System.Xml.XmlQualifiedName.Empty});
            var xs = new System.Xml.Serialization.XmlSerializer(source.GetType());
            // No indentation, newlines or declaration, so the key fits on one line as a single
            // string.
            var settings = new System.Xml.XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true,
                NewLineHandling = System.Xml.NewLineHandling.None
            };

            using (var stream = new System.IO.StringWriter())
            using (var writer = System.Xml.XmlWriter.Create(stream, settings))
            {
                xs.Serialize(writer, source, ns);
                return stream.ToString();
            }
        }

        internal static Rijndael FromXml(this string source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // The root element must be named Rijndael, or Deserialize throws
            // InvalidOperationException. Missing Key, IV or Padding elements leave those
            // properties null.
            var xs = new System.Xml.Serialization.XmlSerializer(typeof(Rijndael));
            using (var reader = new System.IO.StringReader(source))
            {
                return (Rijndael) xs.Deserialize(reader);
            }
        }
    }
}
