/*
 * Reformats an XML string by parsing it, setting a declaration from
 * StringResources.ReadPackedString values and writing the document indented with the declaration
 * omitted, then returning that output as a string. Null or empty input is returned unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Support;

namespace MIVITIX.LIS.Zebra.Thermal.Encode
{
    public static class ZebraEncoding
    {
        public static string ToXmlUtf16(this string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
            {
                return xmlText;
            }

            // XDocument.Parse throws XmlException on malformed text, so the caller gets that
            // exception rather than the input back.
            XDocument document = XDocument.Parse(xmlText);
            // The writer settings below set OmitXmlDeclaration, so this declaration does not
            // appear in the returned text.
            document.Declaration = new XDeclaration(StringResources.ReadPackedString(132), StringResources.ReadPackedString(139), null);
            XmlWriterSettings writerSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Indent = true,
                Encoding = new UTF8Encoding(false),
            };

            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
                {
                    document.WriteTo(writer);
                    // Flush and Close push the buffered output into the stream before ToArray
                    // reads it; reading earlier could give truncated XML.
                    writer.Flush();
                    writer.Close();
                    // The writer is set to write UTF-8 bytes without a byte-order mark, so they are converted
                    // to UTF-16 before being decoded back to a string.
                    byte[] unicodeBytes = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, stream.ToArray());
                    return Encoding.Unicode.GetString(unicodeBytes);
                }
            }
        }
    }
}
