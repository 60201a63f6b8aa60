/*
 * Holds general application options, mostly booleans, on top of Setting. Its defaults come from
 * the constructor, not from C# defaults, so a new instance already has most features switched on.
 */
using MIVITIX.Core.Shared;

namespace LIS.Services.Setting
{
    internal class GeneralSetting : Setting
    {
        /// <summary>
        /// Most flags default to true. The HL7 reference-lab export flag and the keep-open flag
        /// start false, Timezone starts empty, and the concurrence area starts as Order.
        /// </summary>
        public GeneralSetting()
        {
            Timezone = string.Empty;
            CreateAutomaticOrderDocuments = true;
            AutocompleteOrderingPhysicianNewOrder = true;
            AllowWebAccessForAutomaticDocuments = true;
            ShowLabelPrinterForNewOrder = true;
            AutocompleteOrderingPhysicianNewRequisition = true;
            ShowLabelPrinterForNewRequisition = true;
            EnabledAutomaticExportableDocumentRule = true;
            EnabledAutomaticExportableDocumentHL7RefLab = false;
            this.KeepOpenAfterConvertingRequisition = false;
            this.ConcurrenceArea = MIVITIX.Core.Shared.Enums.ConcurrenceArea.Order;
        }

        public string Timezone { get; set; }
        public bool CreateAutomaticOrderDocuments { get; set; }
        public bool AutocompleteOrderingPhysicianNewOrder { get; set; }
        public bool AllowWebAccessForAutomaticDocuments { get; set; }        
        public bool ShowLabelPrinterForNewOrder { get; set; }
        public bool AutocompleteOrderingPhysicianNewRequisition { get; set; }
        public bool ShowLabelPrinterForNewRequisition { get; set; }
        public bool EnabledAutomaticExportableDocumentRule { get; set; }
        public bool EnabledAutomaticExportableDocumentHL7RefLab { get; set; }

        public MIVITIX.Core.Shared.Enums.ConcurrenceArea ConcurrenceArea { get; set; }
        public bool KeepOpenAfterConvertingRequisition { get; set; }
    }
}
