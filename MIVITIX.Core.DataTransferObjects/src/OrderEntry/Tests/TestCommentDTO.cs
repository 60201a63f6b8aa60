/*
 * Holds a test's free-text comment fields, from specimen requirements to the order entry alert;
 * each is a plain string with no default, and the plain-text and regular result report comments
 * are separate values that nothing here converts between.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestCommentDTO : LISDTO
    {
        public string SpecimenRequirements { get; set; }

        public string Methodology { get; set; }

        public string ResultReportComments { get; set; }

        public string ResultReportPlainTextComments { get; set; }

        public string BillingComments { get; set; }

        public string WorksheetComments { get; set; }

        public string ClinicalSignificance { get; set; }

        public string OrderEntryAlert { get; set; }
    }
}
