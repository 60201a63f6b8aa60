/*
 * Handles cell-level behaviour of the invoice grid on this form. It checks an edit against the
 * other columns of the same row, passes changed cell values to row-selection subscribers, and
 * paints cells yellow when required billing data is empty. It also swaps the predicates used to
 * filter charges and invoices. Separately, it queues background order and billing jobs for each
 * invoice according to its job status, and builds checksum strings from a charge's editable fields
 * or from the identities of an invoice's charges. The filter handlers store the chosen predicate
 * in the form's chargeFilter or invoiceFilter field before refreshing the grids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Checks a proposed value for one of four fixed columns together with the row's current
        /// values in the other three. If the collector then reports any grouped column names for
        /// int values, the returned options are disabled and carry a message. Otherwise a default
        /// QueryOptions is returned unchanged.
        /// </summary>
        private QueryOptions ValidateCellEdit(object sender, int rowHandle, string fieldName, object value)
        {
            NotEqualsValueFilter filter = new NotEqualsValueFilter();
            // ExcludedValue serves two purposes. It removes the edited column from the list below,
            // and it is reused at the end as the key under which the new value is added.
            filter.ExcludedValue = fieldName;
            IEnumerable<string> otherColumns = new string[] { ResourceStrings.GetString2(346693), ResourceStrings.GetString2(346714), ResourceStrings.GetString2(346735), ResourceStrings.GetString2(346756) }.Where(new Func<string, bool>(filter.IsNotExcludedValue));
            GridColumnValueCollector collector = new GridColumnValueCollector(sender as GridView, rowHandle);
            foreach (string column in otherColumns)
            {
                // Gathers each remaining column's value in this row from the grid, through the
                // int-typed collector call.
                collector.AddNonDefaultColumnValue<int>(column);
            }
            // The proposed value is not in the grid cell yet, so it is added by hand. This lets
            // the check see the row as it would look after the edit, rather than the old cell
            // value.
            collector.AddColumnValue(filter.ExcludedValue, value);
            QueryOptions result = new QueryOptions();
            if (collector.GetGroupedColumnNames<int>().Any())
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(344261);
            }
            return result;
        }

        /// <summary>
        /// Unboxes e.Value to int and raises rowSelectedHandlers with the form as sender. A value
        /// of another type throws InvalidCastException, and a null value throws
        /// NullReferenceException during unboxing.
        /// </summary>
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // With no subscribers the change is ignored.
            if (rowSelectedHandlers != null)
            {
                rowSelectedHandlers(this, (int)e.Value);
            }
        }

        /// <summary>
        /// Chooses per invoice from its JobStatus. For status 0 or 1, an existing job is processed
        /// by id; otherwise status 0 queues a combined order-creation and billing job, and status 1
        /// queues a billing-only job. Status 2 always queues billing without checking for an
        /// existing job, and status 3 does nothing. Any other status throws, which stops the loop:
        /// earlier invoices stay queued and later ones are never reached.
        /// </summary>
        private void QueueOrderJobs(List<InvoiceInsuranceDTO> invoices)
        {
            foreach (InvoiceInsuranceDTO invoice in invoices)
            {
                switch (invoice.JobStatus)
                {
                    case 0:
                        if (HangfireBackgroundService.ExistOrderJob(invoice.Id))
                        {
                            // ProcessOrders takes an array, so each invoice is handed over alone
                            // as a one-element array.
                            HangfireBackgroundService.ProcessOrders(new int[]
                            {
                                invoice.Id
                            });
                        }
                        else
                        {
                            // The service is disposed when the using block ends. Both parameter
                            // objects are therefore filled from mainTab inside the block, before
                            // disposal.
                            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            {
                                OrderMainTabDTO mainTab = orderService.GetMainTabDTO(invoice.Id);
                                OrderCreationParameter creationParameter = new OrderCreationParameter();
                                creationParameter.Id = invoice.Id;
                                // Each connection string is looked up from its named profile every
                                // time it is needed. The creation and billing parameters use the
                                // same two profile names.
                                creationParameter.LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString;
                                creationParameter.HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString;
                                creationParameter.OrderMainTab = mainTab;
                                // The order is queued as new rather than as an update. Whether a
                                // document is created is read from the general settings when the
                                // job is queued.
                                creationParameter.IsUpdate = false;
                                creationParameter.CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments;
                                creationParameter.UserId = UserAuthenticator.CurrentUserId;
                                OrderBillingParameter billingParameter = new OrderBillingParameter();
                                billingParameter.Id = invoice.Id;
                                billingParameter.LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString;
                                billingParameter.HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString;
                                // Copies the header billing status from the freshly loaded main
                                // tab, so the billing job starts from the state the order service
                                // reported.
                                billingParameter.HeaderBillingStatus = mainTab.BillingStatus;
                                bool orderEnqueued = HangfireBackgroundService.EnqueueOrderJob(creationParameter, billingParameter);
                            }
                        }
                        break;
                    case (OrderRequisitionStatus)1:
                        if (HangfireBackgroundService.ExistOrderJob(invoice.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new int[]
                            {
                                invoice.Id
                            });
                        }
                        else
                        {
                            bool billingEnqueued = HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                            {
                                Id = invoice.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                            });
                        }
                        break;
                    case (OrderRequisitionStatus)2:
                        // Unlike statuses 0 and 1, this branch does not call ExistOrderJob first.
                        HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                        {
                            Id = invoice.Id,
                            LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                            HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                        });
                        break;
                    // Case labels in C# are not ordered, so status 3 still reaches its own break
                    // even though it is listed after default.
                    default:
                        throw new ArgumentOutOfRangeException();
                    case (OrderRequisitionStatus)3:
                        break;
                }
            }
        }

        /// <summary>
        /// Fills eight slots from the charge and formats them with a stored format string, then
        /// hashes the resulting text. Missing physician or diagnosis references become null
        /// entries, and string.Format renders null arguments as empty text. For example, a
        /// physician with Id 12 and no first diagnosis give 12 and an empty slot. The checksum
        /// changes whenever any of the eight values changes.
        /// </summary>
        private string ComputeChargeChecksum(ChargeInsuranceDTO charge)
        {
            string format = ResourceStrings.GetString2(344347);
            object[] values = new object[8];
            OrderingPhysicianDTO physician = charge.OrderingPhysician;
            values[0] = physician != null ? new int?(physician.Id) : null;
            DiagnosisInsuranceDTO diagnosis1 = charge.Diagnosis1;
            values[1] = diagnosis1 != null ? new int?(diagnosis1.Id) : null;
            values[2] = charge.Diagnosis2 != null ? new int?(charge.Diagnosis2.Id) : null;
            DiagnosisInsuranceDTO diagnosis3 = charge.Diagnosis3;
            values[3] = diagnosis3 != null ? new int?(diagnosis3.Id) : null;
            DiagnosisInsuranceDTO diagnosis4 = charge.Diagnosis4;
            values[4] = diagnosis4 != null ? new int?(diagnosis4.Id) : null;
            values[5] = charge.Modifier;
            values[6] = charge.Price;
            values[7] = charge.NumberOfUnits;
            // The string passed to GetCheckSum depends on the format string laying out all eight
            // slots. A slot the format does not reference would not affect the result.
            return Checksum.GetCheckSum(string.Format(format, values));
        }

        /// <summary>
        /// Appends one formatted piece per charge, built from its charge, CPT code and order
        /// identifiers, then hashes the combined text once. Because pieces are joined in
        /// enumeration order, the same charges in a different order yield different text. A null
        /// Charges collection throws when the foreach begins.
        /// </summary>
        private string ComputeInvoiceChecksum(InvoiceInsuranceDTO invoice)
        {
            string text = string.Empty;
            foreach (ChargeInsuranceDTO charge in invoice.Charges)
            {
                text += string.Format(ResourceStrings.GetString2(340636), charge.ChargeId, charge.CptCodeId, charge.OrderId);
            }
            return Checksum.GetCheckSum(text);
        }

        /// <summary>
        /// Runs once per cell during styling and chooses a check by column name. Columns listed in
        /// headerTexts share the address check, and each remaining named column has its own check.
        /// A cell is painted yellow only when its row is not selected, so the selection appearance
        /// is left alone. Most checks count a value as missing only when Billing and requiredInfo
        /// both exist and the matching required flag is set.
        /// </summary>
        private void HighlightMissingFields(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (headerTexts.Contains(e.Column.FieldName))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                // This is a hard cast, so a row that is not an InvoiceInsuranceDTO throws
                // InvalidCastException. A null row throws NullReferenceException at the Billing
                // access below.
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.InsuredAddress)
                        {
                            // For these columns the result comes from the precomputed
                            // MissingAddress flag on Billing, not from the cell text.
                            isMissing = invoice.Billing.MissingAddress;
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(344503))
            {
                // This column tests the cell's own value with no required-info condition. Both
                // null and an empty ToString result count as missing.
                string fieldName = e.Column.FieldName;
                bool isSelected = view.IsRowSelected(e.RowHandle);
                object cellValue = view.GetRowCellValue(e.RowHandle, fieldName);
                if (!isSelected)
                {
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(18080))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.OrderingPhysician)
                        {
                            isMissing = string.IsNullOrEmpty(invoice.Physicians);
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(344528))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                // The payer check ignores requiredInfo's flags. It marks the cell when Billing is
                // null, or when Billing and requiredInfo exist and the bill type is multi-payer.
                // For example, a row with no Billing and an empty PayerName turns yellow.
                if ((invoice.Billing != null && invoice.Billing.requiredInfo != null && invoice.Billing.BillTypeMultiPayer) || invoice.Billing == null)
                {
                    isMissing = string.IsNullOrEmpty(invoice.PayerName);
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(107069))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.PatientGender)
                        {
                            isMissing = string.IsNullOrEmpty(invoice.PatientGender);
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(161012))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.PatientBirthdate)
                        {
                            isMissing = string.IsNullOrEmpty(invoice.BirthDate);
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(344547))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.InsuranceId)
                        {
                            // Reads the insurance id from Billing rather than from a field on the
                            // invoice row.
                            isMissing = string.IsNullOrEmpty(invoice.Billing.InsurancedID);
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            else if (e.Column.FieldName == ResourceStrings.GetString2(344588))
            {
                bool isSelected = view.IsRowSelected(e.RowHandle);
                InvoiceInsuranceDTO invoice = (InvoiceInsuranceDTO)view.GetRow(e.RowHandle);
                bool isMissing = false;
                if (invoice.Billing != null)
                {
                    if (invoice.Billing.requiredInfo != null)
                    {
                        if (invoice.Billing.requiredInfo.InsuranceGroup)
                        {
                            isMissing = string.IsNullOrEmpty(invoice.Billing.InsuranceGroup);
                        }
                    }
                }
                if (!isSelected && isMissing)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// All keeps every charge, 0 keeps charges with a non-zero price, and any other value keeps
        /// zero-price charges. Each delegate is created once and stored in its DelegateCache2
        /// field, so later selections reuse the same instance.
        /// </summary>
        private void ApplyChargesFilter(object sender, SelectedValueEventArgs e)
        {
            ChargesFilters filter = (ChargesFilters)e.SelectedValue;
            if (filter == ChargesFilters.All)
            {
                chargeFilter = DelegateCache2.IsChargeBillable ?? (DelegateCache2.IsChargeBillable = new Func<ChargeInsuranceDTO, bool>(DelegateCache2.Instance.AlwaysIncludeCharge));
            }
            else if (filter == 0)
            {
                chargeFilter = DelegateCache2.IsChargeActive ?? (DelegateCache2.IsChargeActive = new Func<ChargeInsuranceDTO, bool>(DelegateCache2.Instance.HasNonZeroPrice));
            }
            else
            {
                chargeFilter = DelegateCache2.IsChargeSubmittable ?? (DelegateCache2.IsChargeSubmittable = new Func<ChargeInsuranceDTO, bool>(DelegateCache2.Instance.HasZeroPrice));
            }
            // The chosen predicate is handed to chargeGrid2 as a one-element array.
            chargeGrid2.AddFilters(new Func<ChargeInsuranceDTO, bool>[]
            {
                chargeFilter
            });
            // The grid layout is saved before every row is unselected.
            expressGrid.SaveLayout(false);
            expressGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Value 3 selects a cached delegate that includes every invoice. Any other value gets a
        /// fresh state object holding that MissingType, and the delegate is bound to it, so each
        /// selection creates a new closure that keeps its own type. After the filter is set, a
        /// refresh is scheduled, expressGrid is cleared and the quantity total is updated.
        /// </summary>
        private void ApplyMissingTypeFilter(object sender, SelectedValueEventArgs e)
        {
            MissingTypeFilterState state = new MissingTypeFilterState();
            state.MissingType = (MissingTypes)e.SelectedValue;
            if (state.MissingType == (MissingTypes)3)
            {
                invoiceFilter = DelegateCache2.IsInvoiceReady ?? (DelegateCache2.IsInvoiceReady = new Func<InvoiceInsuranceDTO, bool>(DelegateCache2.Instance.AlwaysIncludeInvoice));
            }
            else
            {
                invoiceFilter = new Func<InvoiceInsuranceDTO, bool>(state.HasMissingType);
            }
            ScheduleRefresh();
            expressGrid.Clear();
            UpdateQuantityTotal(sender);
        }

        /// <summary>
        /// Wraps ResetSelections in an Action and passes it to InvokeOnUiThread3, rather than
        /// calling ResetSelections directly.
        /// </summary>
        private void ScheduleRefresh()
        {
            InvokeOnUiThread3(new Action(ResetSelections));
        }
    }
}
