/*
 * Supplies reusable delegate targets for InvoiceInsuranceForm: grid column layouts for diagnosis
 * and physician lists, key selectors that return Id or OrderId, and checks on billing mode and
 * charge status. Each column method builds a one-property lambda with System.Linq.Expressions and
 * passes it to AddEditableColumn. Each call is chained on the configurator returned by the
 * previous one. Per-column builders and nested configurators are created on first use, bound to
 * DelegateCache.Instance and stored in static DelegateCache fields, so later calls reuse the same
 * delegate objects. SortPhysiciansByNpi is the only method here that drives a query, and it uses
 * ApplyPhysicianNpiSort as its primary sort layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing {

    internal partial class InvoiceInsuranceForm : ScannerForm {

        private sealed partial class DelegateCache {

            /// <summary>
            /// Adds three editable string columns rather than applying a sort: Code, Name and the
            /// inherited StatusFormatted, in that call order. Only the third column gets a builder,
            /// ApplyDiagnosisCodeSort, and that builder is the only difference from
            /// SortDiagnosisByName.
            /// </summary>
            internal void SortDiagnosisByCode(GridColumnConfigurator<DiagnosisGlassDTO> configurator) {
                // GetMethod is called without binding flags, so only a public Code getter matches.
                // If none exists it returns null, and Expression.Property then throws
                // ArgumentNullException when this method runs.
                System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<DiagnosisGlassDTO> withCode = configurator.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(DiagnosisGlassDTO).GetMethod("get_Code"))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                // Each lambda gets its own parameter object, made with the same resource-string
                // name as the first.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<DiagnosisGlassDTO> withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(DiagnosisGlassDTO).GetMethod("get_Name"))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                // StatusFormatted is looked up on LISDTO, public or non-public.
                // Expression.Property accepts this getter only when DiagnosisGlassDTO is LISDTO or
                // derives from it, and otherwise throws ArgumentException.
                System.Linq.Expressions.Expression<Func<DiagnosisGlassDTO, string>> statusExpression = System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(LISDTO).GetMethod("get_StatusFormatted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter});
                // The cached builder is null on first use, so a delegate bound to the shared
                // Instance is created and stored. Every later call passes that same object.
                Action<GridColumnBuilder2<DiagnosisGlassDTO, string>> statusColumn = DelegateCache.DiagnosisCodeSortAction2;
                if ((statusColumn == null)) {
                    statusColumn = new Action<GridColumnBuilder2<DiagnosisGlassDTO, string>>(DelegateCache.Instance.ApplyDiagnosisCodeSort);
                    DelegateCache.DiagnosisCodeSortAction2 = statusColumn;
                }
                // The remaining arguments pass null, false, Priority2.None and empty nullables, so
                // the status column differs from the other two only by its builder.
                withName.AddEditableColumn<string>(statusExpression, statusColumn, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
            }
            
            /// <summary>
            /// Builder for the diagnosis status column. It sets the caption and then, on the
            /// chained result, a default filter, both taken from resource strings.
            /// </summary>
            internal void ApplyDiagnosisCodeSort(GridColumnBuilder2<DiagnosisGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithDefaultFilter(ResourceStrings.GetString2(323052));
            }
            
            /// <summary>
            /// Builds the same Code, Name and StatusFormatted columns as SortDiagnosisByCode. Only
            /// the status builder differs: ApplyDiagnosisNameSort sets a caption but no default
            /// filter.
            /// </summary>
            internal void SortDiagnosisByName(GridColumnConfigurator<DiagnosisGlassDTO> configurator) {
                System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<DiagnosisGlassDTO> withCode = configurator.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(DiagnosisGlassDTO).GetMethod("get_Code"))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<DiagnosisGlassDTO> withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(DiagnosisGlassDTO).GetMethod("get_Name"))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                System.Linq.Expressions.Expression<Func<DiagnosisGlassDTO, string>> statusExpression = System.Linq.Expressions.Expression.Lambda<Func<DiagnosisGlassDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(LISDTO).GetMethod("get_StatusFormatted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter});
                // Uses its own static cache field, separate from the one in SortDiagnosisByCode,
                // because the two methods bind different builder methods.
                Action<GridColumnBuilder2<DiagnosisGlassDTO, string>> statusColumn = DelegateCache.DiagnosisGlassStringSetterCache04;
                if ((statusColumn == null)) {
                    statusColumn = new Action<GridColumnBuilder2<DiagnosisGlassDTO, string>>(DelegateCache.Instance.ApplyDiagnosisNameSort);
                    DelegateCache.DiagnosisGlassStringSetterCache04 = statusColumn;
                }
                withName.AddEditableColumn<string>(statusExpression, statusColumn, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
            }
            
            /// <summary>
            /// Uses the same caption resource as ApplyDiagnosisCodeSort, so both diagnosis status
            /// columns get the same heading and differ only by the default filter.
            /// </summary>
            internal void ApplyDiagnosisNameSort(GridColumnBuilder2<DiagnosisGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            
            /// <summary>
            /// Key selector that returns the required result's Id. A null argument throws
            /// NullReferenceException.
            /// </summary>
            internal int GetRequiredResultId(RequiredResultDTO result) {
                return result.Id;
            }
            
            /// <summary>
            /// Returns the invoice insurance Id. GetInvoiceId3 and GetInvoiceInsuranceKey return
            /// the same property, so all three yield identical keys.
            /// </summary>
            internal int GetInvoiceInsuranceId(InvoiceInsuranceDTO invoiceInsurance) {
                return invoiceInsurance.Id;
            }
            
            /// <summary>
            /// True only for BillingSystemStatus.Processed. Every other BillingMode value,
            /// Unprocessed included, gives false.
            /// </summary>
            internal bool IsBillingModeSystem(InvoiceInsuranceDTO invoiceInsurance) {
                return (invoiceInsurance.BillingMode == BillingSystemStatus.Processed);
            }
            
            internal int GetInvoiceId3(InvoiceInsuranceDTO invoiceInsurance) {
                return invoiceInsurance.Id;
            }
            
            /// <summary>
            /// Sets each entry's BillingMode to Unprocessed in place, through List.ForEach with the
            /// cached ResetBillingMode delegate. Afterwards IsBillingModeSystem is false for every
            /// entry. An empty list changes nothing, and a null list throws NullReferenceException.
            /// </summary>
            internal void ClearBillingModes(List<InvoiceInsuranceDTO> invoiceInsurances) {
                Action<InvoiceInsuranceDTO> resetBillingMode = DelegateCache.ClearBillingModeAction;
                if ((resetBillingMode == null)) {
                    resetBillingMode = new Action<InvoiceInsuranceDTO>(DelegateCache.Instance.ResetBillingMode);
                    DelegateCache.ClearBillingModeAction = resetBillingMode;
                }
                invoiceInsurances.ForEach(resetBillingMode);
            }
            
            /// <summary>
            /// Per-item action for ClearBillingModes. It can also be called directly on a single
            /// entry.
            /// </summary>
            internal void ResetBillingMode(InvoiceInsuranceDTO invoiceInsurance) {
                invoiceInsurance.BillingMode = BillingSystemStatus.Unprocessed;
            }
            
            /// <summary>
            /// Selector for the charge's own Id. GetChargeOrderId3 and GetChargeOrderKey2 return
            /// OrderId instead.
            /// </summary>
            internal int GetChargeId2(ChargeInsuranceDTO charge) {
                return charge.Id;
            }
            
            /// <summary>
            /// Enumerable.All stops at the first cancelled charge. It returns true for an empty
            /// Charges collection, so an entry with no charges counts as having none cancelled, and
            /// a null Charges throws ArgumentNullException. The predicate is stored in its static
            /// field on the first call through the ?? assignment.
            /// </summary>
            internal bool AllChargesNotCancelled(InvoiceInsuranceDTO invoiceInsurance) {
                return Enumerable.All<ChargeInsuranceDTO>(invoiceInsurance.Charges, DelegateCache.ChargeInsuranceBoolSelectorCache08 ?? (DelegateCache.ChargeInsuranceBoolSelectorCache08 = new Func<ChargeInsuranceDTO, bool>(DelegateCache.Instance.IsChargeNotCancelled)));
            }
            
            /// <summary>
            /// Any status value other than Cancelled counts as not cancelled.
            /// </summary>
            internal bool IsChargeNotCancelled(ChargeInsuranceDTO charge) {
                return (charge.ChargeStatus != BillingChargeStatus.Cancelled);
            }
            
            internal int GetInvoiceInsuranceKey(InvoiceInsuranceDTO invoiceInsurance) {
                return invoiceInsurance.Id;
            }
            
            /// <summary>
            /// Returns OrderId, exactly as GetChargeOrderKey2 does, so either one gives the same
            /// grouping or lookup key.
            /// </summary>
            internal int GetChargeOrderId3(ChargeInsuranceDTO charge) {
                return charge.OrderId;
            }
            
            internal int GetChargeOrderKey2(ChargeInsuranceDTO charge) {
                return charge.OrderId;
            }
            
            /// <summary>
            /// Selector for the ordering physician's Id.
            /// </summary>
            internal int GetOrderingPhysicianId(OrderingPhysicianDTO orderingPhysician) {
                return orderingPhysician.Id;
            }
            
            /// <summary>
            /// Sorts the physician query first by the column layout from ApplyPhysicianNpiSort,
            /// descending, then by the layout from OrderPhysiciansByName, also descending.
            /// ThenSortBy is called on the result of SortBy, so the NPI layout stays the primary
            /// key.
            /// </summary>
            internal void SortPhysiciansByNpi(IDtoQuery2<PhysicianDTO> query) {
                Action<GridColumnConfigurator<PhysicianDTO>> npiColumns = DelegateCache.PhysicianNpiSortAction;
                if ((npiColumns == null)) {
                    npiColumns = new Action<GridColumnConfigurator<PhysicianDTO>>(DelegateCache.Instance.ApplyPhysicianNpiSort);
                    DelegateCache.PhysicianNpiSortAction = npiColumns;
                }
                // The secondary configurator is cached inline with ??, the same first-use pattern
                // as the if block above.
                query.SortBy(npiColumns, ColumnSortOrder.Descending).ThenSortBy(DelegateCache.PhysicianNameSortAction ?? (DelegateCache.PhysicianNameSortAction = new Action<GridColumnConfigurator<PhysicianDTO>>(DelegateCache.Instance.OrderPhysiciansByName)), ColumnSortOrder.Descending);
            }
            
            /// <summary>
            /// Builds four editable string columns in call order: NPI, LastName, FirstName and the
            /// inherited ActiveDisplay. Unlike the diagnosis Code and Name lookups, these getter
            /// lookups also match non-public instance accessors.
            /// </summary>
            internal void ApplyPhysicianNpiSort(GridColumnConfigurator<PhysicianDTO> configurator) {
                System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PhysicianDTO> withNpi = configurator.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PhysicianDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PhysicianDTO).GetMethod("get_NPI", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PhysicianDTO> withLastName = withNpi.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PhysicianDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PhysicianDTO).GetMethod("get_LastName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PhysicianDTO> withFirstName = withLastName.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PhysicianDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(PhysicianDTO).GetMethod("get_FirstName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianDTO), ResourceStrings.GetString2(145935));
                // ActiveDisplay is read from LISDTO, so PhysicianDTO must be LISDTO or derive from
                // it for Expression.Property to accept the getter. This last column is the only
                // one given a builder, ApplyPhysicianActiveSort, which is cached in
                // PhysicianActiveSortAction.
                withFirstName.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<Func<PhysicianDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(LISDTO).GetMethod("get_ActiveDisplay", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic 
                                | System.Reflection.BindingFlags.Instance))
                            , new System.Linq.Expressions.ParameterExpression[] {
                                parameter}), DelegateCache.PhysicianActiveSortAction ?? (DelegateCache.PhysicianActiveSortAction = new Action<GridColumnBuilder2<PhysicianDTO, string>>(DelegateCache.Instance.ApplyPhysicianActiveSort)), null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
            }
            
            /// <summary>
            /// Sets only the caption, from the same resource id as the diagnosis status columns,
            /// and adds no default filter.
            /// </summary>
            internal void ApplyPhysicianActiveSort(GridColumnBuilder2<PhysicianDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
