/*
 * Lets the user choose documents for one or more orders, then prints or resends them while a
 * locked splash screen covers the parent form. Service calls run on the thread pool through
 * Task.Run, and each await resumes on the UI thread before the splash or dialog is touched. With
 * one order the picker is filled for that order and its selection is printed; with several, the
 * picker opens without a loaded list and its selection is resent.
 */
using App.Billing;
using AutoMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper.Execution;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using Order = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;
using DevExpress.XtraBars;
using LIS.Properties;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;


namespace LIS.Express.Helpers;

public static partial class ExpressDocumentHelper
{
    /// <summary>
    /// Being async void, it cannot be awaited by the caller, and an exception that escapes is
    /// raised on the UI synchronization context instead of being returned.
    /// </summary>
    public static async void ShowPickupDocumentFormulari(Form parentForm, IEnumerable<int> ordersIdColl)
    {
        // The sequence is read only once, here. An empty collection returns without showing a
        // splash or a dialog.
        var orderListId = ordersIdColl.ToList();
        if (orderListId.Any())
        {
            // This is true only for exactly one id. That case loads the picker list for the order;
            // any other count opens the picker without loading a list.
            var orderCount = orderListId.Count==1;
            SplashHelper.ShowSplashForm(parentForm, true, true, Language.Instance.X(L.Documents),
                null, false, false, ParentFormState.Locked);
            try
            {
                // Both services and the picker form are disposed when the try block ends, before
                // the finally block runs.
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<DocumentService>();
                using var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                    .Create<ClientService>();
                using var documentPickerExpressBasicEntityForm = new DocumentPickerForm();
                if (orderCount)
                {
                    var orderId = orderListId.First();
                    var evoiceList = await Task.Run(() => clientService.EvoiceListByOrderId(orderId));
                    var ret = await Task.Run(() => clientService.GetDocumentPickerListForOrder(orderId));
                    documentPickerExpressBasicEntityForm.LoadDocumentPickerList(ret);
                    // The splash closes before the modal dialog so it does not cover the picker.
                    // It reopens only while the chosen documents are processed.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(documentPickerExpressBasicEntityForm, parentForm) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(parentForm, true, true, Language.Instance.X(L.Documents),
                            Resources.SavingChanges, false, false, ParentFormState.Locked);
                        var printList = documentPickerExpressBasicEntityForm.GetAllPickerIds();
                        // Printing pairs the single order id with every id that the picker
                        // returns.
                        await Task.Run(() => documentService.RunPrintDocumentLogic(orderId,
                            printList.ToList()));
                        SplashHelper.CloseSplash(true);
                    }
                }
                else
                {
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(documentPickerExpressBasicEntityForm, parentForm) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(parentForm, true, true, Language.Instance.X(L.Documents),
                            Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // These ids come from the picker form, and resending is done in one call
                        // for the whole list.
                        var orderIdColl = documentPickerExpressBasicEntityForm
                            .GetAllPickerIds().ToList();
                        await Task.Run(()=>documentService.ResendDocuments(orderIdColl));
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            finally
            {
                // Also closes the splash when a service call throws.
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
