/*
 * Declares an empty, non-static class with no members.
 */
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;

namespace MIVITIX.Core.Domain.Data.Extensions;

public class InvoiceBaseExtension
{
}
