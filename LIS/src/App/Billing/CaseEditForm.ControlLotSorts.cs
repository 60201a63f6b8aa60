/*
 * Describes grid column layouts for QC controls and QC lots, plus a descending sort specification
 * for lot queries, as nested helpers of the case edit form. Each layout method adds three editable
 * columns through a fluent configurator: Code, then Name or LotNumber, then ActiveDisplay. The
 * ActiveDisplay column gets its caption from a small builder method. That method is wrapped in a
 * delegate built from Instance on first use, stored in a field and reused on later calls.
 * BindingClosure groups the form, the case query and the combo box readers that binding code for
 * the case grid shares.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private sealed partial class SortDelegateCache {
            /// <summary>
            /// Despite its name, this method only adds columns and sorts nothing. Each
            /// AddEditableColumn call is made on the object returned by the previous one, so Code,
            /// Name and ActiveDisplay are added in that sequence.
            /// </summary>
            internal void SortControlsByCode(GridColumnConfigurator<QCControlDTO> configurator) {
                var q = configurator.AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                var q1 = q.AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                Expression<Func<QCControlDTO, string>> asq = e => e.ActiveDisplay;
                // The null-coalescing assignment builds the caption delegate only when
                // CachedControlCodeDisplay is null. Later calls pass the same delegate instance
                // instead of allocating a new one.
                q1.AddEditableColumn<string>(asq, CachedControlCodeDisplay ?? (CachedControlCodeDisplay = new Action<GridColumnBuilder2<QCControlDTO, string>>(Instance.ShowControlCodeDisplay)), null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            /// <summary>
            /// Sets the ActiveDisplay caption from resource string 13842. The builder returned by
            /// WithCaption is kept in a local and not used further.
            /// </summary>
            internal void ShowControlCodeDisplay(GridColumnBuilder2<QCControlDTO, string> builder) {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The body matches SortControlsByCode column for column. It differs only in which
            /// cached caption delegate it stores and passes.
            /// </summary>
            internal void SortControlsByCodeAndName(GridColumnConfigurator<QCControlDTO> configurator) {
                var q = configurator.AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                var q1 = q.AddEditableColumn<string>(e => e.Name, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                Expression<Func<QCControlDTO, string>> asq = e => e.ActiveDisplay;
                // CachedControlNameDisplay is filled independently of CachedControlCodeDisplay, so
                // the first call of each layout method creates its own delegate.
                q1.AddEditableColumn<string>(asq, CachedControlNameDisplay ?? (CachedControlNameDisplay = new Action<GridColumnBuilder2<QCControlDTO, string>>(Instance.ShowControlNameDisplay)), null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            /// <summary>
            /// Uses the same resource id as the other caption builders, so every ActiveDisplay
            /// column shown by this file carries the same caption.
            /// </summary>
            internal void ShowControlNameDisplay(GridColumnBuilder2<QCControlDTO, string> builder) {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts the lot query by the OrderLotsByCodeAndNumber layout and then by the
            /// OrderLotsByCodeNumberAndDisplay layout, both descending. SortBy must come first
            /// because ThenSortBy is called on its result.
            /// </summary>
            internal void OrderLotsByCodeDescending(IDtoQuery2<QCLotDTO> query) {
                var q = query.SortBy(CachedLotCodeSort ?? (CachedLotCodeSort = new Action<GridColumnConfigurator<QCLotDTO>>(Instance.OrderLotsByCodeAndNumber)), DevExpress.Data.ColumnSortOrder.Descending);
                var q1 = q.ThenSortBy(CachedLotDescendingSort ?? (CachedLotDescendingSort = new Action<GridColumnConfigurator<QCLotDTO>>(Instance.OrderLotsByCodeNumberAndDisplay)), DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, LotNumber and ActiveDisplay columns for lots. It is used as the primary
            /// sort key in OrderLotsByCodeDescending.
            /// </summary>
            internal void OrderLotsByCodeAndNumber(GridColumnConfigurator<QCLotDTO> configurator) {
                var q = configurator.AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                var q1 = q.AddEditableColumn<string>(e => e.LotNumber, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                Expression<Func<QCLotDTO, string>> asq = e => e.ActiveDisplay;
                q1.AddEditableColumn<string>(asq, CachedLotCodeDisplay ?? (CachedLotCodeDisplay = new Action<GridColumnBuilder2<QCLotDTO, string>>(Instance.ShowLotCodeDisplay)), null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            internal void ShowLotCodeDisplay(GridColumnBuilder2<QCLotDTO, string> builder) {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three lot columns as OrderLotsByCodeAndNumber but stores its caption
            /// delegate in CachedLotNumberDisplay. It serves as the secondary sort key.
            /// </summary>
            internal void OrderLotsByCodeNumberAndDisplay(GridColumnConfigurator<QCLotDTO> configurator) {
                var q = configurator.AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                var q1 = q.AddEditableColumn<string>(e => e.LotNumber, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
                Expression<Func<QCLotDTO, string>> asq = e => e.ActiveDisplay;
                q1.AddEditableColumn<string>(asq, CachedLotNumberDisplay ?? (CachedLotNumberDisplay = new Action<GridColumnBuilder2<QCLotDTO, string>>(Instance.ShowLotDisplayName)), null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            /// <summary>
            /// Caption builder for the secondary lot layout, with the same resource id as
            /// ShowLotCodeDisplay.
            /// </summary>
            internal void ShowLotDisplayName(GridColumnBuilder2<QCLotDTO, string> builder) {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }

        private sealed partial class BindingClosure
        {
            /// <summary>
            /// Form instance that the binding belongs to.
            /// </summary>
            public CaseEditForm Owner;
            /// <summary>
            /// Case query that is shared by the code using this closure.
            /// </summary>
            public IQueryable<Case> cases;
            /// <summary>
            /// Converts a status combo box to a CaseStatus. StatusIsEmpty is a separate test on the
            /// same control.
            /// </summary>
            public Func<ComboBoxEdit, CaseStatus> StatusReader;
            public Func<ComboBoxEdit, bool> StatusIsEmpty;
            /// <summary>
            /// Priority counterparts of the status reader and empty test.
            /// </summary>
            public Func<ComboBoxEdit, CasePriority> PriorityReader;
            public Func<ComboBoxEdit, bool> PriorityIsEmpty;
            /// <summary>
            /// Callback that receives the case grid.
            /// </summary>
            public Action<EntityGrid<Case, CaseDTO>> BindingCompleted;
        }
    }
}
