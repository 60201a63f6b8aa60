/*
 * A plain code-and-name pair for gender identity, carried as an LISDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal class GenderIdentityModel : LISDTO
{
    public string Code { get; set; }

    public string Name { get; set; }
}
