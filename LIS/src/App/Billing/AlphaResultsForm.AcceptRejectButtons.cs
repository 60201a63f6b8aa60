/*
 * Handles the accept, accept-class and reject buttons for control results. Each handler locks the
 * form behind a splash, works on the controlResults rows and the alphaResults rows, then clears
 * the selection in controlResultGrid and empties resultGrid. Accept exports and then saves.
 * Accept-class either exports or archives. Reject lets the user pick controls and reloads their
 * results. The two nested classes hold the id lists behind the predicates passed to FilterRows.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class AlphaResultsForm
        : ScannerForm {
        #region Accept

        private async void btnAccept_Click ( object sender, EventArgs e ) {
            SplashHelper.ShowSplashForm ( this , true , true , ResourceStrings.GetString2 ( 14725 ) , ResourceStrings.GetString2 ( 267362 ) , false , false , ParentFormState.Locked ) ;
            // ToArray takes the ids once, before either await, so the save uses the ids present
            // when the button was clicked.
            var selectedIds = controlResults.GetRowIds ( ).ToArray ( ) ;
            var selectedResults = alphaResults.GetRows ( ).Where ( HasResultForInstrument ) ;
            // Each call is awaited in turn, so the export finishes before the save begins.
            await ExportResultsAsync ( selectedResults ) ;
            await SaveResultsAsync ( selectedIds ) ;
            controlResultGrid.UnSelectAllRow ( ) ;
            resultGrid.Clear ( ) ;
            ScheduleRefresh ( ) ;
            SplashHelper.CloseSplash ( true ) ;
        }
        #endregion

        #region Accept Class
        private async void btnAcceptClass_Click ( object sender, EventArgs e ) {
            var filter = new FilterState ( ) ;
            SplashHelper.ShowSplashForm ( this , true , true , ResourceStrings.GetString2 ( 14725 ) , ResourceStrings.GetString2 ( 267362 ) , false , false , ParentFormState.Locked ) ;
            // Unlike in btnAccept_Click, the value from GetRowIds is stored without ToArray.
            filter.ResultIds = controlResults.GetRowIds ( ) ;
            var selectedResults = alphaResults.GetRows ( ).Where ( HasResultWithInstrument ) ;
            // Off exports, and any other value archives.
            if ( loadState == ToggleState3.Off ) {
                await ExportResultsAsync ( selectedResults ) ;
            }
            else {
                await ArchiveResultsAsync ( selectedResults ) ;
            }
            controlResults.FilterRows ( filter.HasResultId ) ;
            controlResultGrid.UnSelectAllRow ( ) ;
            resultGrid.Clear ( ) ;
            ScheduleRefresh ( ) ;
            SplashHelper.CloseSplash ( true ) ;
            // Only On closes the form, so a state that is neither Off nor On archives the results
            // but leaves the form open.
            if ( loadState == ToggleState3.On ) {
                Close ( ) ;
            }
        }
        #endregion

        #region Reject
        private async void btnReject_Click ( object sender, EventArgs e ) {
            var idFilter = new IdListFilter ( ) ;
            SplashHelper.ShowSplashForm ( this , true , true , ResourceStrings.GetString2 ( 14725 ) , null , false , true , ParentFormState.Locked ) ;
            using ( QCControlSelectForm lotFilter = new QCControlSelectForm ( ( QCLotType ) 1 ) ) {
                // The splash is closed before the modal picker is shown, so the picker opens with
                // no splash over it.
                SplashHelper.CloseSplash ( true ) ;
                WinFormsHelpers.ShowDialogTracked ( lotFilter , this ) ;
                idFilter.Ids = lotFilter.SelectedIds.ToList ( ) ;
                // If no control was picked, the handler returns before touching any rows, and no
                // splash is left open.
                if ( !idFilter.Ids.Any ( ) ) {
                    return ;
                }
                SplashHelper.ShowSplashForm ( this , true , true , ResourceStrings.GetString2 ( 14725 ) , null , false , true , ParentFormState.Locked ) ;
                // The rows for the picked controls go through FilterRows, and then their results
                // are loaded again and appended with AddRange.
                controlResults.FilterRows ( idFilter.ContainsId ) ;
                var reloadedResults = await LoadControlResultsAsync ( idFilter.Ids ) ;
                controlResults.AddRange ( reloadedResults ) ;
                controlResultGrid.UnSelectAllRow ( ) ;
                resultGrid.Clear ( ) ;
                SplashHelper.CloseSplash ( true ) ;
            }
        }

        #endregion

        /// <summary>
        /// The control result rows to drop after the class is accepted.
        /// </summary>
        private sealed class FilterState
        {
            public IEnumerable<int> ResultIds;

            /// <summary>
            /// ResultIds must be assigned before this predicate runs, as btnAcceptClass_Click does.
            /// </summary>
            internal bool HasResultId(QCControlAlphaResultDTO result)
            {
                return ResultIds.Contains(result.Id);
            }
        }

        /// <summary>
        /// The controls picked for rejection; their rows are dropped before they are reloaded.
        /// </summary>
        private sealed class IdListFilter
        {
            public List<int> Ids;

            /// <summary>
            /// Ids must be assigned first. List.Contains scans the list, so each call makes one
            /// pass over the picked ids.
            /// </summary>
            internal bool ContainsId(QCControlAlphaResultDTO result)
            {
                return Ids.Contains(result.Id);
            }
        }
    }
}
