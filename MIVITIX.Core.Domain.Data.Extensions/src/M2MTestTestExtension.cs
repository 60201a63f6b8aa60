/*
 * Builds a child test's display name, prefixed with an arrow when the link has a ParentId.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MTestTestExtension
    {
        public static string ChildNameFormatted(this Entities.OrderEntry.Tests.M2MTestTest self)
        {
            return (self.ParentId.HasValue ? "-->" : string.Empty) + self.Child.Name;
        }
    }
}
