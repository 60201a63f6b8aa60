/*
 * Supplies the small callbacks that the insurance-invoice form hands to its grid and query
 * helpers: column setup for charge and tag grids, yes/no tests on invoices and charges, and
 * selectors that pull ids, keys and charge lists out of the DTOs. Column callbacks take a
 * GridColumnBuilder2 and chain caption, format, alignment and visibility settings onto it. The
 * test and selector methods read a single DTO property each, so they work on any row they are
 * given. The two sort methods create their sort delegates on first use, store them in fields of
 * DelegateCache pointing at methods on the shared Instance, and reuse them on later calls.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets the caption and a numeric format for a decimal charge column; it uses the same
            /// format-string resource key as FormatChargePriceColumnAligned, so both decimal
            /// columns show their numbers the same way.
            /// </summary>
            internal void FormatChargePriceColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> builder)
            {
                builder.WithCaption(
                    ResourceStrings.GetString2(411295)
                ).WithFormat(
                    global::DevExpress.Utils.FormatType.Numeric,
                    ResourceStrings.GetString2(340957)
                );
            }

            /// <summary>
            /// Sets only a caption on this decimal column; no format, alignment or visibility is
            /// applied here.
            /// </summary>
            internal void ResolveDecimalChargeColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column = builder.WithCaption(
                    ResourceStrings.GetString2(283215)
                );
            }

            /// <summary>
            /// Sets only a caption on an int charge column, the integer counterpart of
            /// ResolveDecimalChargeColumn.
            /// </summary>
            internal void ResolveIntChargeColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> column = builder.WithCaption(
                    ResourceStrings.GetString2(408687)
                );
            }

            /// <summary>
            /// Aligns the header to the far side and applies the same numeric format as
            /// FormatChargePriceColumn, but sets no caption, so the header text must come from
            /// somewhere other than this callback.
            /// </summary>
            internal void FormatChargePriceColumnAligned(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, decimal> column = builder.WithHeaderAlignment(
                    global::DevExpress.Utils.HorzAlignment.Far
                ).WithFormat(
                    global::DevExpress.Utils.FormatType.Numeric,
                    ResourceStrings.GetString2(340957)
                );
            }

            /// <summary>
            /// Gives the string column a caption but starts it hidden. Unlike the enum and int?
            /// columns below, it is not passed to HideFromCustomization, so the caption is what a
            /// user sees if they bring the column back.
            /// </summary>
            internal void FormatChargeTextColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, string> column = builder.WithCaption(
                    ResourceStrings.GetString2(151298)
                ).WithVisible(
                    false
                );
            }

            /// <summary>
            /// Hides the BillingCharge column and removes it from customization; no caption is set
            /// because the user has no way to show it.
            /// </summary>
            internal void ResolveBillingChargeEnumColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column = builder.WithVisible(
                    false
                ).HideFromCustomization();
            }

            /// <summary>
            /// Sets a caption on the int? column even though it is hidden and removed from
            /// customization, so the caption only matters to code that reads it.
            /// </summary>
            internal void ResolveNullableIntColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int?> column = builder.WithCaption(
                    ResourceStrings.GetString2(323712)
                ).WithVisible(
                    false
                ).HideFromCustomization();
            }

            /// <summary>
            /// Hides the BillingChargeStatus column and removes it from customization, the same
            /// treatment as the BillingCharge enum column.
            /// </summary>
            internal void ResolveBillingChargeStatusColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> column = builder.WithVisible(
                    false
                ).HideFromCustomization();
            }

            /// <summary>
            /// Key selector that returns the charge's Id; a null charge throws
            /// NullReferenceException.
            /// </summary>
            internal int GetChargeLisId(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.Id;
            }

            /// <summary>
            /// Returns true only when JobStatus equals OrderRequisitionStatus.Cancelled; every
            /// other status returns false.
            /// </summary>
            internal bool IsInvoiceJobComplete(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.JobStatus == global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Cancelled;
            }

            /// <summary>
            /// Accepts every invoice without reading it, so even a null argument returns true.
            /// </summary>
            internal bool AlwaysAllowInvoice(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return true;
            }

            /// <summary>
            /// Selector that returns the charge's OrderId rather than its own Id.
            /// </summary>
            internal int GetChargeOrderId2(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.OrderId;
            }

            /// <summary>
            /// Returns true only for BillingChargeStatus.CDMAssumed; any other status returns
            /// false.
            /// </summary>
            internal bool IsChargeVoided(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus == global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.CDMAssumed;
            }

            /// <summary>
            /// Returns true only for BillingChargeStatus.System.
            /// </summary>
            internal bool IsChargePending(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.ChargeStatus == global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.System;
            }

            /// <summary>
            /// Accepts every charge and never reads it, so it can serve as a filter that keeps all
            /// rows.
            /// </summary>
            internal bool AlwaysIncludeCharge(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return true;
            }

            /// <summary>
            /// Exact complement of HasZeroPrice. Decimal equality ignores scale, so a Price of
            /// 0.00m counts as zero here and gives false, while 0.01m or -5m gives true.
            /// </summary>
            internal bool HasNonZeroPrice(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.Price != decimal.Zero;
            }

            /// <summary>
            /// True for a zero Price in any scale, for example 0m or 0.000m; any non-zero amount,
            /// negative values included, gives false.
            /// </summary>
            internal bool HasZeroPrice(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.Price == decimal.Zero;
            }

            /// <summary>
            /// Removes leading and trailing white space; a null text throws NullReferenceException
            /// because Trim is called on it directly.
            /// </summary>
            internal string TrimText(string text)
            {
                return text.Trim();
            }

            /// <summary>
            /// Builds a label as Code, then a resource separator, then Name. With Code "A1" and
            /// Name "Left", the result is "A1", the separator and "Left" in that order. A null Code
            /// or Name adds an empty string under C# concatenation, but a null modifier throws.
            /// </summary>
            internal string FormatModifierLabel(global::MIVITIX.Core.DataTransferObjects.Billing.ModifierDTO modifier)
            {
                return modifier.Code + ResourceStrings.GetString2(6576) + modifier.Name;
            }

            /// <summary>
            /// Joins the two strings around a resource separator; as with any C# concatenation, a
            /// null side adds nothing instead of throwing.
            /// </summary>
            internal string JoinWithSeparator(string left, string right)
            {
                return left + ResourceStrings.GetString2(411344) + right;
            }

            /// <summary>
            /// Returns invoice.Id, the same value as GetInvoiceId2, GetInvoiceLisIdentifier and
            /// GetInvoiceLisIdForCharges.
            /// </summary>
            internal int GetInvoiceLisId(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Applies a two-level sort to a tag query: first by the column set that
            /// TagCodeSortAction describes, then by the one TagNameSortAction describes, both
            /// Descending. Both delegates are created on the first call and reused afterwards.
            /// </summary>
            internal void SortTagsByCode(IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> query)
            {
                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> source = query;
                // Reads the cached delegate into a local so the null check and the later call use
                // the same reference; on the first call it is null and gets created from
                // ApplyTagCodeNameAscending on the shared Instance.
                global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> codeSort = InvoiceInsuranceForm.DelegateCache.TagCodeSortAction;
                if (codeSort == null)
                {
                    codeSort = InvoiceInsuranceForm.DelegateCache.TagCodeSortAction = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>>(
                        InvoiceInsuranceForm.DelegateCache.Instance.ApplyTagCodeNameAscending
                    );
                }
                // SortBy runs first, so its order decides the primary sort and ThenSortBy only
                // breaks ties. The ?? assignment creates TagNameSortAction inline the first time
                // and returns the cached value after that.
                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> sorted = 
                source.SortBy(
                    codeSort,
                    global::DevExpress.Data.ColumnSortOrder.Descending
                ).ThenSortBy(
                    TagNameSortAction ?? 
                        (
                            TagNameSortAction = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>>(
                                InvoiceInsuranceForm.DelegateCache.Instance.ApplyTagCodeNameDescending
                            )
                        ),
                    global::DevExpress.Data.ColumnSortOrder.Descending
                );
            }

            /// <summary>
            /// Adds three editable string columns to the tag grid in this order: Code, Name, then
            /// ActiveDisplay. Each AddEditableColumn returns the configurator that the next call
            /// chains on, so the order of the calls is the order the columns are added. Each
            /// property lambda is built by hand from reflection rather than from a C# lambda.
            /// </summary>
            internal void ApplyTagCodeNameAscending(GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> configurator)
            {
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> target = configurator;
                // The parameter name from the resource string only labels the lambda parameter; it
                // has no effect on what the expression reads.
                global::System.Linq.Expressions.ParameterExpression codeParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // Expression.Property with the get_Code MethodInfo reads the Code property. If
                // GetMethod finds no such getter it returns null and Expression.Property throws.
                // The trailing nulls, false and defaults leave every optional setting unset, and
                // no setup callback is passed.
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withCode = target.AddEditableColumn<string>(
                    System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        System.Linq.Expressions.Expression.Property(
                            codeParameter,
                            typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO).GetMethod("get_Code", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                        ), new System.Linq.Expressions.ParameterExpression[]{ codeParameter }
                    ),
                    null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
                // Each lambda gets its own ParameterExpression, so every column's expression
                // stands alone and shares no nodes with the others.
                global::System.Linq.Expressions.ParameterExpression nameParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // Adds the Name column with the same unset options as the Code column.
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withName = withCode.AddEditableColumn<string>(
                    System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        System.Linq.Expressions.Expression.Property(
                            nameParameter,
                            typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO).GetMethod("get_Name", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                        ), new System.Linq.Expressions.ParameterExpression[]{ nameParameter }
                    ),
                    null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
                // Parameter for the display lambda, typed as TagDTO like the other two.
                global::System.Linq.Expressions.ParameterExpression displayParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // The ActiveDisplay getter is taken from LISDTO, not TagDTO. Expression.Property
                // accepts it only because a TagDTO parameter can be used as a LISDTO instance;
                // otherwise building the expression throws.
                global::System.Linq.Expressions.Expression<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> displayExpression = System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                    System.Linq.Expressions.Expression.Property(
                        displayParameter,
                        typeof(global::MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                    ), new System.Linq.Expressions.ParameterExpression[]{ displayParameter }
                );
                // Unlike the Code and Name columns, this column gets a setup callback,
                // ConfigureTagDisplayColumn, which is cached in TagDisplayAscendingAction the
                // first time it is needed.
                global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> displaySetup = InvoiceInsuranceForm.DelegateCache.TagDisplayAscendingAction;
                if (displaySetup == null)
                {
                    displaySetup = InvoiceInsuranceForm.DelegateCache.TagDisplayAscendingAction = new global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        InvoiceInsuranceForm.DelegateCache.Instance.ConfigureTagDisplayColumn
                    );
                }
                // Adds the ActiveDisplay column last, passing the cached setup callback so the
                // caption is applied when the column is built.
                withName.AddEditableColumn<string>(
                    displayExpression, displaySetup, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
            }

            /// <summary>
            /// Only sets the caption; it uses the same resource key as
            /// ConfigureTagDisplayColumnDescending.
            /// </summary>
            internal void ConfigureTagDisplayColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> column = builder.WithCaption(
                    ResourceStrings.GetString2(13842)
                );
            }

            /// <summary>
            /// Adds the same three columns as ApplyTagCodeNameAscending: Code, Name, then
            /// ActiveDisplay. It differs only in caching its display callback in
            /// TagDisplayDescendingAction and pointing it at ConfigureTagDisplayColumnDescending.
            /// </summary>
            internal void ApplyTagCodeNameDescending(GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> configurator)
            {
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> target = configurator;
                global::System.Linq.Expressions.ParameterExpression codeParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // Code column built from the reflected get_Code getter, with every optional
                // setting left unset.
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withCode = target.AddEditableColumn<string>(
                    System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        System.Linq.Expressions.Expression.Property(
                            codeParameter,
                            typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO).GetMethod("get_Code", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                        ), new System.Linq.Expressions.ParameterExpression[]{ codeParameter }
                    ),
                    null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
                global::System.Linq.Expressions.ParameterExpression nameParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // Name column, chained on the configurator returned for Code so it follows Code.
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withName = withCode.AddEditableColumn<string>(
                    System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        System.Linq.Expressions.Expression.Property(
                            nameParameter,
                            typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO).GetMethod("get_Name", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                        ), new System.Linq.Expressions.ParameterExpression[]{ nameParameter }
                    ),
                    null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
                global::System.Linq.Expressions.ParameterExpression displayParameter = System.Linq.Expressions.Expression.Parameter(
                    typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO),
                    ResourceStrings.GetString2(145935)
                );
                // ActiveDisplay is again read through the LISDTO getter, so TagDTO must be usable
                // as a LISDTO for the expression to build.
                global::System.Linq.Expressions.Expression<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> displayExpression = System.Linq.Expressions.Expression.Lambda<System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                    System.Linq.Expressions.Expression.Property(
                        displayParameter,
                        typeof(global::MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null)
                    ), new System.Linq.Expressions.ParameterExpression[]{ displayParameter }
                );
                // Cached separately from the ascending variant's display callback, so each variant
                // creates and keeps its own delegate.
                global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> displaySetup = InvoiceInsuranceForm.DelegateCache.TagDisplayDescendingAction;
                if (displaySetup == null)
                {
                    displaySetup = InvoiceInsuranceForm.DelegateCache.TagDisplayDescendingAction = new global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(
                        InvoiceInsuranceForm.DelegateCache.Instance.ConfigureTagDisplayColumnDescending
                    );
                }
                // Adds the display column with the descending variant's cached setup callback.
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withDisplay = withName.AddEditableColumn<string>(
                    displayExpression, displaySetup, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<global::DevExpress.Utils.FormatType>), default(global::System.Nullable<global::DevExpress.XtraEditors.Mask.MaskType>), null, false
                );
            }

            /// <summary>
            /// Applies the same caption as ConfigureTagDisplayColumn.
            /// </summary>
            internal void ConfigureTagDisplayColumnDescending(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> builder)
            {
                GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> column = builder.WithCaption(
                    ResourceStrings.GetString2(13842)
                );
            }

            /// <summary>
            /// Returns invoice.PatientID, the same value as GetPatientIdFromInvoice.
            /// </summary>
            internal int GetInvoicePatientId(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            /// <summary>
            /// Wraps ClientId in a new ClientKey&lt;int&gt; on every call, so each call returns a
            /// new key instance.
            /// </summary>
            internal ClientKey<global::System.Int32> WrapClientId(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return new ClientKey<global::System.Int32>(invoice.ClientId);
            }

            /// <summary>
            /// Returns PatientID, identical to GetInvoicePatientId.
            /// </summary>
            internal int GetPatientIdFromInvoice(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.PatientID;
            }

            /// <summary>
            /// Returns invoice.Id.
            /// </summary>
            internal int GetInvoiceId2(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Returns invoice.Id, like the other invoice id selectors.
            /// </summary>
            internal int GetInvoiceLisIdentifier(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Returns the invoice's Charges sequence itself, with no copy or filtering, so callers
            /// see whatever the DTO holds, null included.
            /// </summary>
            internal global::System.Collections.Generic.IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceCharges(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// Returns true only for charges of type BillingCharge.XRay.
            /// </summary>
            internal bool IsChargeTypeExcluded(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.ChargeType == global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.XRay;
            }

            /// <summary>
            /// Returns ChargeId, which differs from the row Id that GetChargeLisId returns.
            /// </summary>
            internal int GetChargeIdentifier(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.ChargeId;
            }

            /// <summary>
            /// Returns invoice.Id.
            /// </summary>
            internal int GetInvoiceLisIdForCharges(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Same result as GetInvoiceCharges: the invoice's Charges sequence as stored.
            /// </summary>
            internal global::System.Collections.Generic.IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> GetInvoiceChargeList(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice)
            {
                return invoice.Charges;
            }

            /// <summary>
            /// True when PermittedDXRuleId holds a value; use it to guard GetPermittedDxRuleId.
            /// </summary>
            internal bool HasPermittedDxRule(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.PermittedDXRuleId.HasValue;
            }

            /// <summary>
            /// Reads PermittedDXRuleId.Value, which throws InvalidOperationException when the id is
            /// null, so call it only on charges that pass HasPermittedDxRule.
            /// </summary>
            internal int GetPermittedDxRuleId(global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge)
            {
                return charge.PermittedDXRuleId.Value;
            }

            /// <summary>
            /// Sorts a diagnosis-control query in two levels: first by the DiagnosisCodeSortAction
            /// column set, Descending, then by DiagnosisNameSortAction with ColumnSortOrder.None.
            /// Both delegates are created on first use and kept for later calls.
            /// </summary>
            internal void SortDiagnosisControls(IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO> query)
            {
                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO> source = query;
                // Cached on the first call from SortControlsByCodeAndName on the shared Instance
                // and reused afterwards.
                global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO>> codeSort = InvoiceInsuranceForm.DelegateCache.DiagnosisCodeSortAction;
                if (codeSort == null)
                {
                    codeSort = InvoiceInsuranceForm.DelegateCache.DiagnosisCodeSortAction = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO>>(InvoiceInsuranceForm.DelegateCache.Instance.SortControlsByCodeAndName);
                }
                // The secondary sort is passed ColumnSortOrder.None instead of a direction, and
                // its delegate is created inline by the ?? assignment the first time through.
                source.SortBy(
                    codeSort,
                    global::DevExpress.Data.ColumnSortOrder.Descending
                ).ThenSortBy(
                    DiagnosisNameSortAction ?? 
                        (
                            DiagnosisNameSortAction = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO>>(
                                InvoiceInsuranceForm.DelegateCache.Instance.ApplyControlCodeNameSort
                            )
                        ),
                    global::DevExpress.Data.ColumnSortOrder.None
                );
            }
        }
    }
}
