/*
 * Supplies two nested helpers for the alpha microbiology result entry form. DelegateCache holds
 * small selectors, predicates, a combo-box Enter-key handler and grid-column setup methods.
 * SaveContext carries the services, ids and grouped data for saving, and has methods that load
 * results and orders and mark results for rerun. All of SaveContext's fields are public, and the
 * caller must fill in the ones a method reads before calling it.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Automapper;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Joins the two predicates with LinqKit's And, so a row passes only if both conditions
            /// hold. The result stays an expression tree, so a query provider can still translate
            /// it rather than running it as compiled code.
            /// </summary>
            internal Expression<Func<MicrobiologyTestResult, bool>> AndPredicates(Expression<Func<MicrobiologyTestResult, bool>> predicate, Expression<Func<MicrobiologyTestResult, bool>> resultPredicate)
            {
                return predicate.And(resultPredicate);
            }

            /// <summary>
            /// Returns the owning order id. SelectOrderIdKey and SelectOrderIdGroup return the same
            /// value, so any of the three gives the same keys.
            /// </summary>
            internal int SelectOrderId(MicrobiologyTestResult x)
            {
                return x.OrderId;
            }

            internal int SelectOrderIdKey(MicrobiologyTestResult x)
            {
                return x.OrderId;
            }

            internal int SelectOrderIdGroup(MicrobiologyTestResult x)
            {
                return x.OrderId;
            }

            internal bool SelectIsLocked(MicrobiologyTestResult x)
            {
                return x.IsLocked;
            }

            /// <summary>
            /// An inactive range is rejected before its date is read. An active range counts from
            /// the moment EffectiveDate is reached in UTC, inclusive. For example, a range dated
            /// one hour after the current UTC time returns false until that hour passes.
            /// </summary>
            internal bool IsActiveAndEffective(ClinicalRangeAlphaMicroDTO x)
            {
                if (!x.Active)
                {
                    return false;
                }

                return x.EffectiveDate <= DateTime.UtcNow;
            }

            internal String SelectRangeText(ClinicalRangeAlphaMicroDTO x)
            {
                return x.Result;
            }

            internal bool SelectIsUncommentedCritical(MicrobiologyTestResult x)
            {
                return x.IsUncommentedCritical;
            }

            internal bool SelectIsUncommentedReleasedChanged(MicrobiologyTestResult x)
            {
                return x.IsUncommentedReleasedChanged;
            }

            internal bool SelectIsUncommentedWithAdditionalInfo(MicrobiologyTestResult x)
            {
                return x.IsUncommentedWithAdditionalInfo;
            }

            internal IEnumerable<EditableResult> SelectResults(PatientOrder x)
            {
                return x.Results;
            }

            internal bool SelectHasChanges(MicrobiologyTestResult x)
            {
                return x.HasChanges;
            }

            internal IEnumerable<OrderInternalCommentDTO> SelectInternalComments(PatientOrder x)
            {
                return x.InternalComments;
            }

            internal int SelectOrderDtoId(PatientOrder x)
            {
                return x.Id;
            }

            internal bool SelectReleased(MicrobiologyTestResult x)
            {
                return x.Released;
            }

            internal bool SelectHasResult(MicrobiologyTestResult x)
            {
                return x.HasResult;
            }

            /// <summary>
            /// Makes Enter commit the item highlighted in the open dropdown. Any other key, or a
            /// sender that is not a ComboBoxEdit, leaves everything unchanged.
            /// </summary>
            internal void HandleComboBoxEnterKey(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (sender is ComboBoxEdit cbe)
                    {
                        var form = cbe.GetPopupEditForm();

                        // With no popup form, for example when the dropdown was never opened, the
                        // current selection is kept.
                        if (form != default)
                            cbe.SelectedIndex = form?.SelectedItemIndex ?? 0;
                    }
                }
            }

            internal bool IsRangeActive(ClinicalRangeAlphaMicroDTO x)
            {
                return x.Active;
            }

            internal String SelectRangeResult(ClinicalRangeAlphaMicroDTO x)
            {
                return x.Result;
            }

            internal IEnumerable<EditableResult> SelectOrderResults2(PatientOrder x)
            {
                return x.Results;
            }

            internal void ConfigureIdColumn(GridColumnBuilder2<MicrobiologyTestResult, int> x)
            {
                // Hiding the column from customization stops users from bringing the Id column
                // back through the column chooser.
                x.WithCaption("Id").WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureCommentColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                // WithAllowFocus(false) stops the cell from taking focus, so the grid's keyboard
                // navigation passes over this column.
                x.WithCaption("Result").WithAllowFocus(false);
            }

            internal void ConfigureNotesColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithCaption("Method").WithWidth(200).WithAllowFocus(false);
            }

            /// <summary>
            /// Returns the same shared Salmon brush whatever the row. Callers must not dispose it,
            /// because the System.Drawing.Brushes instances are shared across the process.
            /// </summary>
            internal Brush GetHighlightBrush(MicrobiologyTestResult arg)
            {
                return System.Drawing.Brushes.Salmon;
            }

            internal void ConfigureHiddenColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithAllowFocus(false);
            }

            internal void ConfigureResultColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithCaption("AutoVerified").WithAllowFocus(false);
            }

            internal void ConfigureUnitColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithCaption("Adjusted").WithAllowFocus(false);
            }

            internal void ConfigureRangeColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithCaption("HasChanges").WithAllowFocus(false);
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<MicrobiologyTestResult, TestStatus> x)
            {
                // Aligns the header and cells to the near side horizontally and centres them
                // vertically.
                x.WithCaption("TestStatus").WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAllowFocus(false);
            }

            internal void ConfigureSortableIdColumn(GridColumnBuilder2<MicrobiologyTestResult, int> x)
            {
                x.WithCaption("DateEffective").WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureLabelColumn(GridColumnBuilder2<MicrobiologyTestResult, string> x)
            {
                x.WithCaption("Reflexive").WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureSortedColumn(GridColumnBuilder2<MicrobiologyTestResult, int> x)
            {
                // The ascending sort on this hidden column sets the grid's default row order by Id
                // even though users cannot see or re-enable the column.
                x.WithCaption("Id").WithSortOrder(ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization();
            }

            internal bool IsResultLocked(MicrobiologyTestResult x)
            {
                return x.IsLocked;
            }

            internal bool IsLockedFlag(MicrobiologyTestResult x)
            {
                return x.IsLocked;
            }

            internal IEnumerable<EditableResult> SelectResultsForGroup(PatientOrder x)
            {
                return x.Results;
            }

            internal IEnumerable<EditableResult> SelectResultsForExport(PatientOrder x)
            {
                return x.Results;
            }

            internal IEnumerable<EditableResult> SelectResultsForReport(PatientOrder x)
            {
                return x.Results;
            }
        }

        private sealed partial class SaveContext
        {
            /// <summary>
            /// Used for both loading results and marking reruns. Rerun marking works only if this
            /// object also implements IResultServices.
            /// </summary>
            public IMicrobiologyResultServices MicrobiologyServices;

            /// <summary>
            /// Result ids that drive both LoadMicrobiologyResults and MarkResultsForRerun.
            /// </summary>
            public List<int> ResultIds;

            /// <summary>
            /// Additional info sent with the rerun request.
            /// </summary>
            public UpdatedResultAdditionalInfoDTO UpdatedAdditionalInfo;

            public IOrderServices OrderServices;

            /// <summary>
            /// Order ids whose results and internal comments LoadOrderGroups fetches.
            /// </summary>
            public List<int> OrderIds;

            public AlphaMicrobiologyResultEntry Owner;

            /// <summary>
            /// Same shape as LoadOrderGroups returns: order id, order status and the order's
            /// internal comments.
            /// </summary>
            public List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> OrderGroups;

            /// <summary>
            /// Results grouped by an integer key, matching the OrderId selectors above.
            /// </summary>
            public List<IGrouping<int, MicrobiologyTestResult>> ResultGroups;

            public Func<PatientOrder, bool> OrderFilter;

            /// <summary>
            /// Does nothing if the microbiology service does not also implement IResultServices.
            /// Otherwise it records the rerun under the microbiology result capture screen and the
            /// signed-in user's id.
            /// </summary>
            internal void MarkResultsForRerun()
            {
                if (MicrobiologyServices is IResultServices services)
                {
                    services.MarkForRerun(ResultIds, UpdatedAdditionalInfo, LocationType.MicrobiologyResultCaptureScreen, UserAuthenticator.CurrentUserId);
                }
            }

            /// <summary>
            /// The service receives the ids plus a filter lambda and returns results as a base
            /// type. The results are then cast to ResultMicrobiologyAlphaDTO, which throws
            /// InvalidCastException if any item is of another type. AsQueryable lets AutoMapper's
            /// ProjectTo run over the materialized list, and ToList builds the final rows.
            /// </summary>
            internal List<MicrobiologyTestResult> LoadMicrobiologyResults()
            {
                // Culture and DST (antibiogram) results are left out.
                return MicrobiologyServices.GetResultAlphaById(ResultIds, r => r.Type != MIVITIX.Core.Shared.Enums.TestType.Culture && r.Type != MIVITIX.Core.Shared.Enums.TestType.Antibiogram)
                    .Cast<ResultMicrobiologyAlphaDTO>()
                    .AsQueryable()
                    .ProjectTo<MicrobiologyTestResult>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }

            /// <summary>
            /// Each order from GetOrderResults becomes one group, in source order. The order is
            /// projected to PatientOrder through the shared mapper configuration, and then its id,
            /// status and internal comments are taken out.
            /// </summary>
            internal List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> LoadOrderGroups()
            {
                return OrderServices.GetOrderResults(OrderIds)
                    .ProjectTo<PatientOrder>(LISMapper.Instance.ConfigurationProvider)
                    .Select(x => new OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>(x.Id, x.Status, x.InternalComments))
                    .ToList();
            }
        }
    }
}
