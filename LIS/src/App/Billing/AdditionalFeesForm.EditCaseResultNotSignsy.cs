/*
 * Builds the pathology parts dialog for the one selected result while a loading splash locks this
 * form, then closes the splash and shows the dialog modally.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing
{
    partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Open the pathology parts of the selected result
        /// </summary>
        private async void EditCaseResultNotSignsy()
        {
            SplashHelper.ShowSplashForm(this, true, true, MIVITIX_Common_Constants.LOADING, null,
                false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // Single() throws unless exactly one row is selected; the using block disposes the
            // dialog once it closes.
            using (var fNoSignCases = await PathologyPartsForm.CreateAsync(ResultData.GetSelectedRowObjects<PathologyResult2>().Single().Id, false))
            {
                // Closing here, before showing the dialog, keeps the splash from staying up during
                // the modal session.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(fNoSignCases, this);
            }
        }
    }
}
