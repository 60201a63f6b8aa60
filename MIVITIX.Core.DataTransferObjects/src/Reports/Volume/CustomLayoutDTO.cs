/*
 * Stores a user's named and described layout for one form as raw bytes. The entity attribute
 * supplies its singular and plural display names.
 */
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume
{
    [EntityNameAttribute(One = "User Custom Layout", Many = "User Custom Layouts")]
    public class CustomLayoutDTO : LISDTO
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int UserId { get; set; }
        public FormEnum Form { get; set; }
        public byte[] Layout { get; set; }
    }
}
