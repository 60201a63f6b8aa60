/*
 * Supplies the billing rule edit form's grids and lookups with shared delegates. The nested
 * DelegateCache holds one static field per delegate and one Instance that the delegates bind to.
 * Its methods project billing rule entities into DTO queries, read values from editor and lookup
 * controls, and set captions and visibility on grid columns. The requisition lookup methods fill
 * their static fields on first use with the pattern Field ?? (Field = Instance.Method), so later
 * calls reuse the same delegate object.
 */
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Shared.Enums;

using System;
using System.Linq;

namespace App.Billing
{
    internal partial class BillingRuleEditForm : GridForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Every field is null until something assigns it; inside this class only the four
            /// requisition fields are filled, lazily, by the methods below.
            /// </summary>
            public static Func<IQueryable<BBillingRule>, IQueryable<BillingRuleDTO>> ProjectBillingRules;
            public static Func<IQueryable<BBillingRule>, IQueryable<BBillingRule>> FilterBillingRules;
            public static Func<MaskedTextEditor, string> GetEditorText;
            public static Func<SearchLookUpControl, int?> GetMaxLength;
            public static Func<SearchLookUpControl, int?> GetMinValue;
            public static Func<SearchLookUpControl, int?> GetDefaultValue;
            public static Func<SearchLookUpControl, int?> GetPrecision;
            public static Action<GridColumnBuilder2<BillingRuleDTO, BillingType>> ConfigureBillType;
            public static Action<GridColumnBuilder2<BillingRuleDTO, string>> ConfigureRuleName;
            public static Action<GridColumnBuilder2<BillingRuleDTO, string>> ConfigureRuleCode;
            public static Action<GridColumnBuilder2<BillingRuleDTO, string>> ConfigureRuleDescription;
            public static Action<GridColumnBuilder2<BillingRuleDTO, string>> ConfigureRuleGroup;
            public static Action<GridColumnBuilder2<BillingRuleDTO, string>> ConfigureRuleNote;
            public static Func<RemainingType, EnumItem> RemainingTypeItem;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> ConfigureBillTypeName;
            public static Action<GridColumnBuilder2<PayerDTO, string>> ConfigurePayerName;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ConfigureBillingItemName;
            public static Action<GridColumnBuilder2<PatientDTO, string>> ConfigurePatientName;
            public static Action<GridColumnBuilder2<TestOrderRequisitionDTO, string>> ConfigureRequisitionName;
            public static Action<GridColumnConfigurator<TestOrderRequisitionDTO>> ConfigureRequisitionRows;
            public static Action<GridColumnBuilder2<TestOrderRequisitionDTO, string>> ConfigureRequisitionLabel;
            public static Action<GridColumnConfigurator<TestOrderRequisitionDTO>> ConfigureRequisitionSort;
            public static Action<IDtoQuery2<TestOrderRequisitionDTO>> ConfigureRequisitionGrid;
            public static Action<GridConfigurator<TestOrderRequisitionDTO>> ConfigureRequisitionSummary;
            public static Action<GridColumnBuilder2<CptCodeDTO, string>> ConfigureCptCodeName;
            public static Func<CptCodeDTO, M2MBillingRuleCptCodeDTO> CreateRuleCptCode;
            public static Action<GridBuilder<M2MBillingRuleCptCodeDTO>> ConfigureRuleCptCodes;

            /// <summary>
            /// The single shared target for the method-group delegates, so each cached delegate
            /// points at the same object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Only composes a select projection onto the incoming query; nothing runs until the
            /// caller enumerates the result.
            /// </summary>
            internal IQueryable<BillingRuleDTO> BuildRuleDtoSelector(IQueryable<BBillingRule> rules)
            {
                return from billingrule in rules
                       select new BillingRuleDTO
                       {
                           Id = billingrule.Id,
                           Name = billingrule.Name,
                           Type = billingrule.Type,
                           BillTo = billingrule.BillTo,
                           BillTypeName = billingrule.BillType.Name ?? "",
                           PayerName = billingrule.Payer.Name ?? "",
                           ClientName = billingrule.Client.Name ?? "",
                           PatientName = billingrule.Patient.FirstName + " " + billingrule.Patient.LastName ?? "",
                           Active = billingrule.Active,
                           StatusFormatted = billingrule.Active ? "Active" : "Inactive"
                       };
            }

            /// <summary>
            /// Identity filter: returns the same query object with no condition added, so every
            /// rule the caller passes stays in.
            /// </summary>
            internal IQueryable<BBillingRule> PassThroughRules(IQueryable<BBillingRule> rules)
            {
                return rules;
            }

            internal string GetText(MaskedTextEditor editor)
            {
                return editor.Text;
            }

            /// <summary>
            /// A disabled control yields null whatever is selected; an enabled one returns
            /// SelectedId, which may itself be null.
            /// </summary>
            internal int? GetEnabledValue(SearchLookUpControl control)
            {
                if (!control.Enabled)
                    return null;
                return control.SelectedId;
            }

            /// <summary>
            /// Same rule as GetEnabledValue: null while the control is disabled, otherwise the
            /// selected id.
            /// </summary>
            internal int? GetEnabledMinValue(SearchLookUpControl control)
            {
                if (!control.Enabled)
                    return null;
                return control.SelectedId;
            }

            /// <summary>
            /// Reads the selection without checking Enabled, so a disabled control still reports
            /// its id.
            /// </summary>
            internal int? GetValue(SearchLookUpControl control)
            {
                return control.SelectedId;
            }

            internal int? GetRawValue(SearchLookUpControl control)
            {
                return control.SelectedId;
            }

            /// <summary>
            /// Only hides the column; its caption is left as the builder's default.
            /// </summary>
            internal void HideBillType(GridColumnBuilder2<BillingRuleDTO, BillingType> column)
            {
                column.WithVisible(false);
            }

            /// <summary>
            /// Each With call returns the builder, so the caption is set and the column hidden in
            /// one chain; the caption text comes from the resource lookup by numeric id.
            /// </summary>
            internal void HideRuleName(GridColumnBuilder2<BillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146)).WithVisible(false);
            }

            internal void HideRuleCode(GridColumnBuilder2<BillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884)).WithVisible(false);
            }

            internal void HideRuleDescription(GridColumnBuilder2<BillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithVisible(false);
            }

            internal void HideRuleGroup(GridColumnBuilder2<BillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(152077)).WithVisible(false);
            }

            /// <summary>
            /// Sets only the caption, so unlike the methods above this column keeps its default
            /// visibility.
            /// </summary>
            internal void HideRuleNote(GridColumnBuilder2<BillingRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Pairs display text from EnumHelper.ValueToString with the enum value itself, so a
            /// list shows the text while the item still carries the RemainingType.
            /// </summary>
            internal EnumItem CreateRemainingItem(RemainingType type)
            {
                return new EnumItem(EnumHelper.ValueToString<RemainingType>(type, true), type);
            }

            /// <summary>
            /// This and the next three name-column methods set the same resource caption that
            /// SetRequisitionStatusCaption uses, and none changes visibility.
            /// </summary>
            internal void HideBillTypeName(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void HidePayerName(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void HideBillingItemName(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void HidePatientName(GridColumnBuilder2<PatientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Code, Name and ActiveDisplay, the order every lookup sort of this form uses.
            /// </summary>
            internal void ApplyTestRequisitionSort(GridColumnConfigurator<TestOrderRequisitionDTO> columns)
            {
                // Adds three editable columns in order; all but the first argument are left at
                // null, false or Priority2.None. Only the third column gets a configuring
                // delegate, and on the first call that delegate is created and stored in
                // ConfigureRequisitionName, then reused on every later call.
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, ConfigureRequisitionName ?? (ConfigureRequisitionName = Instance.SetRequisitionStatusCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Builds the same three columns as ApplyTestRequisitionSort but caches its caption
            /// delegate in ConfigureRequisitionLabel; both fields end up bound to
            /// SetRequisitionStatusCaption on Instance.
            /// </summary>
            internal void ApplyTestRequisitionSortWithDisplay(GridColumnConfigurator<TestOrderRequisitionDTO> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, ConfigureRequisitionLabel ?? (ConfigureRequisitionLabel = Instance.SetRequisitionStatusCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetRequisitionStatusCaption(GridColumnBuilder2<TestOrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The lookup grid shows Code then Name.
            /// </summary>
            internal void OrderTestRequisitionsByCodeName(GridConfigurator<TestOrderRequisitionDTO> grid)
            {
                // Plain grid columns here, not editable ones, with every optional argument left
                // null.
                grid.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// The primary sort uses the columns from ApplyTestRequisitionSort and the tie-break
            /// uses those from ApplyTestRequisitionSortWithDisplay, both descending.
            /// </summary>
            internal void ApplyRequisitionSort(IDtoQuery2<TestOrderRequisitionDTO> query)
            {
                // Both column delegates are cached on first call, so repeated sorts do not
                // allocate new delegates.
                query.SortBy(ConfigureRequisitionRows ?? (ConfigureRequisitionRows = Instance.ApplyTestRequisitionSort), ColumnSortOrder.Descending)
                     .ThenSortBy(ConfigureRequisitionSort ?? (ConfigureRequisitionSort = Instance.ApplyTestRequisitionSortWithDisplay), ColumnSortOrder.Descending);
            }
        }
    }
}
