/*
 * Configures data sources and columns for the owning form's grids and lookup editors.
 * ModifierRuleFilter binds a modifier rule grid to RuleQuery through Projection with multi-select,
 * and offers helpers that pass an editor's selected row id through only for one specific charge
 * combo box selection. The CPT code, test and additional fee filters each hand a caller-assigned
 * Source queryable to a builder or editor, then add Code, Name and ActiveDisplay columns. Source
 * fields must be set before the Apply methods run, because they are passed straight into the
 * builder calls.
 */
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using System.Linq;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class ModifierRuleFilter
        {
            /// <summary>
            /// Each ValueIfSelectedIndexN helper returns the editor's SelectedRowId only when
            /// Owner.chargeComboBox.SelectedIndex equals N, and null otherwise. For example, with
            /// SelectedIndex 4, ValueIfSelectedIndex4 yields the row id and the other six helpers
            /// yield null.
            /// </summary>
            internal int? ValueIfSelectedIndex1(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 1 ? editor.SelectedRowId : null;
            }

            /// <summary>
            /// The helpers differ only in the index they compare against. The checked values run 1,
            /// 2, 4, 8, 16, 32, 64, so an index such as 3 matches none of them.
            /// </summary>
            internal int? ValueIfSelectedIndex2(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 2 ? editor.SelectedRowId : null;
            }

            internal int? ValueIfSelectedIndex4(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 4 ? editor.SelectedRowId : null;
            }

            internal int? ValueIfSelectedIndex8(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 8 ? editor.SelectedRowId : null;
            }

            internal int? ValueIfSelectedIndex16(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 16 ? editor.SelectedRowId : null;
            }

            internal int? ValueIfSelectedIndex32(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 32 ? editor.SelectedRowId : null;
            }

            internal int? ValueIfSelectedIndex64(SearchLookUpEditor editor)
            {
                return Owner.chargeComboBox.SelectedIndex == 64 ? editor.SelectedRowId : null;
            }

            /// <summary>
            /// Applies the modifier rule grid setup in one fluent chain on the given grid.
            /// </summary>
            internal void ApplyModifierRuleSort(EntityGrid<BillingModifierRule, ModifierRuleDTO> grid)
            {
                // All four column calls pass the same trailing arguments. Item and StatusFormatted
                // also receive formatting delegates taken from DelegateCache.Instance, while Name
                // and Charge receive none.
                grid.BindRows(RuleQuery, Projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Charge, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Item, DelegateCache.Instance.ConfigureItemColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.StatusFormatted, DelegateCache.Instance.ConfigureStatusColumn, null, null, null, false, Priority2.None, null, false);
            }
        }

        private sealed class CptCodeFilter
        {
            /// <summary>
            /// Passed unchanged to WithSource when ApplyCptCodeSort runs.
            /// </summary>
            public IQueryable<CptCodeDTO> Source;

            internal void ApplyCptCodeSort(GridLookUpBuilder<M2MBillingCptCodeModifierRuleDTO, CptCodeDTO> builder)
            {
                // The same resource key is used both as the last WithSource argument and as the
                // value member. Multi-select uses check-box row selection, and ActiveDisplay gets
                // its own filter delegate.
                builder.WithSource(Source, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.ActiveDisplay, DelegateCache.Instance.ApplyCptCodeFilter, null, null, null);
            }
        }

        private sealed class TestBasicFilter
        {
            public IQueryable<TestBasicDTO> Source;

            internal void ApplyTestBasicSort(LookupEditor<TestBasicDTO> editor)
            {
                // This chain matches the CPT setup but has no multi-select call, so the editor
                // keeps its single-selection behaviour. The value member again reuses the key
                // passed to SetSource.
                editor.SetSource(Source, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.ActiveDisplay, DelegateCache.Instance.ApplyTestBasicFilter, null, null, null);
            }
        }

        private sealed class AdditionalFeeFilter
        {
            public IQueryable<AditionalFeeDTO> Source;

            internal void ApplyAdditionalFeeSort(LookupEditor<AditionalFeeDTO> editor)
            {
                // This chain has the same shape as the test lookup, with only the element type and
                // the ActiveDisplay delegate changed.
                editor.SetSource(Source, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(354728))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.ActiveDisplay, DelegateCache.Instance.ApplyAdditionalFeeFilter, null, null, null);
            }
        }

        private sealed partial class ProcedureFilter
        {
            /// <summary>
            /// Query of microbiology procedure DTOs held by ProcedureFilter.
            /// </summary>
            public IQueryable<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO> Procedures;
        }
    }
}
