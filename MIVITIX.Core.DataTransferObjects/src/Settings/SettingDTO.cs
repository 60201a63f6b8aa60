/*
 * Stores a generic setting as a type string, with its value kept as raw bytes.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class SettingDTO : LISDTO
    {
        public string Type { get; set; }
        public byte[] Value { get; set; }
    }
}
