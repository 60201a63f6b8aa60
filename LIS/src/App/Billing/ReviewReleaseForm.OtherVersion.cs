// Another version's members of ReviewReleaseForm: they use ReleaseCasesAsync, which exists nowhere on this form; nothing in the program calls them. Out of the build (README).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Castle.Core.Internal;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Does nothing for an empty id set, so ReleaseCasesAsync is only reached with at least one
        /// id.
        /// </summary>
        private async Task TryReleaseCasesAsync(IReadOnlyCollection<int> ids)
        {
            if (!ids.Any())
                return;

            await ReleaseCasesAsync(ids);
        }
    }
}
