/*
 * Connects an entity grid to this editor's callbacks, copies the status switch into an entity's
 * Active flag, and decides which controls count as special. AttachSession registers the editor's
 * hooks on the grid before announcing it, and two predicates test the same set of control kinds.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        /// <summary>
        /// Installs IsReady as the grid's guard and links this editor's handlers to the grid's
        /// pending, deferred, selection-cleared and multiple-selected hooks.
        /// </summary>
        private void AttachSession(EntityGrid<TEntity, TDto> grid)
        {
            grid.SetGuard(IsReady);
            grid.AddPendingAction(ProcessDeferredFields);
            grid.AddDeferredAction(HandleFormLoad);
            grid.SetSelectionClearedCallback(ResetAfterCancel);
            grid.SetMultipleSelectedCallback(BeginEdit);

            // Raised only after every hook is set, so subscribers receive a fully wired grid; with
            // no subscribers the null-conditional call does nothing.
            onQueryChanged?.Invoke(grid);
        }

        private void SyncActiveFromStatus(TEntity entity)
        {
            // Active is overwritten from the switch every call, so any value set on entity earlier is
            // discarded.
            entity.Active = statusSwitcher.Status.BoolFromStatus();
        }

        private bool ShouldSkipControl(Control control)
        {
            // AdvancedPanel is matched by reference, so only that one instance counts, while every
            // other test matches any control of the named type.
            return control is ExpressAddressControl
                   || control is SpinEdit
                   || control == AdvancedPanel
                   || control is AdvancedTextEdit
                   || control is ExpressCommentPanel
                   || control is GroupControl
                   || control is ComboBoxEdit
                   || control is MultiSelectLookUp
                   || control is EntityLookupControl
                   || control is SearchLookUpControl
                   || control is DateEdit
                   || control is LookupPanel
                   || control is MemoEdit;
        }

        private bool IsIgnoredControl(Control control)
        {
            // Uses the same tests as ShouldSkipControl in a different order, and each test is
            // independent, so both return the same answer for any control.
            return control is ExpressAddressControl
                   || control is SpinEdit
                   || control == AdvancedPanel
                   || control is ExpressCommentPanel
                   || control is AdvancedTextEdit
                   || control is GroupControl
                   || control is ComboBoxEdit
                   || control is MultiSelectLookUp
                   || control is EntityLookupControl
                   || control is SearchLookUpControl
                   || control is DateEdit
                   || control is LookupPanel
                   || control is MemoEdit;
        }
    }
}
