/*
 * Copies a source-to-order-test link into a new instance that carries only its M2MOrderTestId and
 * SourceId keys.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MSourceM2MOrderTestExtension
    {
        public static M2MSourceM2MOrderTest Clone(this M2MSourceM2MOrderTest self)
        {
            return new M2MSourceM2MOrderTest()
                   {
                       M2MOrderTestId = self.M2MOrderTestId,
                       SourceId = self.SourceId
                   };
        }
    }
}
