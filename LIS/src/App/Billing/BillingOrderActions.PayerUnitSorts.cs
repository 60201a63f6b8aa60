/*
 * Configures grid columns and query ordering for bill type, payer and unit glass DTO lookups. The
 * query methods order rows descending by one column setup, then descending by a second. Each
 * column setup adds Code, Name and a third display column whose caption comes from resource string
 * 13842. Callbacks that one method hands to another are stored in static fields on first use and
 * reused afterward, so repeated configuration passes the same delegate instances instead of
 * building new ones.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static caches for delegates bound to methods on Instance. Each stays null until the
            /// first method needing it assigns it, and it is then shared by every DelegateCache
            /// object.
            /// </summary>
            public static Action<GridColumnConfigurator<PayerDTO>> PayerCodeOrderHandler;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerNameOrderHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayThenCodeHandler;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassCodeOrderHandler;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassNameOrderHandler;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassDisplayHandler;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassStatusHandler;
            /// <summary>
            /// Adds editable Code then Name columns to a bill type grid, with Code first because
            /// column order follows call order.
            /// </summary>
            internal void SortBillTypesByCodeAndName(GridConfigurator<BillTypeDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null)
                    .AddEditableColumn(f => f.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders payers descending by the column setup from SortPayersByCode, then descending
            /// by the one from SortPayersByName as the secondary level. Both delegates are created
            /// on the first call and reused by later queries.
            /// </summary>
            internal void OrderPayersByCode(IDtoQuery2<PayerDTO> query)
            {
                query
                    .SortBy(PayerCodeOrderHandler ?? (PayerCodeOrderHandler = Instance.SortPayersByCode), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerNameOrderHandler ?? (PayerNameOrderHandler = Instance.SortPayersByName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Builds the payer columns Code, Name and ActiveDisplay. Only the third column gets a
            /// builder callback, which sets its caption. Every other argument stays at null, false
            /// or Priority2.None.
            /// </summary>
            internal void SortPayersByCode(GridColumnConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.ActiveDisplay, PayerDisplayHandler ?? (PayerDisplayHandler = Instance.ShowPayerActiveDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Captions the payer ActiveDisplay column with resource string 13842, the same text
            /// ShowPayerDisplay uses.
            /// </summary>
            internal void ShowPayerActiveDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three payer columns as SortPayersByCode. Its caption callback is
            /// cached in a separate field, PayerDisplayThenCodeHandler, so each column setup keeps
            /// its own delegate.
            /// </summary>
            internal void SortPayersByName(GridColumnConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.ActiveDisplay, PayerDisplayThenCodeHandler ?? (PayerDisplayThenCodeHandler = Instance.ShowPayerDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Applies the same resource caption as ShowPayerActiveDisplay, for the
            /// SortPayersByName column set.
            /// </summary>
            internal void ShowPayerDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Payer counterpart of SortBillTypesByCodeAndName: adds Code then Name, with no third
            /// column.
            /// </summary>
            internal void SortPayersByCodeAndName(GridConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null)
                    .AddEditableColumn(f => f.Name, null, null, null, null);
            }

            /// <summary>
            /// Unit glass counterpart of OrderPayersByCode, using OrderBy and ThenOrderBy on a
            /// query typed over UnitDTO and UnitGlassDTO. Both ordering levels run descending.
            /// </summary>
            internal void OrderUnitGlassesByCode(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                query
                    .OrderBy(UnitGlassCodeOrderHandler ?? (UnitGlassCodeOrderHandler = Instance.SortUnitGlassesByCode), ColumnSortOrder.Descending)
                    .ThenOrderBy(UnitGlassNameOrderHandler ?? (UnitGlassNameOrderHandler = Instance.SortUnitGlassesByName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and StatusFormatted columns. The status caption comes from
            /// ShowUnitGlassStatus through the cached UnitGlassDisplayHandler.
            /// </summary>
            internal void SortUnitGlassesByCode(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.StatusFormatted, UnitGlassDisplayHandler ?? (UnitGlassDisplayHandler = Instance.ShowUnitGlassStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Unlike the payer captions, this one also chains FitToBestWidth onto the builder that
            /// WithCaption returns.
            /// </summary>
            internal void ShowUnitGlassStatus(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds the same three columns as SortUnitGlassesByCode, but caches its callback in
            /// UnitGlassStatusHandler. That callback's target, ShowUnitGlassName, captions the
            /// StatusFormatted column.
            /// </summary>
            internal void SortUnitGlassesByName(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.StatusFormatted, UnitGlassStatusHandler ?? (UnitGlassStatusHandler = Instance.ShowUnitGlassName), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Applies the same caption and FitToBestWidth call as ShowUnitGlassStatus.
            /// </summary>
            internal void ShowUnitGlassName(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
