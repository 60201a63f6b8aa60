using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        /// <summary>
        /// The cached delegates of the rule editor, per rule entity and DTO type: the rule query as given, the
        /// editor's control readers and the rule grid's column setups.
        /// </summary>
        private sealed class DelegateCache<TEntity, TDto>
            where TEntity : AutovalidationRule
            where TDto : AutovalidationRuleDTO
        {
            public static readonly DelegateCache<TEntity, TDto> Instance = new DelegateCache<TEntity, TDto>();

            internal IQueryable<TEntity> PassThroughQuery(IQueryable<TEntity> query) => query;

            internal string GetEditText(TextEdit edit) => edit.Text;

            internal string GetEditTextValue(TextEdit edit) => edit.Text;

            /// <summary>The combo holds ResultTypeWrapper2 items (see ValidateForm).</summary>
            internal ResultType GetSelectedResultType(ComboBoxEdit edit) => ((ResultTypeWrapper2)edit.SelectedItem).Value;

            internal IEnumerable<int> SelectRuleIds(LookupPanel panel) => panel.SelectedIdsView;

            internal IEnumerable<int> SelectCriteriaIds(RelationSelector selector) => selector.CheckedIds;

            internal IEnumerable<int> SelectActionIds(RelationSelector selector) => selector.CheckedIds;

            internal IEnumerable<int> SelectResultIds(RelationSelector selector) => selector.CheckedIds;

            internal void AutosizeTextColumn(GridColumnBuilder2<TDto, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void ProbeTextColumn(GridColumnBuilder2<TDto, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void AutosizeResultTypeColumn(GridColumnBuilder2<TDto, ResultType> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void AutosizeActionColumn(GridColumnBuilder2<TDto, AutovalidationAction> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void AutosizeNameColumn(GridColumnBuilder2<TDto, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
        }
    }
}
