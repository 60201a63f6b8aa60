/*
 * Links a client grid to a unit result grid and wires the form's buttons and closing.
 * ApplyClientFilter installs a unit filter that keys on the selected client ids, configures and
 * initializes the result source, then subscribes OnSelectionChanged. Each selection change clears
 * the unit grid and enables it only while clients are selected. Button handlers hand off to the
 * presenter or open a modeless orders form, and closing shows a splash while orders reload.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Shared.Enums;

    [Area(typeof(ResourceEntry24))]
    internal partial class CallOrderForm2 : ScannerForm
    {
        private void ApplyClientFilter()
        {
            // The lambda reads SelectedIds each time it runs, so it follows the current selection
            // rather than a copy taken here.
            unitFilter = unit => callBindingSource.SelectedIds.Contains(unit.ClientId);
            var unitQuery = new UnitFilterClosure { Owner = this };
            // The selector points at the closure's own FilterUnits, so lookups run through the
            // instance whose Owner was just set.
            unitQuery.UnitNameSelector = unitQuery.FilterUnits;

            resultBindingSource
                .WithCaption(ResourceStrings.GetString2(162451))
                .WithElementType(typeof(UnitEditForm))
                .ConfigureLookup<Unit, CodeItem>(unitQuery.ConfigureUnitLookup)
                .ConfigureGrid<CodeItem>(CallOrderGridCallbacks.Instance.AddStaffNameFilter);
            // Initialize comes after the whole configuration chain, so caption, element type and
            // callbacks are already in place.
            resultBindingSource.Initialize();
            // Each call adds one more subscription, so calling this twice runs the handler twice
            // per change.
            callBindingSource.SelectionChanged += OnSelectionChanged;
        }

        private void FillPriorityCombo()
        {
            priorityCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            // With List as the edit value type, the combo's value is the list of checked
            // priorities.
            priorityCombo.Properties.EditValueType = EditValueTypeCollection.List;

            var priorities = Enum.GetValues(typeof(OrderPriority)).Cast<OrderPriority>();
            // Only priorities that pass IsNotDefaultPriority become items.
            foreach (var priority in priorities.Where(CallOrderGridCallbacks.Instance.IsNotDefaultPriority))
            {
                // The item value is the enum itself, and its display text comes from EnumHelper.
                priorityCombo.Properties.Items.Add(new CheckedListBoxItem(priority, EnumHelper.ValueToString(priority, true)));
            }
        }

        private void RefreshUnitGrid()
        {
            resultBindingSource.ClearItems();
        }

        private void DisableActionButtons()
        {
            searchButton.Enabled = false;
            deleteButton.Enabled = false;
            exportButton.Enabled = false;
            callOrderStore.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(255356) });
            callOrderStore.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(215330) });
            callOrderStore.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(255403) });
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255462), false, false, ParentFormState.Locked);
            presenter.ReloadOrdersAsync();
            SplashHelper.CloseSplash(true);
            // Raises FormClosing, so code subscribed to the closing event still sees this close.
            base.OnFormClosing(e);
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            var selectedIds = callBindingSource.SelectedIds;
            // With ids {3, 7} the source is enabled and cleared; with none it is disabled, cleared
            // and then refreshed.
            resultBindingSource.Enabled = selectedIds.Any();
            RefreshUnitGrid();
            if (!selectedIds.Any())
            {
                resultBindingSource.Refresh();
            }
        }

        private void OnAssignClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255501), false, false, ParentFormState.Locked);
            var callOrdersForm = new CallOrdersForm();
            // The splash covers only building the form and is closed before the form is shown.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(callOrdersForm, this, false, false);
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            presenter.ShowTestResults();
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            presenter.PrintOrderReport();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, and the base class is called
            // either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
