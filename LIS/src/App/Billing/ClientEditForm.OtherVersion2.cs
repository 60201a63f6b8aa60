// Another version's members of ClientEditForm: they use ValidateClientAsync, which exists nowhere; nothing in the program calls them. Out of the build (README).
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
  internal partial class ClientEditForm : GridForm
  {
    private async void ValidateSelectedClient()
    {
      if (this.SelectedId.HasValue)
      {
        await ValidateClientAsync(this.SelectedId.Value, true);
      }
    }

  }
}
