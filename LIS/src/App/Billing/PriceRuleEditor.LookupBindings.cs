/*
 * Fills the organism and sensitivity lookup editors with Code, Name and ActiveDisplay columns,
 * taking the rows from the query provider and the sensitivity service. It also holds a nested
 * class of small readers that return the state of an editor or panel, such as text, date, check
 * state, select-all flag or selected ids. These readers are instance methods on one shared
 * DelegateCache.Instance. Static Func fields with matching signatures sit beside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        #region Lookup population

        /// <summary>
        /// The same resource key is passed as the source key and as the value member, so the
        /// editor's value is the keyed property of the chosen organism. The chained calls return
        /// the editor each time. The columns appear in the order they are added, and only the
        /// ActiveDisplay column gets a caption callback.
        /// </summary>
        private void BindLookupItems(LookupEditor<Organism2> editor)
        {
            editor
                .SetSource(queryProvider.GetAllOrganisms(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(o => o.Code, null, null, null, null)
                .AddColumn(o => o.Name, null, null, null, null)
                .AddColumn(o => o.ActiveDisplay, DelegateCache.Instance.InitColumnCaption, null, null, null);
        }

        /// <summary>
        /// Uses the same key, display member and column layout as the organism lookup. Only the
        /// data source and the caption callback for the active column differ.
        /// </summary>
        private void BindSensitivities(LookupEditor<SensitivityDTO> editor)
        {
            editor
                .SetSource(sensitivityService.GetAll(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(s => s.Code, null, null, null, null)
                .AddColumn(s => s.Name, null, null, null, null)
                .AddColumn(s => s.ActiveDisplay, DelegateCache.Instance.InitSensitivityCaption, null, null, null);
        }

        #endregion

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// This single shared instance is where the editor code above gets its caption
            /// callbacks.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<AdvancedTextEdit, string> ReadEditorText;
            public static Func<DateEdit, DateTime?> ReadDateValue;
            public static Func<CheckEdit, bool> ReadChecked, ReadIndeterminate, ReadCheckedOption, ReadIndeterminateOption, ReadCheckedFlag, ReadIndeterminateFlag;
            public static Func<LookupPanel, bool> ReadRowSelected, ReadRowEnabled, ReadRowVisible, ReadRowChecked, ReadRowFlag, ReadRowActive;
            public static Func<LookupPanel, IEnumerable<int>> ReadRowCodes, ReadRowIds, ReadRowSelection;
            public static Func<RelationSelector, bool> ReadItemSelected, ReadItemActive;
            public static Func<RelationSelector, IEnumerable<int>> ReadItemIds;

            /// <summary>
            /// Returns the query unchanged, with no filter or ordering added, so any composition
            /// stays with the caller.
            /// </summary>
            internal IQueryable<BillingPriceRule> ReturnPriceRules(IQueryable<BillingPriceRule> priceRules)
            {
                return priceRules;
            }

            internal string GetEditorText(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal DateTime? GetDateValue(DateEdit edit)
            {
                // This is a direct cast: a null EditValue gives null, and a value that is not a
                // DateTime throws InvalidCastException.
                return (DateTime?)edit.EditValue;
            }

            internal bool GetChecked(CheckEdit edit)
            {
                return edit.Checked;
            }

            internal bool GetIndeterminate(CheckEdit edit)
            {
                // Returns true only for the third, indeterminate state, and false for both Checked
                // and Unchecked.
                return edit.CheckState == CheckState.Indeterminate;
            }

            internal bool GetCheckedOption(CheckEdit edit)
            {
                return edit.Checked;
            }

            internal bool GetIndeterminateOption(CheckEdit edit)
            {
                return edit.CheckState == CheckState.Indeterminate;
            }

            internal bool GetCheckedFlag(CheckEdit edit)
            {
                return edit.Checked;
            }

            internal bool GetIndeterminateFlag(CheckEdit edit)
            {
                return edit.CheckState == CheckState.Indeterminate;
            }

            internal bool GetRowSelected(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetRowCodes(LookupPanel panel)
            {
                // A null SelectedIdsView becomes an empty list, so callers can enumerate the
                // result without a null check.
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool GetRowEnabled(LookupPanel panel)
            {
                // A disabled panel always reports true. An enabled panel reports true only while
                // its select-all check box is indeterminate, so checked or unchecked select-all
                // gives false.
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }

                return true;
            }

            internal bool GetRowSelection(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetRowIds(LookupPanel panel)
            {
                return panel.SelectedIdsView ?? new List<int>();
            }

            internal bool GetRowVisible(LookupPanel panel)
            {
                // Follows the same rule as GetRowEnabled: true when the panel is disabled,
                // otherwise true only for an indeterminate select-all check box.
                if (panel.Enabled)
                {
                    return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
                }

                return true;
            }

            internal bool GetRowChecked(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal IEnumerable<int> GetRowItems(LookupPanel panel)
            {
                // Gives the same null-to-empty result as GetRowCodes and GetRowIds.
                return panel.SelectedIdsView ?? new List<int>();
            }
        }
    }
}
