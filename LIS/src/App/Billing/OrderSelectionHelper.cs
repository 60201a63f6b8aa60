/*
 * Opens the modal billing and master-file editors used from order selection. Each editor either
 * shows only the records found for the chosen orders, patients or ids, or opens positioned on a
 * single record. The order-based editors load ids through a unit of work or a billing service, put
 * them in a set and pass the form a predicate over it. When nothing is found, they close the
 * splash screen, show the no-records message with a code and return false. Each Edit method closes
 * any splash screen before its dialog opens and returns form.Updated, so callers learn whether
 * data changed rather than how the dialog was closed; the pickers instead return the user's
 * selection on OK and null otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class OrderSelectionHelper
    {
        #region Forms Methods
        
        /// <summary>
        /// Opens the billing transactions form limited to the transactions the service returns for
        /// orderId, with its own splash screen covering the load.
        /// </summary>
        public static void ShowOrderTransactions(Form parent, int orderId)
        {
            IList<int> transactionIds;
            // The splash locks the parent while the transaction ids are fetched, and stays up
            // until the form has been built.
            SplashHelper.ShowSplashForm(parent, true, true, "Please wait", "Loading...", false, false, ParentFormState.Locked);

            using (var transactionService = GlobalConfiguration.Current.Services
                .Get<IProviderService>().Create<TransactionService>())
            {
                // An order with no transactions gives an empty list, which opens an empty form
                // rather than the no-records message used by the other editors.
                transactionIds = transactionService.GetTransactionsByOrder(orderId);

                // The form is created inside the service's using block, so the transaction service
                // is not disposed until the dialog has closed.
                using (var form = new BillingTransactionsForm(true,
                    cf => transactionIds.Contains(cf.Id), false, false, BillingTransactionsForm.FormKinds.Off, true, null))
                {
                    form.SetDefaultMode();

                    // Closed just before the modal call, since ShowDialogTracked blocks until the
                    // user closes the form.
                    SplashHelper.CloseSplash(true);

                    var dialogResult = WinFormsHelpers.ShowDialogTracked(
                        form,
                        parent);
                }
            }
        }
        #endregion

        /// <summary>
        /// The form receives a predicate that accepts only rows whose Id is in patientIds; unlike
        /// the order-based editors, no empty check is made here.
        /// </summary>
        internal static bool EditPatientSelection(Form parent, HashSet<int> patientIds)
        {
            using (var form = new PatientForm(cf => patientIds.Contains(cf.Id)))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Shows the shared no-records resource message with only an OK button; code is passed
        /// along with it so each caller's case can be told apart.
        /// </summary>
        public static void ShowNoRecordsMessage(Form parent, string code)
        {
            MessageDialogs.ShowMessage(
                () => Resources.CreateInvoiceNotRecordFoundMessage,
                default(ReviewStage),
                MessageBoxButtons.OK,
                "",
                parent,
                code);
        }
        
        /// <summary>
        /// Collects the distinct test definitions ordered across orderIds, leaving out cancelled
        /// order tests, and opens the test details form on just those.
        /// </summary>
        internal static bool EditOrderTestSelection(Form parent, IList<int> orderIds)
        {
            HashSet<int> testIds;
            using (var unitOfWork = GlobalConfiguration.Current.Services
                .Get<ISqlProviderService>().Create())
            {
                // For orders 1 and 2 holding tests 5 (cancelled) and 7, and 7 and 9, the set is
                // {7, 9}; the HashSet constructor runs the query here, while the unit of work is
                // still open.
                testIds = new HashSet<int>(unitOfWork.GetRepository<Order>().GetAll(false).Where(order => orderIds.Contains(order.Id)).SelectMany(order => order.Tests).Where(test => !test.Cancelled).Select(test => test.TestId).Distinct());
            }

            // Also reached when orderIds is empty or none of its orders exist; no dialog opens and
            // false is returned.
            if (testIds.Count == 0)
            {
                SplashHelper.CloseSplash(true);
                ShowNoRecordsMessage(parent, "000003");
                return false;
            }

            using (var form = new TestDetailsForm(cf => testIds.Contains(cf.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);

                return (form.Updated);
            }
        }
        
        internal static bool EditIdSelection(Form parent, IList<int> patientIds)
        {

            using (var form = new BillingRuleEditForm())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Loads the additional fees for the orders through the fee service; the form is built
        /// inside the service's using block, so the service stays open for the whole dialog.
        /// </summary>
        internal static bool EditAdditionalFees(Form parent, IList<int> orderIds)
        {
            using (var feeService = GlobalConfiguration.Current.Services
                .Get<IProviderService>().Create<AditionalFeeService>())
            {
                // Distinct drops repeated fee entities as judged by their equality, and ToList
                // fixes the result so the Any check and the form see the same rows.
                var fees = feeService.GetAdditionalFeeEntityByOrder(orderIds.ToArray()).Distinct().ToList();

                if (!fees.Any())
                {
                    SplashHelper.CloseSplash(true);
                    ShowNoRecordsMessage(parent, "0000002");
                    return false;
                }

                // AsQueryable wraps the in-memory list, so the form works over the fees already
                // loaded.
                using (var form = new AdditionalFeeForm(fees.AsQueryable()))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, parent);
                    return (form.Updated);
                }
            }
        }
        
        /// <summary>
        /// Returns null when the dialog ends with anything other than OK, so callers must check for
        /// null before using the ids.
        /// </summary>
        internal static IEnumerable<int> SelectIds(Form parent)
        {
            using (var selectionForm = new AdditionalFeeSelectionForm())
            {
                return WinFormsHelpers.ShowDialogTracked(selectionForm, parent) !=
                       DialogResult.OK
                    ? null
                    : selectionForm.GetSelectedIds();
            }
        }
        
        /// <summary>
        /// Gathers the distinct procedure ids recorded on the chosen orders and opens the procedure
        /// form filtered to them.
        /// </summary>
        internal static bool EditProcedureSelection(Form parent, IList<int> orderIds)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services
                .Get<ISqlProviderService>().Create())
            {
                // ToArray loads the matching orders first, so the Procedures() extension runs on
                // loaded entities instead of inside the database query.
                var orderProcedureIds = unitOfWork.GetRepository<Order>().GetAll(false).Where(
                    order => orderIds.Contains(order.Id)).ToArray().SelectMany(order => order.Procedures().Select(procedure => procedure.ProcedureId)).Distinct();

                // Building the set enumerates the deferred Distinct at this point, and gives the
                // form's predicate a set lookup for each row.
                var procedureIds = new HashSet<int>(orderProcedureIds);

                if (procedureIds.Count == 0)
                {
                    SplashHelper.CloseSplash(true);
                    ShowNoRecordsMessage(parent, "211466000");
                    return false;
                }

                using (var form = new ProcedureForm(cf => procedureIds.Contains(cf.Id)))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, parent);

                    return (form.Updated);
                }
            }
        }
        
        /// <summary>
        /// Same flow as EditProcedureSelection, using the organism ids recorded on the orders.
        /// </summary>
        internal static bool EditOrganismSelection(Form parent, IList<int> orderIds)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services
                .Get<ISqlProviderService>().Create())
            {
                var orderOrganismIds = unitOfWork.GetRepository<Order>().GetAll(false).Where(
                    order => orderIds.Contains(order.Id)).ToArray().SelectMany(order => order.Organisms().Select(organism => organism.OrganismId)).Distinct();

                var organismIds = new HashSet<int>(orderOrganismIds);

                if (organismIds.Count == 0)
                {
                    SplashHelper.CloseSplash(true);
                    ShowNoRecordsMessage(parent, "000000-233");
                    return false;
                }

                using (var form = new OrganismEditForm(cf => organismIds.Contains(cf.Id)))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, parent);

                    return (form.Updated);
                }
            }
        }
        
        /// <summary>
        /// Same flow, taking the antibiotic of each sensitivity on the orders, so an antibiotic
        /// tested on several orders appears once.
        /// </summary>
        internal static bool EditAntibioticSelection(Form parent, IList<int> orderIds)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services
                .Get<ISqlProviderService>().Create())
            {
                var orderAntibioticIds = unitOfWork.GetRepository<Order>().GetAll(false).Where(
                    order => orderIds.Contains(order.Id)).ToArray().SelectMany(order => order.Sensitivities().Select(sensitivity => sensitivity.AntibioticId)).Distinct();

                var antibioticIds = new HashSet<int>(orderAntibioticIds);

                if (antibioticIds.Count == 0)
                {
                    SplashHelper.CloseSplash(true);
                    ShowNoRecordsMessage(parent, "00323733");
                    return false;
                }

                using (var form = new AntibioticEditForm(cf => antibioticIds.Contains(cf.Id)))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, parent);

                    return (form.Updated);
                }
            }
        }
        
        /// <summary>
        /// Opens the sensitivity form with no filter, so none of its rows are excluded.
        /// </summary>
        internal static bool EditSelectionDialog(Form parent, IList<int> orderIds)
        {
            using (var form = new SensitivityEditForm())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                return (form.Updated);
            }
        }

        /// <summary>
        /// The ids come straight from the caller, so only the empty check runs before the form
        /// opens; no database lookup happens here.
        /// </summary>
        internal static bool EditSensitivitySelection(Form parent, IList<int> sensitivityIds)
        {
            if (!sensitivityIds.Any())
            {
                SplashHelper.CloseSplash(true);
                ShowNoRecordsMessage(parent, "000062490");
                return false;
            }

            using (var form = new SensitivityEditForm(cf => sensitivityIds.Contains(cf.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Passes selectedIds and 0 to the diagnosis picker and returns its selection on OK, or
        /// null when the dialog ends any other way.
        /// </summary>
        public static IEnumerable<int> PickIds(Form parent, IEnumerable<int> selectedIds)
        {
            using (var form = new DiagnosisPickerForm(selectedIds, 0))
            {
                if (WinFormsHelpers.ShowDialogTracked(form, parent) == DialogResult.OK)
                {
                    return form.GetSelectedIds();
                }
            }

            return null;
        }
        
        /// <summary>
        /// Returns the chosen modifiers on OK and null otherwise.
        /// </summary>
        public static IEnumerable<ModifierDTO> PickModifiers(Form parent)
        {
            using (var form = new ModifierSelectionForm())
            {
                if (WinFormsHelpers.ShowDialogTracked(form, parent) ==
                    DialogResult.OK)
                {
                    // ToList reads the selection while the form is still alive, before the using
                    // block disposes it.
                    return form.GetSelectedModifiers().ToList();
                }
            }
            return null;
        }
        
        /// <summary>
        /// Edits one billing charge in the filters form, given the charge, an id and the billing
        /// type, and returns whether the form reports an update.
        /// </summary>
        public static bool EditBillingCharge(Form parent, BillingCharge billingCharge, int id, BillingType billingType)
        {
            using (var form = new BillingGridFilters(billingCharge, id, billingType))
            { 
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Opens the age selection form for id, which may be null.
        /// </summary>
        public static bool EditOptionalId(Form parent, int? id)
        {
            using (var form = new AgeSelectionForm(id))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }


        /// <summary>
        /// Each ById editor opens an unfiltered form, moves it to the given record and then shows
        /// it; the record must be chosen before ShowDialogTracked, because that call blocks until
        /// the form closes.
        /// </summary>
        internal static bool EditOrderEntryById(Form parent, int id)
        {
            using (var form = new TestDetailsForm())
            {
                SplashHelper.CloseSplash(true);
                // Here the id selects a page of the dialog host rather than a grid row.
                form.DialogHost.SelectPage(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the additional fee form, selecting the grid row with this id.
        /// </summary>
        internal static bool EditAdditionalFeeById(Form parent, int id)
        {
            using (var form = new AdditionalFeeForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the procedure form.
        /// </summary>
        internal static bool EditProcedureById(Form parent, int id)
        {
            using (var form = new ProcedureForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the travel fee form.
        /// </summary>
        internal static bool EditRecordById(Form parent, int id)
        {
            using (var form = new TravelFeeForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the organism form.
        /// </summary>
        internal static bool EditOrganismById(Form parent, int id)
        {
            using (var form = new OrganismEditForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the sensitivity form.
        /// </summary>
        internal static bool EditSensitivityById(Form parent, int id)
        {
            using (var form = new SensitivityEditForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
        
        /// <summary>
        /// Same ById flow for the billing rule form; the result is form.Updated as with every other
        /// editor.
        /// </summary>
        internal static bool EditIdentifierById(Form parent, int id)
        {
            using (var form = new BillingRuleEditForm())
            {
                SplashHelper.CloseSplash(true);
                form.Content.SetSelectedRow(id);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(
                    form,
                    parent);

                return (form.Updated);
            }
        }
    }
}
