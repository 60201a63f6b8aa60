/*
 * One diagnosis row whose patients are held as a single comma-joined string.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal class DiagnosisVM : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Patients { get; set; }
    }
}
