using System;
using System.Threading.Tasks;

namespace App.Billing;

internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
{
    /// <summary>
    /// Saves the requisition (SaveActionProcessor) on the path that closes the form; true when
    /// the save gave the requisition an Id, so the caller may close with OK.
    /// </summary>
    private async Task<bool> SaveAndConfirmAsync()
    {
        await SaveActionProcessor();
        return requisitionId.HasValue;
    }
}
