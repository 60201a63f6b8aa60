/*
 * Nested helpers of BillTypeEditor set up a bill-type grid and a clearing-house lookup. One method
 * binds the BillTypes query into the grid through ProjectToDto, with multi-select on and three
 * configured columns. The other gives a lookup its source, its display and value members and three
 * columns. The remaining classes only hold state for these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace App.Billing
{
    internal partial class BillTypeEditor
    {
        private sealed partial class BillTypeGridContext
        {
            /// <summary>
            /// Despite its name, this applies no sort order: it binds rows and configures columns,
            /// attaching handlers from the shared BillTypeGridHandlers instance to the Code and
            /// StatusFormatted columns.
            /// </summary>
            internal void SortBillTypes(EntityGrid<BillingBillType, BillTypeDTO> grid)
            {
                grid.BindRows(BillTypes, ProjectToDto, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn<string>(x => x.Code, BillTypeGridHandlers.Instance.SetBillTypeAutoSize, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.StatusFormatted, BillTypeGridHandlers.Instance.SetColumnCaption, null, null, null, false, Priority2.None, null, false);
            }
        }

        private sealed class ClearingHouseList
        {
            /// <summary>
            /// Assign this before SortClearingHouses runs, since it is handed to SetSource as the
            /// lookup's data.
            /// </summary>
            public IQueryable<ClearingHouseDTO> Source;

            internal void SortClearingHouses(LookupEditor<ClearingHouseDTO> editor)
            {
                editor.SetSource(Source, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, BillTypeGridHandlers.Instance.ApplyClearingHouseNameSort, null, null, null);
            }
        }

        private sealed class BillTypeFilterTarget
        {
            public BillTypeEditor Owner;

            public IEnumerable<int> Ids;
        }

        private sealed partial class BillTypeGridClosure
        {
            public IQueryable<BillingBillType> BillTypes;

            public Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> Projection;

            public BillTypeFilterTarget c50abcbd1abb5bf767d7d5b8bfedaf1c1;

            public Action<EntityGrid<BillingBillType, BillTypeDTO>> ApplyOrdering;
        }
    }
}
