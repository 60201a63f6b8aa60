/*
 * Handles the toolbar and form events of a requisition grid form, builds the filter predicates for
 * its search panel, and exposes the checked worksheet and test ids. Each action handler follows
 * the same order: it collects the ids of the selected requisitions, returns early if there are
 * none, and shows a locked splash while the dialog is built. It then closes the splash before
 * showing the dialog modally and refreshes the grid when the dialog reports a change. Each filter
 * builder asks the requisition service for a predicate over vwRequisitions, or returns null when
 * its control has nothing entered or checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        #region Events

        private void SelectDocuments( object sender, ItemClickEventArgs e )
        {
            // The ids are taken in selection order, and an empty selection returns before the
            // helper is called.
            List<int> overwriteInvalidNumberValues = ( from requisition in GetSelectedRequisitions() select requisition.Id ).ToList();
            if ( !overwriteInvalidNumberValues.Any() )
                return;

            ExpressDocumentHelper.SelectRequisitionDocuments( overwriteInvalidNumberValues, reportGrid.Options );
        }

        private void DrawRowIndicator( object sender, RowIndicatorCustomDrawEventArgs e )
        {
            // The painter keeps the draw arguments so that its ApplyRowIndicator callback can
            // paint the indicator after EnsureRowLoaded has made the row's data available.
            RowIndicatorPainter rowIndicatorPainter = new RowIndicatorPainter{ DrawArgs = e };

            // Only indicator cells of data rows are painted, because negative handles denote group
            // rows and other rows that have no data behind them.
            if ( !rowIndicatorPainter.DrawArgs.Info.IsRowIndicator || rowIndicatorPainter.DrawArgs.RowHandle < 0 )
                return;

            if ( sender is GridView gridView )
                gridView.EnsureRowLoaded( rowIndicatorPainter.DrawArgs.RowHandle, new OperationCompleted( rowIndicatorPainter.ApplyRowIndicator ) );
        }

        #region Print

        private void PrintRequisitions( object sender, ItemClickEventArgs e )
        {
            List<int> overwriteInvalidNumberValues = ( from requisition in GetSelectedRequisitions() select requisition.Id ).ToList();
            if ( !overwriteInvalidNumberValues.Any() )
                return;

            // The splash covers the construction of the dialog and is closed before the modal
            // dialog opens, so it does not stay on top of the dialog.
            SplashHelper.ShowSplashForm( reportGrid.Options, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Locked );

            using ( RequisitionAuditPage commentForm = new RequisitionAuditPage( overwriteInvalidNumberValues ) )
            {
                SplashHelper.CloseSplash( true );
                WinFormsHelpers.ShowDialogTracked( commentForm, reportGrid.Options );
            }
        }

        #endregion

        #region Label
        
        private void EditRequisitions( object sender, ItemClickEventArgs e )
        {
            List<int> ids = ( from requisition in GetSelectedRequisitions() select requisition.Id ).ToList();
            if ( !ids.Any() )
                return;

            SplashHelper.ShowSplashForm( reportGrid.Options, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Locked );

            using ( var requisitionLabelsForm = new CollectedByDialog( ids.ToArray(), true ) )
            {
                SplashHelper.CloseSplash( true );
                // The grid is refreshed whenever the dialog's Updated flag is set, however the
                // dialog was closed.
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked( requisitionLabelsForm, reportGrid.Options );
                if ( requisitionLabelsForm.Updated )
                    RefreshAll();
            }
        }

        #endregion

        #region Container

        private void ConfirmRequisitions( object sender, ItemClickEventArgs e )
        {
            List<int> ids = ( from requisition in GetSelectedRequisitions() select requisition.Id ).ToList();
            if ( !ids.Any() )
                return;

            SplashHelper.ShowSplashForm( reportGrid.Options, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Locked );

            using ( CollectionDateForm collectionDateForm = new CollectionDateForm( ids.ToArray() ) )
            {
                SplashHelper.CloseSplash( true );
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked( collectionDateForm, reportGrid.Options );
                // Unlike the label dialog, the grid is refreshed only when this dialog closes with
                // OK.
                if ( collectionDateForm.DialogResult == DialogResult.OK )
                    RefreshAll();
            }
        }

        #endregion

        #region Finish

        private void OnOkClick( object sender, EventArgs e )
        {
            // The report grid's panel is shown again before the form closes with OK.
            reportGrid.ShowPanel();

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        private void EmbedInParent( object sender, EventArgs e )
        {
            // Moving reportGrid into gridPanel reparents the control, and ShowPanel then displays
            // its panel in the new host.
            gridPanel.Controls.Add( reportGrid );
            reportGrid.ShowPanel();
        }

        protected override void OnShown( EventArgs e )
        {
            base.OnShown( e );

            // The size at first display becomes the upper bound, so the user can shrink the form
            // but cannot enlarge it.
            MaximumSize = Size;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each of the three check boxes maps to one billing type, added in a fixed order. For
        /// example, the first and third boxes checked give [Undefined, Direct], and nothing checked
        /// gives an empty list.
        /// </summary>
        private IEnumerable<BillingType> GetBillingTypes( CheckEdit checkEdit )
        {
            List<BillingType> billingTypes = new List<BillingType>();

            if ( firstBillingCheck.Checked )
                billingTypes.Add( BillingType.Undefined );

            if ( myRequisitionsCheck.Checked )
                billingTypes.Add( BillingType.Insurance );

            if ( overdueCheck.Checked )
                billingTypes.Add( BillingType.Direct );

            return billingTypes;
        }

        private Expression<Func<vwRequisitions, Boolean>> GetTestFilter()
        {
            // The default of an expression type is null, so an empty test selection yields null
            // instead of a predicate.
            Expression<Func<vwRequisitions, Boolean>> filter = default( Expression<Func<vwRequisitions, Boolean>> );

            if ( dateFilter.CheckedIds.Any() )
                filter = requisitionService.GetRequisitionsTestToFilter( dateFilter.CheckedIds );

            return filter;
        }

        private Expression<Func<vwRequisitions, Boolean>> GetCodeRangeFilter()
        {
            String codeFrom = codeFromEdit.Text.Trim();

            String codeTo = codeToEdit.Text.Trim();

            // Null is returned only when both bounds are blank, so a single bound still produces a
            // filter.
            if ( String.IsNullOrEmpty( codeTo ) && String.IsNullOrEmpty( codeFrom ) )
            {
                return default( Expression<Func<vwRequisitions, Boolean>> );
            }

            // The bounds are passed with the upper bound first. For example, a from value of "
            // A100 " and an empty to value reach the service as ("", "A100") after trimming.
            return requisitionService.GetRequisitionCodeRangeToFilter( codeTo, codeFrom );
        }

        private Expression<Func<vwRequisitions, Boolean>> GetTestTypeFilter()
        {
            // Each checked combo value is cast to TestType, so the resulting list follows the
            // order of the checked items.
            List<TestType> testTypes = reportTypeComboBox.Properties.Items.GetCheckedValues().ConvertAll( _ => (TestType) _ );

            if ( !testTypes.Any() )
                return default( Expression<Func<vwRequisitions, Boolean>> );

            return requisitionService.GetRequisitionsTestTypeToFilter( testTypes );
        }

        private Expression<Func<vwRequisitions, Boolean>> GetPhysiciansFilter()
        {
            Expression<Func<vwRequisitions, Boolean>> filter = default( Expression<Func<vwRequisitions, Boolean>> );

            if ( addAdditionalFeeItem.CheckedIds.Any() )
                filter = requisitionService.GetRequisitionsPhysiciansToFilter( addAdditionalFeeItem.CheckedIds );

            return filter;
        }

        private Expression<Func<vwRequisitions, Boolean>> GetWorksheetFilter()
        {
            Expression<Func<vwRequisitions, Boolean>> filter = default( Expression<Func<vwRequisitions, Boolean>> );

            if ( editAdditionalFeeItem.CheckedIds.Any() )
                filter = requisitionService.GetRequisitionsWorksheetToFilter( editAdditionalFeeItem.CheckedIds );

            return filter;
        }

        private Expression<Func<vwRequisitions, Boolean>> GetInstrumentFilter()
        {
            Expression<Func<vwRequisitions, Boolean>> filter = default( Expression<Func<vwRequisitions, Boolean>> );

            // Cast<String> throws InvalidCastException if any checked value is not a string.
            String[] instrumentIds =  instrumentsComboBox.Properties.Items.GetCheckedValues() .Cast<String>().Select( _ => _ ).ToArray();

            if ( instrumentIds.Any() )
                filter = requisitionService.GetRequisitionsInstrumentToFilter( instrumentIds );

            return filter;
        }

        private Expression<Func<vwRequisitions, Boolean>> GetEmployeeFilter()
        {
            // An empty employee selection returns null, just as the other filter builders do.
            if ( !aoeItem.CheckedIds.Any() )
                return default( Expression<Func<vwRequisitions, Boolean>> );

            return requisitionService.GetRequisitionsEmployeeToFilter( aoeItem.CheckedIds );
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A new set is built on each read, so changing it does not affect the control. A null or
        /// empty selection gives an empty set, and duplicates collapse; for example, checked ids
        /// [3, 3, 5] give {3, 5}.
        /// </summary>
        public HashSet<Int32> WorksheetIds => editAdditionalFeeItem.CheckedIds == null || !editAdditionalFeeItem.CheckedIds.Any() ? new HashSet<Int32>() : new HashSet<Int32>( editAdditionalFeeItem.CheckedIds );

        /// <summary>
        /// The set is built from dateFilter's checked ids with the same null, empty and duplicate
        /// handling as WorksheetIds.
        /// </summary>
        public HashSet<Int32> TestIds => dateFilter.CheckedIds == null || !dateFilter.CheckedIds.Any() ? new HashSet<Int32>() : new HashSet<Int32>( dateFilter.CheckedIds );

        #endregion

        private void SetTodayDateRange( object sender, KeyEventArgs e )
        {
            // Ctrl+T sets the collection date range to the current day.
            if ( e.Control && e.KeyCode == Keys.T )
            {
                collectionDateEdit.StartDate = DateTime.Now.Date;

                // The end is one minute before the next midnight, so for today at 00:00 the range
                // ends at 23:59 on the same day.
                collectionDateEdit.EndDate = DateTime.Now.Date.AddDays( 1 ).AddMinutes( -1 );
            }
        }
    }
}
