/*
 * Two event handlers of the microbiology results form. The document handler reads the test rows
 * and preloads a picker with the documents of a lone row. On OK, it writes the picked ids back to
 * that row, or hands them to AssignDocumentIds when there are several rows. The edit handler opens
 * the selected order and, on OK, reloads that order's results.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm2
    {
        private async void handleOpenDocument(object sender, EventArgs e)
        {
            List<MicrobiologyResultTestDTO> results = testResults.GetRows().ToList();
            // Only a lone row seeds the picker; with zero or two rows it opens with no preselected
            // ids.
            bool hasSingleResult = results.Count == 1;

            IEnumerable<int> documentIds = hasSingleResult
                ? (results.First().DocumentIds ?? Enumerable.Empty<int>())
                : Enumerable.Empty<int>();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (DocumentPickerForm form = new DocumentPickerForm())
            {
                await form.LoadDataByIds(documentIds);

                // The splash closes once loading ends and before the modal dialog opens, so it
                // does not cover the picker.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);

                if (form.DialogResult == DialogResult.OK)
                {
                    documentIds = form.GetAllPickerIds().ToList();

                    if (hasSingleResult)
                    {
                        // Stores a new list rather than sharing the list just built.
                        results.First().DocumentIds = documentIds.ToList();
                    }
                    else
                    {
                        // Also reached with zero rows, then with an empty results list.
                        AssignDocumentIds(results, documentIds);
                    }
                }
            }
        }

        private async void handleEditOrder(object sender, EventArgs e)
        {
            // Single throws unless exactly one order row is returned.
            OrderMicrobiologyResultDTO orderResult = orderResults.GetRows().Single();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (OrderRequisitionForm2 editForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await editForm.ShowOrder(this, OrderEditSource.Default, orderResult.Id, true);

                if (editForm.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    // Only the edited order's results are fetched again, while the splash keeps
                    // the form locked.
                    await GetOrderResults(new int[] { orderResult.Id });
                    ClearGridSelection();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
