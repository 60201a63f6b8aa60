// Another version's members of ClientEditForm: they use ShowConnectOrBillSigte, which exists nowhere; nothing in the program calls or wires them. Out of the build (README).
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class ClientEditForm : GridForm
	{
		private void eventOn_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ShowConnectOrBillSigte(true);
		}

		private void event_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ShowConnectOrBillSigte(false);
		}

	}
}
