/*
 * Gives tree-node lookups of TreeTestInfo records and a single stateless DelegateCache whose
 * methods serve as delegate targets. These include key selectors, a root-level check, and
 * column-setup callbacks. The two specimen-line column sets and the requisition delegates are
 * passed to SortBy and ThenSortBy to build two-level descending sorts.
 */
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;

namespace App.Billing
{
    /// <summary>
	/// The tests selector control.
	/// </summary>
	internal partial class TestTreeControl : UserControl
    {
        /// <summary>
		/// Retrieves the tree test info by node.
		/// </summary>
		/// <param name="node">
		/// The node.
		/// </param>
		/// <returns>
		/// The <see cref="TreeTestInfo"/>.
		/// </returns>
		private TreeTestInfo GetTestInfo(TreeListNode node)
        {
            // The cast assumes each node's data record is a TreeTestInfo; another record type
            // throws InvalidCastException, while a null record comes back as null.
            return (TreeTestInfo)testTree.GetDataRecordByNode(node);
        }

        private int GetTestId(TreeListNode node)
        {
            // Unlike GetTestInfo, this dereferences the record at once, so a null record throws
            // NullReferenceException instead of returning null.
            return ((TreeTestInfo)testTree.GetDataRecordByNode(node)).Id;
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Its methods keep no fields, so this one shared instance serves every caller.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            internal int GetTestId(TreeTestInfo info)
            {
                return info.Id;
            }

            internal bool IsRootTest(TreeTestInfo info)
            {
                // Only top-level nodes have Level 0; any deeper node returns false.
                return info.Level == 0;
            }

            internal int GetTestKey(TreeTestInfo info)
            {
                // Returns the same Id as GetTestId, so a test's key and its id are always equal.
                return info.Id;
            }

            internal int GetDtoId(SpecimenTypeLine line)
            {
                return line.Id;
            }

            internal void ApplySpecimenSorting(IDtoQuery2<SpecimenTypeLine> query)
            {
                // The first column set orders the lines and the second breaks ties; both sorts run
                // descending.
                query
                    .SortBy(BuildCodeAndNameFilter, ColumnSortOrder.Descending)
                    .ThenSortBy(BuildCodeOrNameFilter, ColumnSortOrder.Descending);
            }

            internal void BuildCodeAndNameFilter(GridColumnConfigurator<SpecimenTypeLine> configurator)
            {
                // Of the four columns, only AddedByTest and ActiveDisplay get builder callbacks;
                // Code and Name keep every option at its default.
                configurator
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.AddedByTest, ClearAddedByTestFlag, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.ActiveDisplay, ClearActiveDisplayText, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ClearAddedByTestFlag(GridColumnBuilder2<SpecimenTypeLine, bool> column)
            {
                // Keeps AddedByTest in the column set but hidden from view.
                column.WithVisible(false);
            }

            internal void ClearActiveDisplayText(GridColumnBuilder2<SpecimenTypeLine, string> column)
            {
                // Sets the ActiveDisplay caption from resource string 13842.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildCodeOrNameFilter(GridColumnConfigurator<SpecimenTypeLine> configurator)
            {
                // Matches BuildCodeAndNameFilter, except that an Amount column with Priority2.High
                // sits between AddedByTest and ActiveDisplay.
                configurator
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.AddedByTest, ClearAddedByTestFlagAnd, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Amount, null, null, null, null, null, false, Priority2.High, null, null, null, null, false)
                    .AddEditableColumn(s => s.ActiveDisplay, ClearActiveDisplayTextAnd, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ClearAddedByTestFlagAnd(GridColumnBuilder2<SpecimenTypeLine, bool> column)
            {
                // Does the same as ClearAddedByTestFlag, here for the second column set.
                column.WithVisible(false);
            }

            internal void ClearActiveDisplayTextAnd(GridColumnBuilder2<SpecimenTypeLine, string> column)
            {
                // Sets the same caption as ClearActiveDisplayText.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SortRequisitions(IDtoQuery2<CollectionSiteOrderRequisitionDTO> query)
            {
                // Requisition DTOs get the same two-level descending pattern as specimen lines.
                query
                    .SortBy(ApplyCodeNameDisplayFilter, ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyCodeNameDisplayOrder, ColumnSortOrder.Descending);
            }
        }
    }
}
