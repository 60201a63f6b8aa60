/*
 * A type string paired with a raw byte array value.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class Setting : LISEntity
    {
        public string Type { get; set; }
        public byte[] Value { get; set; }
    }
}
