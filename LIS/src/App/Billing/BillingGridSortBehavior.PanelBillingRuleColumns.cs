/*
 * Sets up the panel billing rule grid within its nested scope by binding the rule rows and
 * declaring the string columns the grid shows.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {

        //************************************************** Panel Billing Rule Grid Queries ********************************************************//

        private sealed partial class PanelBillingRuleScope
        {
            /// <summary>
            /// Passes this scope's Rules and ProjectRules to BindRows for the grid it is given.
            /// </summary>
            internal void ConfigureColumns(EntityGrid<PanelBillingRule, PanelBillingRuleDTO> grid)
            {
                // Each call acts on the value the previous one returns, so multi-select and the
                // three columns all apply to this binding. Name gets no delegate, while PanelName
                // and StatusFormatted each take a different delegate from DelegateCache.Instance.
                // The remaining arguments are the same for all three columns.
                grid.BindRows(Rules, ProjectRules, GridDataSourceType.FeedBack)
                   .WithMultiSelect(true)
                   .ConfigureColumn<string>(f => f.Name, null, null, null, null, false, Priority2.None, null, false)
                   .ConfigureColumn<string>(f => f.PanelName, DelegateCache.Instance.ApplyPanelRuleName, null, null, null, false, Priority2.None, null, false)
                   .ConfigureColumn<string>(f => f.StatusFormatted, DelegateCache.Instance.ApplyPanelRuleNameAlternate, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
