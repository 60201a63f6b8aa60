/*
 * HL7 billing test export modes numbered 0 to 7, with ExportRoot as the zero default.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum HL7BillingTestExportMode
    {
        ExportRoot = 0,
        ExportIndividual = 1,
        None = 2,
        All = 3,
        ByResult = 4,
        ByTest = 5,
        HL7BillingTestWithNumber = 6,
        Testing = 7
    }
}
