using System.Linq;

namespace App.Billing
{
  internal partial class DocumentEditForm : GridForm
  {
    private async System.Threading.Tasks.Task SaveClientsAsync(MIVITIX.Core.BusinessLogic.Services.Common.DocumentService service, int documentId, System.Collections.Generic.IList<int> clientIds)
    {
      await System.Threading.Tasks.Task.Run(() =>
      {
        service.UpdateDocumentClients(documentId, clientIds);
      });
      // The await returns to the UI thread captured by the form, so setting the button here is
      // allowed; the count is shown only after the save finishes, and an exception skips it.
      this.clientButton.SelectedAmount = clientIds.Count();
    }

    private async System.Threading.Tasks.Task SavePatientsAsync(MIVITIX.Core.BusinessLogic.Services.Common.DocumentService service, int documentId, System.Collections.Generic.IList<int> patientIds)
    {
      await System.Threading.Tasks.Task.Run(() =>
      {
        service.UpdateDocumentPatients(documentId, patientIds);
      });
      // Same order as for clients: the patient count reaches the button only when SavePatients has
      // completed without throwing.
      this.firstQuantityButton.SelectedAmount = patientIds.Count();
    }
  }
}
