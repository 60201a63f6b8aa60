/*
 * Wires a ReportRule entity editor to its owning form. BindEditors attaches the form's controls
 * and routes the editor's callbacks to Owner's methods. It binds two text edits to DTO fields and
 * registers LoadRules as the query-built callback. LoadRules then binds the grid rows and
 * configures the grid's columns.
 */
#region using
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using LIS.Express.Core.GridEntity2.Enum;
#endregion

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        private sealed partial class BindingState
        {
            internal void BindEditors(EntityEditor<ReportRule, ReportRuleDTO> editor)
            {
                // The chain keeps returning the builder, and each registered callback only
                // forwards to a method on Owner.
                var formLoader = editor
                    .AddHeaderControls(new Control[] { Owner.nameEdit })
                    .AddToolbarControls(new Control[] { Owner.printButton })
                    .AddFooterControls(new Control[] { Owner.reportTypeCombo })
                .OnDtoLoaded(a => Owner.LoadRule(a))
                .AddRowAction((a, x) => Owner.ApplyFormValues(a, x))
                .AddEventHandler((sender, e) => Owner.OnRefreshClick(sender, e), true)

                .OnResultLoaded(e => Owner.ValidateInput(e))
                .AddChangeHandler(x => Owner.SaveRuleWithScheduler(x))
                .OnFilterApplied(x => Owner.OpenDuplicateRule(x))
                .OnEntityChanged(e => Owner.SaveBasicRule(e));
                // Owner.nameEdit is bound to Code and Owner.codeEdit to Name, and each uses its
                // own text getter from DelegateCache.
                var x1 = formLoader.BindValue<string, DevExpress.XtraEditors.TextEdit>(d => d.Code,
                    Owner.nameEdit, DelegateCache.Instance.GetEditText);
                // Configure is assigned on the first call and reused afterward, so repeated
                // BindEditors calls pass the same LoadRules delegate instance.
                x1.BindValue<string, DevExpress.XtraEditors.TextEdit>(d => d.Name,
                    Owner.codeEdit, DelegateCache.Instance.GetEditTextValue)
                    .OnQueryBuilt(Configure ?? (Configure = new System.Action<EntityGrid<ReportRule, ReportRuleDTO>>(LoadRules)));
            }
            internal void LoadRules(EntityGrid<ReportRule, ReportRuleDTO> grid)
            {
                // Rows come from ReportRules through the service projection. The five columns
                // differ mainly in their setup delegate, and Scheduler also gets a description
                // getter for its display.
                var mappers = grid.BindRows(ReportRules, ReportRuleService.Projection(), GridDataSourceType.FeedBack)
                
                .ConfigureColumn<string>(d => d.Code, DelegateCache.Instance.SetDisplayedColumnWidth, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(d => d.Name, DelegateCache.Instance.SetAutoColumnWidth, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(d => d.DisplayDestinations, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<SchedulerDTO>(d => d.Scheduler, DelegateCache.Instance.ConfigureSchedulerColumn, null, DelegateCache.Instance.GetScheduleDescription, null, false, Priority2.None, null, false)
                .ConfigureColumn<bool>(d => d.Active, DelegateCache.Instance.ConfigureBoolColumn, null, null, null, false, Priority2.None, null, false);
                // Row highlighting is driven by Owner.TryScheduleRuleJob, with the second argument
                // left null.
                mappers.HighlightRows(Owner.TryScheduleRuleJob, null);
            }
        }
    }
}
