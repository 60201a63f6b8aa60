/*
 * Diagnosis entry with a code and a name. Invoice preview equality matches diagnoses only by their
 * inherited Id.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class DiagnosisViewModel : LISDTO
    {
        public DiagnosisViewModel() { }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
