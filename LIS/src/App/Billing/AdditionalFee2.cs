/*
 * Billing data object that carries only the name of an additional fee.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal class AdditionalFee2 : LISDTO
    {
        public string Name { get; set; }
    }
}
