/*
 * Builds grid column layouts and one sort order for bill-type and payer records, using a nested
 * cache of delegates. Each layout method adds Code, Name and ActiveDisplay as editable columns,
 * and gives the ActiveDisplay column a callback that sets its caption from a resource string. The
 * lookup methods add only Code and Name, as plain columns. Callbacks are bound to the shared
 * Instance and stored in static fields the first time they are needed. The payer sort passes two
 * of the layout methods as its sort keys, and both keys sort descending.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots start out null. The methods below fill a slot with `slot ??
            /// (slot = Instance.Method)`, so the method-group conversion runs only on the first
            /// call. Every later call passes the stored delegate instead of creating a new one.
            /// </summary>
            public static Action<GridColumnBuilder2<TestItem, string>> AddActiveDisplaySort;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO, string>> AdditionalFeeCodeSortCache;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO, string>> AdditionalFeeDisplaySortCache;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO>> AdditionalFeeSetter;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO>> AdditionalFeeSetterTwo;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeCodeSetter;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeNameSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeFilter;
            public static Action<GridColumnConfigurator<TestItem>> CodeSortHandler;
            public static Action<GridColumnConfigurator<TestItem>> CodeThenSortHandler;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthFilter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameFilter;
            public static Func<global::MIVITIX.Core.DataTransferObjects.Billing.CptCodes.M2MBillingCptCodeModifierRuleDTO, bool> InactiveModifierPredicate;
            public static Action<GridColumnConfigurator<Organism2>> ItemCodeNameSortCache;
            public static Action<GridColumnBuilder2<Organism2, string>> ItemDisplayOrderCache;
            public static Action<GridColumnBuilder2<Organism2, string>> ItemDisplaySortCache;
            public static Action<GridColumnConfigurator<Organism2>> ItemThenCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameFilter;
            public static Action<GridColumnBuilder2<ModifierDTO, string>> ModifierActiveDisplayFilter;
            public static Action<GridColumnBuilder2<ModifierDTO, string>> ModifierActiveFilter;
            public static Action<GridColumnConfigurator<ModifierDTO>> ModifierSecondarySorter;
            public static Action<GridColumnConfigurator<ModifierDTO>> ModifierSetter;
            public static Action<GridColumnBuilder2<TestItem, string>> OrActiveDisplaySort;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientCodeSorter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientNameSorter;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerCodeSetter;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerCodeSorter;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerNameSetter;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerNameSorter;
            public static Action<GridColumnConfigurator<TestPanel>> ProcedureRecordSetter, ProcedureRecordSetterTwo;
            public static Action<GridColumnBuilder2<TestPanel, string>> ProcedureRecordTextSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> ResultTextSetterEight;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities.SensitivityDTO, string>> SensitivityTextSetterThree;
            /// <summary>
            /// This is the single receiver that every delegate created in this file is bound to.
            /// Because it is readonly, the target of those delegates never changes after the static
            /// initializer runs.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Adds three editable columns in a fixed order, Code, Name, then ActiveDisplay, with
            /// each call chained on the configurator that the previous call returns. All three
            /// calls pass the same defaults: no options, Priority2.None, and no format or mask
            /// type. Only ActiveDisplay gets a builder callback.
            /// </summary>
            internal void ApplyBillTypeCodeFilter(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                // On the first call BillTypeCodeSetter is null, so the third column's builder is
                // created from SetBillTypeCodeDisplay and stored. Later calls reuse that same
                // delegate.
                configurator
                    .AddEditableColumn<string>(o => o.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.ActiveDisplay, BillTypeCodeSetter ?? (BillTypeCodeSetter = Instance.SetBillTypeCodeDisplay), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// This is the caption callback for the bill-type ActiveDisplay column. It asks
            /// ResourceStrings.GetString2 for resource 13842 each time a column is configured, so
            /// the caption is whatever that lookup returns at that moment.
            /// </summary>
            internal void SetBillTypeCodeDisplay(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three-column layout as ApplyBillTypeCodeFilter, but caches its caption
            /// callback in BillTypeNameSetter instead. The two methods therefore hold separate
            /// delegates that set the same caption.
            /// </summary>
            internal void ApplyBillTypeCodeNameFilter(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(o => o.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.ActiveDisplay, BillTypeNameSetter ?? (BillTypeNameSetter = Instance.SetBillTypeNameDisplay), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the same resource caption as SetBillTypeCodeDisplay. It is a separate method so
            /// that BillTypeNameSetter has its own target.
            /// </summary>
            internal void SetBillTypeNameDisplay(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds a lookup layout with only Code and Name, using AddColumn with every optional
            /// argument null. There is no ActiveDisplay column and no caption callback.
            /// </summary>
            internal void BuildBillTypeLookup(GridConfigurator<BillTypeDTO> configurator)
            {
                configurator
                    .AddColumn<string>(o => o.Code, null, null, null, null)
                    .AddColumn<string>(o => o.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders a payer query by two keys, each given as a column-configurator delegate
            /// rather than a property selector. ApplyPayerCodeFilter is passed to SortBy and
            /// ApplyPayerNameFilter to ThenSortBy, both as ColumnSortOrder.Descending. Because
            /// ThenSortBy is chained on the result of SortBy, the code-filter key is the primary
            /// key and the name-filter key is the secondary one.
            /// </summary>
            internal void ApplyPayerSort(IDtoQuery2<PayerDTO> query)
            {
                // PayerCodeSorter and PayerNameSorter are filled on the first call, bound to
                // Instance. Repeated sorts then pass the same two delegate objects.
                query
                    .SortBy(PayerCodeSorter ?? (PayerCodeSorter = Instance.ApplyPayerCodeFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerNameSorter ?? (PayerNameSorter = Instance.ApplyPayerNameFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Builds the payer version of the three editable-column layout. Its ActiveDisplay
            /// caption callback is cached in PayerCodeSetter, and it is also used as the primary
            /// sort key in ApplyPayerSort.
            /// </summary>
            internal void ApplyPayerCodeFilter(GridColumnConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(o => o.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.ActiveDisplay, PayerCodeSetter ?? (PayerCodeSetter = Instance.SetPayerCodeDisplay), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the payer ActiveDisplay caption from resource 13842, the same lookup the
            /// bill-type callbacks use.
            /// </summary>
            internal void SetPayerCodeDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same payer layout as ApplyPayerCodeFilter, with its own caption delegate
            /// cached in PayerNameSetter. ApplyPayerSort passes it as the secondary sort key.
            /// </summary>
            internal void ApplyPayerNameFilter(GridColumnConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(o => o.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(o => o.ActiveDisplay, PayerNameSetter ?? (PayerNameSetter = Instance.SetPayerNameDisplay), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Applies the same caption as SetPayerCodeDisplay, for columns configured through
            /// ApplyPayerNameFilter.
            /// </summary>
            internal void SetPayerNameDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the payer lookup layout, with only Code and Name added as plain columns,
            /// mirroring BuildBillTypeLookup.
            /// </summary>
            internal void BuildPayerLookup(GridConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddColumn<string>(o => o.Code, null, null, null, null)
                    .AddColumn<string>(o => o.Name, null, null, null, null);
            }
        }
    }
}
