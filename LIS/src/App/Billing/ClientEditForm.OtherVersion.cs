// Another version's members of ClientEditForm: they use ReloadClientAsync, ReloadPeersAsync, ReloadIntegrationPeersAsync, which exist nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;

using LIS.Express.AccessDbRelation;

using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        /// <summary>
        /// The Read methods reload one kind of data for the selected client. They do nothing when
        /// no client is selected.
        /// </summary>
        private async void ReadClient()
        {
            if (this.SelectedId.HasValue == true)
            {
                await this.ReloadClientAsync(this.SelectedId.Value, true);
            };
        }

        private async void ReadPeer()
        {
            if (this.SelectedId.HasValue == true)
            {
                await this.ReloadPeersAsync(this.SelectedId.Value, true);
            };
        }

        private async void ReadIntegrationPeer()
        {
            if (this.SelectedId.HasValue == true)
            {
                await this.ReloadIntegrationPeersAsync(this.SelectedId.Value, true);
            };
        }

    }
}
