/*
 * Holds grid column and sort setup callbacks for the transaction actions form, written as methods
 * on a nested delegate cache. The TransactionSearchDTO callbacks each give one result column a
 * localized caption and size it to its displayed cells, and most of them also set whether it
 * shows. The bill type and payer callbacks build editable Code and Name columns, and in most cases
 * an ActiveDisplay column, from hand-built expression trees. The sort methods pass those builders
 * to a query's SortBy and then ThenSortBy. Each delegate handed to a query or column is created
 * once, bound to Instance, and kept in a static field so later calls reuse it.
 */
namespace App.Billing
{
    using System;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.DataTransferObjects;
    
    internal partial class TransactionActions : GridForm
    {
        
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Filled on first use by SortBillTypes with a delegate for
            /// ApplyBillTypeCodeAndNameFilter, which becomes the primary sort key. Being static, it
            /// is shared across every form that uses this cache.
            /// </summary>
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeActionColumnConfigurator;
            /// <summary>
            /// Filled on first use by ApplyBillTypeSortAndDisplayFilter with a delegate for
            /// FilterBillTypeName, the caption callback for that method's ActiveDisplay column.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeCodeColumnConfigurator;
            /// <summary>
            /// Filled on first use by ApplyBillTypeCodeAndNameFilter with a delegate for
            /// FilterBillTypeDisplay. It and the field above target methods that set the same
            /// caption, but each is cached on its own.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeDisplayFilter;
            /// <summary>
            /// Filled on first use by SortPayers with a delegate for BuildPayerCodeSort, used as
            /// the secondary payer sort key.
            /// </summary>
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerDetailColumnConfigurator;
            /// <summary>
            /// Filled on first use by ApplyPayerCodeAndNameFilter with a delegate for
            /// FilterPayerName, which captions the payer ActiveDisplay column.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> PayerNameColumnConfigurator;
            /// <summary>
            /// Filled inline by SortBillTypes with a delegate for
            /// ApplyBillTypeSortAndDisplayFilter, the secondary bill type sort key.
            /// </summary>
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeDetailColumnConfigurator;
            /// <summary>
            /// Filled inline by SortPayers with a delegate for ApplyPayerCodeAndNameFilter, the
            /// primary payer sort key.
            /// </summary>
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerActionColumnConfigurator;

            /// <summary>
            /// Column callback for the nullable PaymentMethod value of each transaction search row.
            /// </summary>
            internal void ConfigurePaymentMethodColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>> configured;
                // Each With call returns the builder, so the chain sets the localized caption,
                // sizes the column to the cells on screen, and marks it visible. Of the
                // transaction columns here, this is the only one explicitly shown.
                configured = column.WithCaption(ResourceStrings.GetString2(171367)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(true);
            }

            /// <summary>
            /// Column callback for the nullable decimal amount of a transaction search row.
            /// </summary>
            internal void ConfigureAmountColumn2(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<decimal>> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<decimal>> configured;
                // There is no WithVisible call, so this callback leaves the column's visibility as
                // it was.
                configured = column.WithCaption(ResourceStrings.GetString2(334801)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Column callback for the nullable BillingInvoiceStatus of a transaction search row.
            /// </summary>
            internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus>> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus>> configured;
                // Like the amount column, this sets only the caption and the auto-size mode and
                // leaves visibility untouched.
                configured = column.WithCaption(ResourceStrings.GetString2(170005)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Column callback for the reference string of a transaction search row.
            /// </summary>
            internal void ConfigureReferenceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> configured;
                // The caption and sizing are still set even though WithVisible(false) makes the
                // column start hidden.
                configured = column.WithCaption(ResourceStrings.GetString2(150970)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            /// <summary>
            /// Column callback for the description string of a transaction search row.
            /// </summary>
            internal void ConfigureDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> configured;
                // This follows the same hidden-column pattern as the reference column.
                configured = column.WithCaption(ResourceStrings.GetString2(151007)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            /// <summary>
            /// Column callback for the nullable date of a transaction search row.
            /// </summary>
            internal void ConfigureDateColumn2(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<System.DateTime>> column)
            {
                // The chained builder is not stored here. The calls still apply their settings to
                // the column, which starts hidden.
                column.WithCaption(ResourceStrings.GetString2(400901)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            /// <summary>
            /// Column callback for the customer string of a transaction search row.
            /// </summary>
            internal void ConfigureCustomerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string> configured;
                // The caption comes from its own resource id. The column is sized to its displayed
                // cells and starts hidden.
                configured = column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            /// <summary>
            /// Column callback for the nullable BillingSendingStatus of a transaction search row.
            /// </summary>
            internal void ConfigureSendingStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus>> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus>> configured;
                // This is the last transaction column set up here, and it also starts hidden.
                configured = column.WithCaption(ResourceStrings.GetString2(400936)).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            /// <summary>
            /// Orders a bill type query by two descending keys. The first is the column set built
            /// by ApplyBillTypeCodeAndNameFilter, and the second is the one built by
            /// ApplyBillTypeSortAndDisplayFilter. ThenSortBy is called on the value SortBy returns,
            /// so the primary key must be applied first.
            /// </summary>
            internal void SortBillTypes(IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> query)
            {
                IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> sorted;
                Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> codeColumns;
                codeColumns = BillTypeActionColumnConfigurator;
                // The first call creates the delegate and stores it in the static field. Later
                // calls pass the stored instance, so repeated sorts reuse one delegate object.
                if ((codeColumns == null))
                {
                    codeColumns = new Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>>(Instance.ApplyBillTypeCodeAndNameFilter);
                    BillTypeActionColumnConfigurator = codeColumns;
                }
                sorted = query.SortBy(codeColumns, DevExpress.Data.ColumnSortOrder.Descending);
                // The null-coalescing assignment does the same lazy fill as the if block above,
                // here for the secondary key.
                IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> result = sorted.ThenSortBy(BillTypeDetailColumnConfigurator ?? (BillTypeDetailColumnConfigurator = new Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>>(Instance.ApplyBillTypeSortAndDisplayFilter)), DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds three editable string columns in order: Code, then Name, then ActiveDisplay
            /// with a caption callback. Each column key is an expression tree equivalent to a
            /// lambda reading one property of the row parameter.
            /// </summary>
            internal void ApplyBillTypeCodeAndNameFilter(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> configurator)
            {
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> columns;
                columns = configurator;
                System.Linq.Expressions.ParameterExpression parameter;
                // The parameter name comes from a resource string. It only labels the expression
                // parameter and does not change which property the expression reads.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withCode;
                // Expression.Property with a getter MethodInfo resolves the matching property. If
                // GetMethod finds no get_Code, it returns null and Expression.Property throws
                // ArgumentNullException. No column callback is passed for Code.
                withCode = columns.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Code")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                // Each lambda gets a fresh parameter. A lambda's body must use the same
                // ParameterExpression listed in its parameters, or compiling it fails on an
                // unbound variable.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withName;
                withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Name")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                // The ActiveDisplay getter is looked up on LISDTO rather than on BillTypeDTO. This
                // works only while BillTypeDTO is assignable to LISDTO; otherwise
                // Expression.Property throws ArgumentException.
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> activeDisplay = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay")), parameter);
                Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> displayColumn;
                displayColumn = BillTypeDisplayFilter;
                // The FilterBillTypeDisplay delegate is lazily created and cached, in the same way
                // the sort key delegates are.
                if ((displayColumn == null))
                {
                    displayColumn = new Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(Instance.FilterBillTypeDisplay);
                    BillTypeDisplayFilter = displayColumn;
                }

                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> result;
                // ActiveDisplay is the only one of the three columns that is handed a callback, so
                // it alone receives the caption from FilterBillTypeDisplay.
                result = withName.AddEditableColumn<string>(activeDisplay, displayColumn, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Sets only the caption of the bill type ActiveDisplay column, from resource id 13842.
            /// Width and visibility are left unchanged by this callback.
            /// </summary>
            internal void FilterBillTypeDisplay(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> configured;
                configured = column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds Code, Name and ActiveDisplay with the same arguments as
            /// ApplyBillTypeCodeAndNameFilter. The only difference is that the ActiveDisplay
            /// callback is FilterBillTypeName, cached in BillTypeCodeColumnConfigurator.
            /// SortBillTypes uses this method as the secondary key, and an edit to one of the two
            /// methods does not reach the other.
            /// </summary>
            internal void ApplyBillTypeSortAndDisplayFilter(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> configurator)
            {
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> columns;
                columns = configurator;
                System.Linq.Expressions.ParameterExpression parameter;
                // As in the primary builder, the parameter name comes from resource id 145935 and
                // serves only as the lambda's label.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withCode;
                withCode = columns.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Code")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withName;
                withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Name")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(145935));
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> activeDisplay = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay")), parameter);
                Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> displayColumn;
                // Reads and, on first use, fills a different cache field from the one the primary
                // builder uses, even though both callbacks set the same caption.
                displayColumn = BillTypeCodeColumnConfigurator;
                if ((displayColumn == null))
                {
                    displayColumn = new Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(Instance.FilterBillTypeName);
                    BillTypeCodeColumnConfigurator = displayColumn;
                }

                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> result;
                // The ActiveDisplay lookup above has the same LISDTO assignability requirement as
                // in the primary builder.
                result = withName.AddEditableColumn<string>(activeDisplay, displayColumn, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Uses the same caption id as FilterBillTypeDisplay and FilterPayerName, so all three
            /// ActiveDisplay columns share one label.
            /// </summary>
            internal void FilterBillTypeName(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> configured;
                configured = column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Works on a whole-grid GridConfigurator instead of a column configurator. It adds
            /// only Code and then Name, using the five-argument AddEditableColumn overload, and
            /// applies no ActiveDisplay column and no sort order.
            /// </summary>
            internal void SortBillTypesByCodeThenName(GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> configurator)
            {
                GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> grid;
                grid = configurator;
                System.Linq.Expressions.ParameterExpression parameter;
                // This method's parameter label comes from resource id 6503 rather than the 145935
                // used by the column configurators.
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(6503));
                GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withCode;
                withCode = grid.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Code")), parameter), null, null, null, null);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO), ResourceStrings.GetString2(6503));
                GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> withName;
                // Name is added on the configurator returned from the Code call, so the columns
                // are registered in Code-then-Name order.
                withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO).GetMethod("get_Name")), parameter), null, null, null, null);
            }

            /// <summary>
            /// Orders a payer query by two descending keys: first the columns from
            /// ApplyPayerCodeAndNameFilter, then the delegate bound to BuildPayerCodeSort. Both
            /// delegates are built once and cached in static fields.
            /// </summary>
            internal void SortPayers(IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> query)
            {
                IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> sorted;
                // The primary key delegate is created inline with a null-coalescing assignment, so
                // it is built only when PayerActionColumnConfigurator is still null.
                sorted = query.SortBy(PayerActionColumnConfigurator ?? (PayerActionColumnConfigurator = new Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>>(Instance.ApplyPayerCodeAndNameFilter)), DevExpress.Data.ColumnSortOrder.Descending);
                Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> detailColumns;
                detailColumns = PayerDetailColumnConfigurator;
                // The secondary key uses the explicit null check and store, with the same effect
                // as the inline form above.
                if ((detailColumns == null))
                {
                    detailColumns = new Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>>(Instance.BuildPayerCodeSort);
                    PayerDetailColumnConfigurator = detailColumns;
                }

                // ThenSortBy is applied to the already sorted query, so BuildPayerCodeSort orders
                // only rows that tie on the primary key.
                IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> result = sorted.ThenSortBy(detailColumns, DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Applies the bill type three-column pattern to PayerDTO: editable Code and Name with
            /// no callback, then ActiveDisplay captioned by FilterPayerName.
            /// </summary>
            internal void ApplyPayerCodeAndNameFilter(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> configurator)
            {
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> columns;
                columns = configurator;
                System.Linq.Expressions.ParameterExpression parameter;
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> withCode;
                // If PayerDTO has no get_Code getter, GetMethod returns null and building the
                // expression throws before any column is added.
                withCode = columns.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO).GetMethod("get_Code")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> withName;
                withName = withCode.AddEditableColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO).GetMethod("get_Name")), parameter), null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO), ResourceStrings.GetString2(145935));
                // ActiveDisplay is again read through the LISDTO getter, so PayerDTO must be
                // assignable to LISDTO or Expression.Property throws.
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> activeDisplay = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay")), parameter);
                Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> displayColumn;
                displayColumn = PayerNameColumnConfigurator;
                // The FilterPayerName delegate is created on first use and reused afterwards
                // through PayerNameColumnConfigurator.
                if ((displayColumn == null))
                {
                    displayColumn = new Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(Instance.FilterPayerName);
                    PayerNameColumnConfigurator = displayColumn;
                }

                // The configurator returned here is not kept. The three columns are added on the
                // builder chain that started from the configurator passed in.
                withName.AddEditableColumn<string>(activeDisplay, displayColumn, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Sets only the caption of the payer ActiveDisplay column, using the same resource id
            /// as the bill type display columns.
            /// </summary>
            internal void FilterPayerName(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string> column)
            {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string> configured;
                configured = column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
