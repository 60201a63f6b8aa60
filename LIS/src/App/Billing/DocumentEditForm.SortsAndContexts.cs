/*
 * Supplies callbacks and small context holders for the document edit form: sort definitions for QC
 * control and QC lot queries, billing-hold checks, and loaders that fetch comments and linked ids
 * for the selected document. Each sort method passes two column-builder callbacks to the query's
 * SortBy/ThenSortBy chain, and each builder hands a caption callback to its ActiveDisplay column.
 * The two context classes receive the form and the DocumentService through public fields. Their
 * loaders read the form's SelectedId, so both fields and a selection are needed before any load
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing;

internal partial class DocumentEditForm
{
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Reads ClientId straight from the picker row with no lookup, so the value is only as
        /// current as the DTO passed in.
        /// </summary>
        internal int GetClientId(OrderPickerDTO order)
        {
            return order.ClientId;
        }

        #region ' QC Controls '

        /// <summary>
        /// Both the primary and the secondary key sort descending. Each key's columns come from a
        /// builder method, so editing a builder changes the sort.
        /// </summary>
        internal void SortControlsByCode(IDtoQuery2<QCControlDTO> query)
        {
            query.SortBy(this.BuildControlCodeSort, ColumnSortOrder.Descending)
                 .ThenSortBy(this.BuildControlCodeNameSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds Code, Name and ActiveDisplay in that order. Every other argument stays null, false
        /// or Priority2.None, so only ActiveDisplay is customised, through its caption callback.
        /// </summary>
        internal void BuildControlCodeSort(GridColumnConfigurator<QCControlDTO> columns)
        {
            columns
                .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.ActiveDisplay, this.ApplyControlActiveDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        internal void ApplyControlActiveDisplay(GridColumnBuilder2<QCControlDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Configures the same three columns as BuildControlCodeSort, so the ThenSortBy key matches
        /// the primary key unless one of the two builders is edited.
        /// </summary>
        internal void BuildControlCodeNameSort(GridColumnConfigurator<QCControlDTO> columns)
        {
            columns
                .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.ActiveDisplay, this.ApplyControlActiveDisplayOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Uses the same resource id as ApplyControlActiveDisplay, so both sort keys show an
        /// identical caption.
        /// </summary>
        internal void ApplyControlActiveDisplayOrder(GridColumnBuilder2<QCControlDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        #endregion

        #region ' QC Lots '

        /// <summary>
        /// Mirrors SortControlsByCode for lots, with LotNumber in place of Name; both keys sort
        /// descending.
        /// </summary>
        internal void SortLotsByCode(IDtoQuery2<QCLotDTO> query)
        {
            query.SortBy(this.BuildLotCodeSort, ColumnSortOrder.Descending)
                 .ThenSortBy(this.BuildLotCodeNumberSort, ColumnSortOrder.Descending);
        }

        internal void BuildLotCodeSort(GridColumnConfigurator<QCLotDTO> columns)
        {
            columns
                .AddEditableColumn(l => l.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(l => l.LotNumber, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(l => l.ActiveDisplay, this.ApplyLotActiveDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        internal void ApplyLotActiveDisplay(GridColumnBuilder2<QCLotDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        internal void BuildLotCodeNumberSort(GridColumnConfigurator<QCLotDTO> columns)
        {
            columns
                .AddEditableColumn(l => l.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(l => l.LotNumber, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(l => l.ActiveDisplay, this.ApplyLotActiveDisplayOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        internal void ApplyLotActiveDisplayOrder(GridColumnBuilder2<QCLotDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        #endregion

        #region ' Billing Hold '

        /// <summary>
        /// Returns true for every criteria value except the three listed, including any other enum
        /// member. For example, Immediate gives false, and a value outside the three gives true.
        /// </summary>
        internal bool ShouldHoldBilling(BillingHoldCriteria criteria)
        {
            return criteria != BillingHoldCriteria.Immediate
                && criteria != BillingHoldCriteria.AfterReport
                && criteria != BillingHoldCriteria.AfterResults;
        }

        /// <summary>
        /// Narrower than the check above: only Immediate passes. AfterReport and AfterResults
        /// return false both here and in ShouldHoldBilling.
        /// </summary>
        internal bool IsImmediateBillingHold(BillingHoldCriteria criteria)
        {
            return criteria == BillingHoldCriteria.Immediate;
        }

        #endregion
    }

    /// <summary>
    /// Has no constructor, so Owner and DocumentService must both be assigned before
    /// LoadInternalComments runs.
    /// </summary>
    private sealed class CommentLoadContext
    {
        public DocumentEditForm Owner;
        public DocumentService DocumentService;

        internal IEnumerable<DocumentInternalComment> LoadInternalComments()
        {
            // Reading SelectedId.Value needs a selected document. The service's sequence is
            // returned as is, unlike the ComputeContext loaders, which force enumeration.
            return this.DocumentService.GetInternalComments(this.Owner.SelectedId.Value);
        }
    }

    private sealed class ComputeContext
    {
        public DocumentEditForm Owner;
        public DocumentService DocumentService;

        internal List<int> LoadOrderIds()
        {
            // ToList enumerates the service's sequence at call time, giving the caller a list it
            // can index and enumerate repeatedly.
            return this.DocumentService.GetOrderIds(this.Owner.SelectedId.Value).ToList();
        }

        internal List<int> LoadRequisitionIds()
        {
            return this.DocumentService.GetRequisitionIds(this.Owner.SelectedId.Value).ToList();
        }

        /// <summary>
        /// The pairs come back as an array, in the order the service yields them, with both ints
        /// passed through unchanged.
        /// </summary>
        internal Tuple<int, int>[] LoadRequisitionTestIds()
        {
            return this.DocumentService.GetRequisitionTestIds(this.Owner.SelectedId.Value).ToArray();
        }

        internal Tuple<int, int>[] LoadM2MOrderTestIds()
        {
            return this.DocumentService.GetM2MOrderTestIds(this.Owner.SelectedId.Value).ToArray();
        }
    }
}
