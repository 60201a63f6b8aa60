/*
 * Lets the user pick documents in a modal picker and link them to one or several orders or
 * patients. Each method materializes the ids, locks the parent form behind a splash, creates its
 * services from the provider, and for a single id loads candidate documents on a background thread
 * into the picker. The splash is closed before the dialog opens. On OK a saving splash is shown
 * while the chosen ids are stored off the UI thread. The order path then runs
 * ProcessOrderDocumentsAsync when patient ids are supplied.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using App.Billing;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {
        /// <summary>
        /// Returns void, so callers cannot await it; control returns to them at the first await
        /// that yields, and the rest continues later.
        /// </summary>
        public static async void AttachOrderDocuments(IEnumerable<int> orderIds, Form parentForm, IEnumerable<int> patientIds)
        {
            // Materialized once so Any, Count and First do not enumerate the caller's sequence
            // again.
            var ids = orderIds.ToList();
            if (!ids.Any())
            {
                return;
            }

            // Exactly one id selects per-order loading and saving; two or more use the batch save.
            var isSingle = ids.Count == 1;
            SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                // These using declarations dispose the services and picker when the try block
                // ends, before the finally block runs.
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
                using var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
                using var picker = new DocumentPickerForm();

                if (isSingle)
                {
                    var orderId = ids.First();
                    // Task.Run keeps the blocking service call off the UI thread, and the await
                    // resumes where the picker can be filled.
                    var documents = await Task.Run(() => documentService.GetPatientDocumentsForOrder(orderId));

                    picker.SetDocuments(documents);
                    // Closed before the modal dialog so the dialog is not covered by the loading
                    // splash.
                    SplashHelper.CloseSplash(true);
                    // Any result other than OK skips saving, and the finally block still clears
                    // the splash.
                    if (WinFormsHelpers.ShowDialogTracked(picker, parentForm) == DialogResult.OK)
                    {
                        var documentIds = picker.GetAllPickerIds();

                        SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // For order 42 with picked ids 5 and 7, both ids go to the service in a
                        // single call for that order.
                        await Task.Run(() => orderService.AssignDocumentToOrder(orderId, documentIds));

                        if (patientIds != null && patientIds.Any())
                        {
                            // Gets the caller's original orderIds sequence, not the materialized
                            // list.
                            await ProcessOrderDocumentsAsync(orderIds, patientIds);
                        }

                        SplashHelper.CloseSplash(true);
                    }
                }
                else
                {
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(picker, parentForm) == DialogResult.OK)
                    {
                        // Materialized before the lambda captures it, so the background call
                        // receives a fixed list.
                        var documentIds = picker.GetAllPickerIds().ToList();

                        SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        await Task.Run(() => orderService.AssignDocumentToOrders(ids, documentIds));

                        if (patientIds != null && patientIds.Any())
                        {
                            await ProcessOrderDocumentsAsync(orderIds, patientIds);
                        }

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

        public static async void AttachPatientDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            // Holds patient ids here, despite the parameter name.
            var ids = entityIds.ToList();
            if (!ids.Any())
            {
                return;
            }

            var isSingle = ids.Count == 1;
            SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
                using var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                using var picker = new DocumentPickerForm();

                if (isSingle)
                {
                    var patientId = ids.First();
                    // Two steps: the ids returned for this patient become the input of the
                    // document query that follows.
                    var unidentifiedIds = await Task.Run(() => patientService.GetUnidentified(patientId));

                    var documents = await Task.Run(() => documentService.GetPatientDocumentsForIdentification(unidentifiedIds));

                    picker.SetDocuments(documents);
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(picker, parentForm) == DialogResult.OK)
                    {
                        var documentIds = picker.GetAllPickerIds();

                        SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // Saves the picked documents for the single patient only.
                        await Task.Run(() => patientService.AssociatePatientDocuments(patientId, documentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
                else
                {
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(picker, parentForm) == DialogResult.OK)
                    {
                        var documentIds = picker.GetAllPickerIds();

                        SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // The batch call receives every patient id with the same document list, so
                        // patients 3 and 4 with document 9 send one request covering both.
                        await Task.Run(() => patientService.AssociatePatientsDocuments(ids, documentIds.ToList()));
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
