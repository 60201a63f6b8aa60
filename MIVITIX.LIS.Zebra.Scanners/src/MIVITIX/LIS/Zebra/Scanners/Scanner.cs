/*
 * Describes one scanner as a mutable record whose identity is its numeric Id alone; the other
 * properties are descriptive text, filled in by ScannerXmlParser.
 */
namespace MIVITIX.LIS.Zebra.Scanners
{
    public class Scanner
    {
        private static readonly int RevisionMobile = 616;
        private static readonly int RevisionManual = 535;
        private static readonly int RevisionSnapi = 20004;

        #region Properties
        public int Id { get; set; }

        public string SerialNumber { get; set; }

        public string Model { get; set; }

        public string ScannerType { get; set; }

        public string Guid { get; set; }

        public string Firmware { get; set; }

        public string DateOfManufactured { get; set; }

        public string ConfigurationName { get; set; }
        #endregion

        public Scanner()
        {
            Id = 0;
            SerialNumber = string.Empty;
            Model = string.Empty;
            ScannerType = string.Empty;
            Guid = string.Empty;
            Firmware = string.Empty;
            DateOfManufactured = string.Empty;
            ConfigurationName = string.Empty;
        }

        /// <summary>
        /// Two scanners are equal when their Ids match, whatever their serial number or model; a
        /// null or non-Scanner argument compares Id with a null int? and yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var scanner = obj as Scanner;
            return Id == (scanner?.Id);
        }

        /// <summary>
        /// Hashes Id only, so it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
