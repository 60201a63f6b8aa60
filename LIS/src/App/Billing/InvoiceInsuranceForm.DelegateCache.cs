/*
 * Keeps one static field per grid callback of the invoice insurance form, and lays out diagnosis
 * grids from those callbacks. Each layout method chains three editable string columns: code, name,
 * then a display or status column. The last column gets a builder that sets its caption from a
 * resource string. The query methods combine two layouts as a descending order plus a descending
 * tie-break. Every delegate is read through field ?? (field = Instance.Method), so the first call
 * binds it to the shared Instance and later calls, from any form, reuse that same delegate.
 */
using System.Linq;
using LIS.Express.ViewModels;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
	partial class InvoiceInsuranceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static fields are shared by every form instance and start out null. A field is
            /// filled only when code reads it through the ?? pattern below, and from then on
            /// whatever delegate it holds is used as is. The type of each field fixes what it can
            /// hold: Action fields take a column builder for one row type and value type, and Func
            /// fields select a value from a row.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>> ChargeInsuranceBillingChargeSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus>> ChargeInsuranceBillingChargeStatusSetterCache01;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> ChargeInsuranceBoolSelectorCache08;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal>> ChargeInsuranceDecimalSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal>> ChargeInsuranceDecimalSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal>> ChargeInsuranceDecimalSetterCache03;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int>> ChargeInsuranceIntSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int>> ChargeInsuranceIntSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int>> ChargeInsuranceIntSetterCache03;
            /// <summary>
            /// These builders take int? values, so a method stored here must accept a column whose
            /// cells may be null, unlike the int fields just above.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?>> ChargeInsuranceNullableIntSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?>> ChargeInsuranceNullableIntSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?>> ChargeInsuranceNullableIntSetterCache03;
            /// <summary>
            /// String selectors return a text value from a charge row, in contrast to the string
            /// setter fields below, which configure a whole column.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> ChargeInsuranceStringSelectorCache01;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> ChargeInsuranceStringSelectorCache02;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> ChargeInsuranceStringSelectorCache03;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> ChargeInsuranceStringSelectorCache04;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache03;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache04;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache05;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache06;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache07;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache08;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache09;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache10;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string>> ChargeInsuranceStringSetterCache11;
            /// <summary>
            /// Unlike the column fields, this takes a whole invoice record rather than a column
            /// builder, so a delegate held here acts on one row at a time.
            /// </summary>
            internal static global::System.Action<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> ClearBillingModeAction;
            /// <summary>
            /// Holds the bound SortControlsByActiveDisplay delegate once SortControlsByCodeAndName
            /// has run. ControlActiveDisplayAscendingAction on the next line plays the same role
            /// for ApplyControlCodeNameSort, so the two layouts never share a delegate.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO, string>> ControlActiveDisplayAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO, string>> ControlActiveDisplayAscendingAction;
            /// <summary>
            /// Configurator fields take a whole column configurator for a row type, not one column,
            /// so a delegate stored here can add several columns, as the layout methods below do.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO>> DiagnosisCodeSortAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.DiagnosisGlassDTO, string>> DiagnosisCodeSortAction2;
            /// <summary>
            /// Fields 01 and 02 are filled by ApplyGlassCodeSort, and 03 and 04 by
            /// ApplyGlassSecondaryOrder. Each pair backs one OrderBy and one ThenOrderBy.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.DiagnosisGlassDTO>> DiagnosisGlassSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.DiagnosisGlassDTO>> DiagnosisGlassSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.DiagnosisGlassDTO>> DiagnosisGlassSetterCache03;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.DiagnosisGlassDTO>> DiagnosisGlassSetterCache04;
            /// <summary>
            /// Field 01 holds ApplyGlassStatusOrder, which also sets a default filter, and field 02
            /// holds OrderGlassesByDisplay, which only sets the caption. Swapping them would move
            /// the filter to the tie-break layout.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.DiagnosisGlassDTO, string>> DiagnosisGlassStringSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.DiagnosisGlassDTO, string>> DiagnosisGlassStringSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.DiagnosisGlassDTO, string>> DiagnosisGlassStringSetterCache04;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO>> DiagnosisNameSortAction;
            /// <summary>
            /// Enum-valued builders: the column's value type is a status enum, so a method stored
            /// here gets the raw enum value, not formatted text.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingStatus>> InvoiceInsuranceBillingStatusSetterCache01;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, bool> InvoiceInsuranceBoolSelectorCache09;
            /// <summary>
            /// A method stored here works with a column whose value is the invoice's IList of
            /// ChargeInsuranceDTO rows rather than a single scalar.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>>> InvoiceInsuranceChargeListSetterCache01;
            /// <summary>
            /// Nullable DateTime builders: cells here can hold no date, so a stored method must
            /// handle null values.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.DateTime?>> InvoiceInsuranceDateSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::System.DateTime?>> InvoiceInsuranceDateSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, decimal>> InvoiceInsuranceDecimalSetterCache01;
            /// <summary>
            /// These selector fields have the same shape as SelectPatientId, taking an invoice
            /// record and returning an int.
            /// </summary>
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceInsuranceIntSelectorCache15;
            internal static global::System.Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> InvoiceInsuranceIntSelectorCache16;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>> InvoiceInsuranceIntSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderStatus>> InvoiceInsuranceOrderStatusSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> InvoiceInsuranceRequisitionStatusSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache01;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache02;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache03;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache04;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache05;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache06;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache07;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache08;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache09;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache10;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache11;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache12;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache13;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache14;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache15;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache16;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, string>> InvoiceInsuranceStringSetterCache17;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, global::MIVITIX.Core.Shared.Enums.BillingSystemStatus>> InvoiceInsuranceSystemStatusSetterCache01;
            /// <summary>
            /// Physician and tag fields use the same two shapes as the diagnosis ones: a builder
            /// for one string column, or a configurator for a whole row type.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianActiveSortAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianNameSortAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianNpiSortAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> TagCodeSortAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> TagDisplayAscendingAction;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> TagDisplayDescendingAction;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> TagNameSortAction;
            /// <summary>
            /// Adds three editable string columns in a fixed chain: code, then name, then the
            /// active display. Each call returns the configurator used for the next column, so the
            /// order of these lines is the left-to-right column order.
            /// </summary>
            internal void SortControlsByCodeAndName(GridColumnConfigurator<DiagnosisControlDTO> configurator)
            {
                // The repeated null, false and Priority2.None arguments are identical for all
                // three columns. Only the selector and, on the last column, the builder differ
                // between them.
                GridColumnConfigurator<DiagnosisControlDTO> codeColumn = configurator.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisControlDTO> nameColumn = codeColumn.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The delegate is cached in a field on first use, so later calls reuse the same
                // instance instead of allocating a new one.
                nameColumn.AddEditableColumn<string>(x => x.ActiveDisplay, ControlActiveDisplayAction ?? (ControlActiveDisplayAction = Instance.SortControlsByActiveDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption of the active display column, from resource id 13842. The same
            /// id is used for every display and status column in this class, so changing the text
            /// at that id renames all of them at once.
            /// </summary>
            internal void SortControlsByActiveDisplay(GridColumnBuilder2<DiagnosisControlDTO, string> column)
            {
                // WithCaption is called on the builder passed in and nothing is returned, so any
                // further setup of this column has to be chained on this line.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// This builds the same three columns as SortControlsByCodeAndName but keeps its
            /// delegate in a separate cache field.
            /// </summary>
            internal void ApplyControlCodeNameSort(GridColumnConfigurator<DiagnosisControlDTO> configurator)
            {
                // Same column chain as SortControlsByCodeAndName. A change to one layout has to be
                // repeated here, or the two grids will differ.
                GridColumnConfigurator<DiagnosisControlDTO> codeColumn = configurator.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisControlDTO> nameColumn = codeColumn.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // Reads and fills ControlActiveDisplayAscendingAction rather than
                // ControlActiveDisplayAction. Example: after SortControlsByCodeAndName has run
                // once, the first call here still finds its own field null, binds
                // OrderControlsByDisplay and stores it; the second call skips the assignment.
                nameColumn.AddEditableColumn<string>(x => x.ActiveDisplay, ControlActiveDisplayAscendingAction ?? (ControlActiveDisplayAscendingAction = Instance.OrderControlsByDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Writes the same caption as SortControlsByActiveDisplay, so the two layouts look
            /// alike while keeping separate delegates.
            /// </summary>
            internal void OrderControlsByDisplay(GridColumnBuilder2<DiagnosisControlDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// This reads the id straight from the record, so a null insurance throws.
            /// </summary>
            internal int SelectPatientId(InvoiceInsuranceDTO insurance)
            {
                // The return shape matches the Func<InvoiceInsuranceDTO, int> fields, so this
                // method can be stored in one of them and called per invoice row.
                return insurance.PatientID;
            }

            /// <summary>
            /// Orders a query over control and glass rows by two glass layouts.
            /// SortGlassesByCodeAndName comes first, and its status column carries a default
            /// filter; SortGlassesByCodeNameStatus then breaks ties. ThenOrderBy is chained on what
            /// OrderBy returns, so the order of the two calls sets which layout is primary.
            /// </summary>
            internal void ApplyGlassCodeSort(IDtoQuery<DiagnosisControlDTO, DiagnosisGlassDTO> query)
            {
                // Both orderings are descending, and the second only breaks ties left by the
                // first. The delegate fields are filled on first use and reused on later calls.
                query.OrderBy(DiagnosisGlassSetterCache01 ?? (DiagnosisGlassSetterCache01 = Instance.SortGlassesByCodeAndName), ColumnSortOrder.Descending)
                     .ThenOrderBy(DiagnosisGlassSetterCache02 ?? (DiagnosisGlassSetterCache02 = Instance.SortGlassesByCodeNameStatus), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Only the third column differs from the control layout. It shows the formatted status
            /// and also sets a default filter.
            /// </summary>
            internal void SortGlassesByCodeAndName(GridColumnConfigurator<DiagnosisGlassDTO> configurator)
            {
                // The code and name columns match the control layouts column for column, but use
                // DiagnosisGlassDTO selectors.
                GridColumnConfigurator<DiagnosisGlassDTO> codeColumn = configurator.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisGlassDTO> nameColumn = codeColumn.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The third column reads StatusFormatted rather than ActiveDisplay, and its
                // builder is cached in DiagnosisGlassStringSetterCache01.
                nameColumn.AddEditableColumn<string>(x => x.StatusFormatted, DiagnosisGlassStringSetterCache01 ?? (DiagnosisGlassStringSetterCache01 = Instance.ApplyGlassStatusOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Runs for the status column built by SortGlassesByCodeAndName. WithDefaultFilter is
            /// chained on what WithCaption returns, so both settings land on the same column.
            /// Resource ids 13842 and 323052 are looked up on each call, not cached.
            /// </summary>
            internal void ApplyGlassStatusOrder(GridColumnBuilder2<DiagnosisGlassDTO, string> column)
            {
                // The same resource caption as the control display columns, plus a default filter
                // taken from another resource string. A grid using this column starts out
                // filtered.
                column.WithCaption(ResourceStrings.GetString2(13842)).WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// This matches SortGlassesByCodeAndName except for the third column's builder, which
            /// sets no default filter.
            /// </summary>
            internal void SortGlassesByCodeNameStatus(GridColumnConfigurator<DiagnosisGlassDTO> configurator)
            {
                // Same code and name columns as SortGlassesByCodeAndName. In ApplyGlassCodeSort
                // this layout is the tie-break ordering.
                GridColumnConfigurator<DiagnosisGlassDTO> codeColumn = configurator.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisGlassDTO> nameColumn = codeColumn.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // Cached in DiagnosisGlassStringSetterCache02, which keeps it apart from the
                // filtered builder in field 01.
                nameColumn.AddEditableColumn<string>(x => x.StatusFormatted, DiagnosisGlassStringSetterCache02 ?? (DiagnosisGlassStringSetterCache02 = Instance.OrderGlassesByDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption only, with no filter; this is the one thing that makes this layout
            /// differ from SortGlassesByCodeAndName.
            /// </summary>
            internal void OrderGlassesByDisplay(GridColumnBuilder2<DiagnosisGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Both keys are descending, and the name key is applied only after the code key.
            /// </summary>
            internal void ApplyGlassSecondaryOrder(IDtoQuery<DiagnosisControlDTO, DiagnosisGlassDTO> query)
            {
                // Uses fields 03 and 04, bound to SortDiagnosisByCode and SortDiagnosisByName, so
                // this query and ApplyGlassCodeSort keep distinct delegates. On a second call both
                // fields are already set and neither method is bound again. Whatever delegate sits
                // in a field is the one passed, so a field assigned elsewhere changes this
                // ordering too.
                query.OrderBy(DiagnosisGlassSetterCache03 ?? (DiagnosisGlassSetterCache03 = Instance.SortDiagnosisByCode), ColumnSortOrder.Descending)
                     .ThenOrderBy(DiagnosisGlassSetterCache04 ?? (DiagnosisGlassSetterCache04 = Instance.SortDiagnosisByName), ColumnSortOrder.Descending);
            }
        }
    }
}
