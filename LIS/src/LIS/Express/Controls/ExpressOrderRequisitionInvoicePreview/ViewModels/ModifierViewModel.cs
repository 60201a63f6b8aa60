/*
 * Modifier entry with a code and a name. TabInvoicePreviewInitInfo.Equals does not compare
 * modifiers at all.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class ModifierViewModel : LISDTO
    {
        public ModifierViewModel() { }
        
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
