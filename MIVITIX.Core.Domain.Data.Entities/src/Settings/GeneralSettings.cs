/*
 * Stores laboratory-wide general options in one entity: a timezone string, flags that turn
 * automatic order documents, label printer prompts and automatic exportable document rules on or
 * off, and a concurrence area value.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class GeneralSettings : LISEntity
    {
        public string Timezone { get; set; }

        public bool CreateAutomaticOrderDocuments { get; set; }

        public bool AllowWebAccessForAutomaticDocuments { get; set; }

        public bool ShowLabelPrinterForNewOrder { get; set; }

        public bool ShowLabelPrinterForNewRequisition { get; set; }

        public bool EnabledAutomaticExportableDocumentRule { get; set; }

        public bool EnabledAutomaticExportableDocumentHL7RefLab { get; set; }

        public ConcurrenceArea ConcurrenceArea { get; set; }
    }
}
