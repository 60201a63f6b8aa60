/*
 * Checks an edited entity for duplicates before saving and switches the editor's controls between
 * editing and non-editing states. ResolveDuplicateEntity runs each duplicate-check builder over
 * the repository query and may ask the user what to do about a match. It then validates any active
 * default control filters. TryApplyFilters rebuilds the query builder's filters from fresh
 * predicate results. SetEditingMode uses the isReady flag so the control-tree walks run only when
 * the mode actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.ExpressBasicForm;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Filtering;

namespace App.Billing
{
    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable where TEntity : LISEntity where TDto : LISDTO
    {
        private bool ResolveDuplicateEntity(bool showWarning, int entityId)
        {
            // Each builder starts from a fresh filtered query of all entities, so one builder's
            // filters never carry into the next.
            foreach (var builder in entityBuilders)
            {
                var query = ApplyFilter(repository.GetAll(false));

                // The builder's filters are applied in order, and each call receives the query
                // returned by the previous one.
                query = builder.Builders.Aggregate(query, DelegateCache.Instance.ApplyFilter);
                var existing = query.FirstOrDefault();

                if (existing != null)
                {
                    // When showWarning is false, a match is not acted on and the loop moves to the
                    // next builder.
                    if (showWarning)
                    {
                        var fields = string.Join("'/'", builder.FieldNames);

                        var position = fields.LastIndexOf(',');

                        if (position >= 0 && position < fields.Length)
                        {
                            fields = fields.Remove(position, 1);
                            fields = fields.Insert(position, " and");
                        }

                        // While refreshing, the user gets Yes/No/Cancel; otherwise only OK, which
                        // reaches the false return below because it is neither Yes nor No.
                        var result = (isRefreshing ? new MessageDialog2(
                                LIS.Properties.Resources.LISCaption + " - " + LIS.Properties.Resources.CaptionWarning,
                                string.Format(LIS.Properties.Resources.AnotherEntityWithSameFieldsCombination, fields),
                                MessageBoxButtons.YesNoCancel, SystemIcons.Warning, null, null, null, null, null, SwitchState.Off)
                            : new MessageDialog2(
                                LIS.Properties.Resources.LISCaption + " - " + LIS.Properties.Resources.CaptionWarning,
                                string.Format(LIS.Properties.Resources.AnotherEntityWithSameFieldsCombination, fields),
                                MessageBoxButtons.OK, SystemIcons.Warning, null, null, null, null, null, SwitchState.Off)).ShowOwnedDialog(context);

                        // Yes accepts the duplicate and lets the save go ahead without running the
                        // remaining builders or the control validation.
                        if (result == DialogResult.Yes)
                            return true;

                        // Cancel, or No when the builder has no expression for building a form,
                        // stops the save.
                        if (result != DialogResult.No || builder.Expression == null)
                            return false;

                        // No opens the form built from the builder's expression, set to the
                        // existing entity's Id, and the save is still refused after that form
                        // closes.
                        var gridForm = (GridForm)Expression.Lambda(builder.Expression).Compile().DynamicInvoke();
                        gridForm.Content.SetCount(existing.Id);

                        var dialogResult = WinFormsHelpers.ShowDialogTracked(gridForm, context);

                        return false;
                    }
                }
            }

            // With no default control filters there is nothing left to validate, so the save goes
            // ahead.
            if (defaultControlFilters == null || !defaultControlFilters.Any())
                return true;

            foreach (var entry in defaultControlFilters.Where(DelegateCache.Instance.IsActiveEntry))
            {
                // Permitted is raised only for the validation call and lowered again whichever way
                // it ends.
                entry.Value.Permitted = true;

                var controlType = typeof(Control);
                var validateMethod = controlType.GetMethod(
                    "ValidateChildren", System.Reflection.BindingFlags.Instance | // Get instance methods
                                        System.Reflection.BindingFlags.NonPublic); // Get non-public methods

                if (validateMethod != null)
                {
                    // A false result from the non-public ValidateChildren stops the save at the
                    // first such entry, and the remaining entries are not checked.
                    if (!(bool)validateMethod.Invoke(entry.Key, null))
                    {
                        entry.Value.Permitted = false;
                        return false;
                    }

                    entry.Value.Permitted = false;
                }
            }

            return true;
        }

        private bool TryApplyFilters()
        {
            if (!_validateFullRegistred())
                return false;

            // The old filter is cleared first so filters from an earlier call are not combined
            // with this new set.
            queryBuilder.ClearFilter();
            // Each predicate factory is called once here, and the same results are both applied
            // and kept in filterOverrides.
            var filters = predicates.Select(factory => factory()).ToList();

            var grid =
                queryBuilder.SetFilters(filters.ToArray());

            queryBuilder.ClearSelection6();
            filterOverrides = filters.ToList();

            // A registered completion callback replaces the default step of setting the status
            // from the model.
            if (onCompleted == null)
                queryBuilder.SetStatus(model.Status);
            else
                onCompleted();

            return true;
        }

        private void SetEditingMode(bool editing)
        {
            // isReady records the current mode, so repeated calls with the same value do nothing;
            // for example, calling with true twice walks the tree only once.
            if (editing)
            {
                if (!isReady)
                {
                    LockControlTree(ownerControl);
                    isReady = true;
                    // resetControls is emptied only when switching into editing mode.
                    resetControls.Clear();
                }
            }
            else if (isReady)
            {
                UnlockControlTree(ownerControl);
                isReady = false;

                // Leaving editing mode also re-enables every toolbar control.
                foreach (var control in toolbarControls)
                {
                    control.Enabled = true;
                }
            }
        }

        private void LockControlTree(Control control)
        {
            ScannerForm.WalkControls(control, DelegateCache.Instance.AcceptAny, DelegateCache.Instance.IsUnnamedLabelOrPanel, ShouldSkipControl,
                new Action<Control>[] { DelegateCache.Instance.EnableOnly });
        }

        private void UnlockControlTree(Control control)
        {
            ScannerForm.WalkControls(control, DelegateCache.Instance.AcceptAll2, DelegateCache.Instance.IsSkippableLabelOrPanel, IsIgnoredControl,
                new Action<Control>[] { DelegateCache.Instance.DisableControl });
        }

        private void ApplyControlRules(Control control)
        {
            // Three walks run in order over the same tree: check edits are reset first, then
            // layout is applied, then editor controls are enabled.
            ScannerForm.WalkControls(control, DelegateCache.Instance.IsCheckEdit, DelegateCache.Instance.IsStatusSwitcherControl,
                DelegateCache.Instance.IsAddressControlEditor, new Action<Control>[] { ResetCheckEdit });
            ScannerForm.WalkControls(control, DelegateCache.Instance.AcceptEverything, DelegateCache.Instance.IsHiddenOrPanelControl,
                DelegateCache.Instance.IsCustomControlEditor, new Action<Control>[] { DelegateCache.Instance.ApplyLayout });
            ScannerForm.WalkControls(control, DelegateCache.Instance.IsEditorExcludedControl, null,
                DelegateCache.Instance.IsMemoEditorExcludedControl, new Action<Control>[] { DelegateCache.Instance.EnableEditorControl });
        }
    }
}
