/*
 * Builds the grid column setups and query sort orders for three row types: AditionalFeeDTO,
 * Organism2 and TestPanel. Each Build method adds Code, Name and ActiveDisplay columns to a
 * GridColumnConfigurator and passes an Apply method as the ActiveDisplay column's callback, which
 * sets that column's caption. The Configure methods give Build methods to an IDtoQuery2 as primary
 * and secondary sort specifications, both descending. Every delegate is bound to Instance on first
 * use and kept in a cache field, so later calls reuse the same delegate object.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Code and Name get no callback and keep the defaults of AddEditableColumn; only
            /// ActiveDisplay gets one.
            /// </summary>
            internal void BuildAdditionalFeeSort(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                // The ?? assignment creates the delegate only while the cache field is null, so
                // only the first call allocates it.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        AdditionalFeeCodeSortCache ?? (AdditionalFeeCodeSortCache = Instance.ApplyAdditionalFeeCodeSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Runs as the ActiveDisplay callback and changes nothing on the builder except its
            /// caption.
            /// </summary>
            internal void ApplyAdditionalFeeCodeSort(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                // All four Apply methods read resource 13842, so ActiveDisplay gets the same
                // caption in every grid set up here.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as BuildAdditionalFeeSort, but through its own cache
            /// field and Apply method, so the two delegates are cached separately.
            /// </summary>
            internal void BuildAdditionalFeeDisplaySort(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        AdditionalFeeDisplaySortCache ?? (AdditionalFeeDisplaySortCache = Instance.ApplyAdditionalFeeDisplaySort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyAdditionalFeeDisplaySort(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The primary sort comes from BuildItemCodeNameSort and the secondary from
            /// BuildItemDisplaySort, both descending; reversing the two calls would change which
            /// one leads.
            /// </summary>
            internal void ConfigureItemSort(IDtoQuery2<Organism2> query)
            {
                query
                    .SortBy(ItemCodeNameSortCache ?? (ItemCodeNameSortCache = Instance.BuildItemCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(ItemThenCache ?? (ItemThenCache = Instance.BuildItemDisplaySort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Used as the primary sort specification in ConfigureItemSort, with
            /// ApplyItemDisplaySort as the ActiveDisplay callback.
            /// </summary>
            internal void BuildItemCodeNameSort(GridColumnConfigurator<Organism2> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        ItemDisplaySortCache ?? (ItemDisplaySortCache = Instance.ApplyItemDisplaySort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyItemDisplaySort(GridColumnBuilder2<Organism2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Used as the secondary sort specification in ConfigureItemSort; it differs from
            /// BuildItemCodeNameSort only in its callback and cache field.
            /// </summary>
            internal void BuildItemDisplaySort(GridColumnConfigurator<Organism2> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        ItemDisplayOrderCache ?? (ItemDisplayOrderCache = Instance.ApplyItemDisplayOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyItemDisplayOrder(GridColumnBuilder2<Organism2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Both sort levels use BuildServiceCodeNameSort, but each is stored in its own cache
            /// field, so two separate delegate objects exist for the same method.
            /// </summary>
            internal void ConfigureServiceSort(IDtoQuery2<TestPanel> query)
            {
                query
                    .SortBy(ProcedureRecordSetter ?? (ProcedureRecordSetter = Instance.BuildServiceCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(ProcedureRecordSetterTwo ?? (ProcedureRecordSetterTwo = Instance.BuildServiceCodeNameSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Serves both sort levels of ConfigureServiceSort, with ApplyServiceDisplaySort as the
            /// ActiveDisplay callback.
            /// </summary>
            internal void BuildServiceCodeNameSort(GridColumnConfigurator<TestPanel> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        ProcedureRecordTextSetter ?? (ProcedureRecordTextSetter = Instance.ApplyServiceDisplaySort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Created once through ProcedureRecordTextSetter and reused on every later call to
            /// BuildServiceCodeNameSort.
            /// </summary>
            internal void ApplyServiceDisplaySort(GridColumnBuilder2<TestPanel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
