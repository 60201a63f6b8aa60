/*
 * Lets a user pick cases for one or more orders, requisitions, patients, standing orders or
 * billing transactions in a modal case grid, then saves the choice through the matching service.
 * Each method follows the same path: it materializes the ids, creates a disposable service from
 * the global provider, preloads current case ids only when exactly one id was given, and shows the
 * picker modally over the parent form. On OK, a single id has its cases replaced by the picked
 * set, while several ids are passed together with the picked ids to an add call. Service calls run
 * through Task.Run, so the UI thread is not blocked while they are awaited.
 */
using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Helpers
{
    public static class CaseHelper
    {
        /// <summary>
        /// Unlike the other methods, this one returns the dialog outcome to the caller; CasesIds is
        /// assigned only when the user confirms with OK.
        /// </summary>
        public static async Task<CasesPickerResult> SelectOrderCases(Form parent, IEnumerable<int> orderIds)
        {
            // The ids are materialized once, so the Count and First calls below do not enumerate
            // the caller's sequence again.
            var orderIdsList = orderIds.ToList();

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // With several orders there is no single set of existing cases to show, so the
                // picker starts empty. For example, ids [5] preload the cases of order 5, while
                // ids [5, 9] preload nothing.
                var caseIds = orderIdsList.Count == 1
                    ? await Task.Run(() => service.GetCasesByOrder(orderIdsList.First()).Select(c => c.Id).ToList())
                    : new List<int>();

                // The picker is built only after the preload finishes and is disposed when this
                // block exits, after any save.
                using (var picker = await CaseGridForm.CreateAsync(caseIds))
                {
                    var dialogResult = new CasesPickerResult
                    {
                        DialogResult = WinFormsHelpers.ShowDialogTracked(picker, parent)
                    };

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        // The picked ids are read while the picker is still alive, before the
                        // using block disposes it.
                        dialogResult.CasesIds = picker.GetCaseIds().ToList();

                        // A single order gets its cases set to exactly the picked list; several
                        // orders go through AddCases instead.
                        if (orderIdsList.Count == 1)
                            await Task.Run(() => service.SetOrderCases(orderIdsList.First(), dialogResult.CasesIds));
                        else
                            await Task.Run(() => service.AddCases(orderIdsList, dialogResult.CasesIds));
                    }

                    // The result is returned only after the save has been awaited, so the caller
                    // sees saved data.
                    return dialogResult;
                }
            }
        }

        public static async Task SelectRequisitionCases(Form parent, IEnumerable<int> requisitionIds)
        {
            var requisitionIdsList = requisitionIds.ToList();

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                // The same preload rule as for orders applies: case ids are fetched only for a
                // single requisition.
                var caseIds = requisitionIdsList.Count == 1
                    ? await Task.Run(() => service.GetCasesByRequisition(requisitionIdsList.First()).Select(c => c.Id).ToList())
                    : new List<int>();

                using (var picker = await CaseGridForm.CreateAsync(caseIds))
                {
                    // The return value is ignored here; the picker's own DialogResult property is
                    // checked instead.
                    WinFormsHelpers.ShowDialogTracked(picker, parent);
                    if (picker.DialogResult == DialogResult.OK)
                    {
                        if (requisitionIdsList.Count == 1)
                            await Task.Run(() => service.SetRequisitionCases(requisitionIdsList.First(), picker.GetCaseIds().ToList()));
                        else
                            await Task.Run(() => service.AddCases(requisitionIdsList, picker.GetCaseIds().ToList()));
                    }
                }
            }
        }

        public static async Task SelectPatientCases(Form parent, IEnumerable<int> patientIds)
        {
            var patientIdsList = patientIds.ToList();

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                // This patient call already yields ids, so no projection from case objects is
                // needed.
                var caseIds = patientIdsList.Count == 1
                    ? await Task.Run(() => service.GetCases(patientIdsList.First()).ToList())
                    : new List<int>();

                using (var picker = await CaseGridForm.CreateAsync(caseIds))
                {
                    WinFormsHelpers.ShowDialogTracked(picker, parent);
                    if (picker.DialogResult == DialogResult.OK)
                    {
                        if (patientIdsList.Count == 1)
                            await Task.Run(() => service.UpdateCases(patientIdsList.First(), picker.GetCaseIds().ToList()));
                        else
                            await Task.Run(() => service.AddCases(patientIdsList, picker.GetCaseIds().ToList()));
                    }
                }
            }
        }

        public static async Task SelectStandingOrderCases(Form parent, IEnumerable<int> patientIds)
        {
            var patientIdsList = patientIds.ToList();

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                // The standing order service also returns ids directly and is keyed by the same
                // patient ids passed in.
                var caseIds = patientIdsList.Count == 1
                    ? await Task.Run(() => service.GetCases(patientIdsList.First()).ToList())
                    : new List<int>();

                using (var picker = await CaseGridForm.CreateAsync(caseIds))
                {
                    WinFormsHelpers.ShowDialogTracked(picker, parent);
                    if (picker.DialogResult == DialogResult.OK)
                    {
                        if (patientIdsList.Count == 1)
                            await Task.Run(() => service.UpdateCases(patientIdsList.First(), picker.GetCaseIds().ToList()));
                        else
                            await Task.Run(() => service.AddCases(patientIdsList, picker.GetCaseIds().ToList()));
                    }
                }
            }
        }

        public static async Task SelectTransactionCases(Form parent, IEnumerable<int> transactionIds)
        {
            // The splash locks the parent while cases load. The finally block closes it even if a
            // service call or the dialog throws.
            SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                var transactionIdsList = transactionIds.ToList();

                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
                {
                    // The transaction service returns case DTOs rather than ids, and their Id
                    // values are projected for the picker below.
                    var caseIds = transactionIdsList.Count == 1
                        ? await Task.Run(() => service.GetTransactionCases(transactionIdsList.First()).ToList())
                        : new List<TransactionCaseDTO>();

                    using (var picker = await CaseGridForm.CreateAsync(caseIds.Select(c => c.Id).ToList()))
                    {
                        // The splash is closed before the dialog opens, so it does not sit over
                        // the modal picker.
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(picker, parent);

                        if (picker.DialogResult == DialogResult.OK)
                        {
                            // The splash is shown again while the picked cases are saved.
                            SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                            // Note the argument order: these transaction calls take the case ids
                            // first and the transaction ids second.
                            if (transactionIdsList.Count == 1)
                                await Task.Run(() => service.UpdateCasesFromTransaction(picker.GetCaseIds().ToList(), transactionIdsList.First()));
                            else
                                await Task.Run(() => service.AddCasesToTransaction(picker.GetCaseIds().ToList(), transactionIdsList));
                            // The splash is closed after a successful save, and the finally block
                            // then calls CloseSplash once more.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
