/*
 * Turns XML documents rooted at arg-xml into scanner data. ParseScanner reads one scanner's
 * identity from outArgs. DecodeHexText and ParseSymbology pull the barcode text and symbology from
 * outArgs/BarcodeData. ParseScannerList yields one Scanner per scannerInfo child of the root. The
 * methods share no state, so one parser can serve many documents, and absent optional values
 * become null strings or a zero Id rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace MIVITIX.LIS.Zebra.Scanners.Resources
{
    internal class ScannerXmlParser
    {
        public ScannerXmlParser() { }

        /// <summary>
        /// Reads outArgs under the arg-xml root, as DecodeHexText and ParseSymbology do with the same
        /// barcode-event document. Throws XmlException when outArgs, scannerInfo or
        /// scannerIdentification is missing. Id stays 0 when scannerID is absent or not an integer.
        /// </summary>
        internal Scanner ParseScanner(XDocument xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }
            Scanner scanner = new Scanner();
            XElement outArgsElement = xml.Element("arg-xml")?.Element("outArgs");
            if (outArgsElement == null)
            {
                throw new XmlException($"Wasn't able to parse 'outArgs' element from given XML '{xml}'");
            }
            if (int.TryParse(outArgsElement.Element("scannerID")?.Value, out int scannerId))
            {
                scanner.Id = scannerId;
            }

            var scannerInfoElement = outArgsElement.Element("scannerInfo");
            if (scannerInfoElement == null)
            {
                throw new XmlException($"Wasn't able to parrse scanner's information from given XML {outArgsElement}");
            }

            var scannerIdentification = scannerInfoElement.Element("scannerIdentification");
            if (scannerIdentification == null)
            {
                throw new XmlException($"Wasn't able to parse scanner's identification from given XML {scannerInfoElement}");
            }
            // A missing child element leaves the property null, replacing the constructor's empty
            // string.
            scanner.Model = scannerIdentification.Element("modelNumber")?.Value;
            scanner.Guid = scannerIdentification.Element("GUID")?.Value;
            scanner.SerialNumber = scannerIdentification.Element("serialNumber")?.Value;
            return scanner;
        }

        internal string DecodeHexText(XDocument xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }

            // outXML holds space-separated hex character codes; for example, "31 32" becomes the
            // chars 0x31 and 0x32, giving "12".
            var names = xml.Element("arg-xml")?.Element("outArgs")?.Element("BarcodeData")?.Element("outXML")?.Value;
            if (string.IsNullOrEmpty(names))
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var hexNumber in names.Split(' '))
            {
                // An empty token from a double or trailing space stops decoding, so "31  32"
                // yields only "1".
                if (string.IsNullOrEmpty(hexNumber))
                {
                    break;
                }
                // A token that is not valid hex makes Convert.ToInt32 throw FormatException.
                sb.Append((char)Convert.ToInt32(hexNumber, 16));
            }
            return sb.ToString();
        }

        internal Symbology ParseSymbology(XDocument xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }
            // A missing or non-integer decodeID gives Unknown; any integer is cast to the enum
            // even if no named member has that value.
            if (!int.TryParse(xml.Element("arg-xml")?.Element("outArgs")?.Element("BarcodeData")?.Element("decodeID")?.Value, out int symbologyId))
            {
                return Symbology.Unknown;
            }
            return (Symbology)symbologyId;
        }

        internal IEnumerable<Scanner> ParseScannerList(XDocument xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }
            // Because this is an iterator, both the null check and this message-less XmlException
            // run on first enumeration, not when the method is called.
            XElement xmlArg = xml.Element("arg-xml") ?? throw new XmlException();
            // Only direct scannerInfo children of the root are read, and ConfigurationName keeps
            // its empty default.
            foreach (var scannerInfo in xmlArg.Elements("scannerInfo"))
            {
                int id;
                var scanner = new Scanner()
                {
                    ScannerType = scannerInfo.Attribute("scannerTypeIdentifier")?.Value,
                    SerialNumber = scannerInfo.Element("serialNumber")?.Value,
                    Guid = scannerInfo.Element("GUID")?.Value,
                    Model = scannerInfo.Element("modelNumber")?.Value,
                    DateOfManufactured = scannerInfo.Element("dateOfManufactured")?.Value,
                    Firmware = scannerInfo.Element("firmware")?.Value
                };
                if (int.TryParse(scannerInfo.Element("scannerID")?.Value, out id))
                {
                    scanner.Id = id;
                }
                // Each enumeration parses again and creates new Scanner objects, which still
                // compare equal by Id.
                yield return scanner;
            }
        }
    }
}
