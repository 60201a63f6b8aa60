using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class WorksheetNameFilter
        {
            /// <summary>The active worksheets the worksheet lookup offers.</summary>
            public IQueryable<WorksheetDTO> worksheets;
        }
    }
}
