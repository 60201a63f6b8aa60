/*
 * Releases the form's order service, if one is assigned, as one piece of the partial order entry
 * form.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using BillingDTO = MIVITIX.Core.DataTransferObjects.Billing;
using OrderEntryDTO = MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Interfaces.ABSciex;
using MIVITIX.LIS.Reports;

using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Network.Tcp.Core;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private void DisposeOrderService()
        {
            // The field is read once into a local so that the null check and the Dispose call act
            // on the same reference, even if the field is reassigned in between.
            MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService service = orderService;
            // With no service assigned there is nothing to release, so the method returns without
            // error.
            if (service == null)
                return;
            service.Dispose();
        }
    }
}
