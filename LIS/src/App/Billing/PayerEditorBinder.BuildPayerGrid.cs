/*
 * Nested helper classes that hold state for editing payers. BindingContext keeps a payer query and
 * its DTO projection and uses them to bind a multi-select payer grid with three configured
 * columns. DuplicateCheckContext tests a value against stored text. PayerCreateContext and
 * PayerBindingScope contain only fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace App.Billing
{
    internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
    {
        private sealed partial class BindingContext
        {
            public PayerEditorBinder Catalog;
            public System.Linq.IQueryable<BillingPayer> Payers;
            public System.Func<System.Linq.IQueryable<BillingPayer>, System.Linq.IQueryable<PayerDTO>> PayerProjection;

            internal void BuildPayerGrid(EntityGrid<BillingPayer, PayerDTO> grid)
            {
                // Payers and PayerProjection are both read here, so set them before calling. Rows
                // are bound in FeedBack mode, and each column setting chains onto the returned
                // binding.
                grid.BindRows(Payers, PayerProjection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn<string>(x => x.Code, DelegateCache.Instance.AutoSizePayerCodeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.StatusFormatted, DelegateCache.Instance.SetPayerCodeCaption, null, null, null, false, Priority2.None, null, false);
            }
        }

        private sealed class DuplicateCheckContext
        {
            public string Text;

            internal bool MatchesText(string value)
            {
                // Ordinal, case-sensitive substring test. For example, Text "ACME-01" with value
                // "ME-0" gives true. An empty value always gives true, and a null Text throws.
                return Text.Contains(value);
            }
        }

        private sealed class PayerCreateContext
        {
            public PayerEditorBinder Source;
            public IEnumerable<int> Ids;
        }

        private sealed partial class PayerBindingScope
        {
            public IQueryable<BillingPayer> Payers;
            public Func<IQueryable<BillingPayer>, IQueryable<PayerDTO>> ProjectPayers;
            public PayerCreateContext Scope;
            public Action<EntityGrid<BillingPayer, PayerDTO>> ApplyFormatting;
        }
    }
}
