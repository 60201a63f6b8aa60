/*
 * A plain code-and-name pair for sexual orientation, carried as an LISDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal class SexualOrientationModel : LISDTO
{
    public string Code { get; set; }

    public string Name { get; set; }
}
