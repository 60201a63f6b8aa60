/*
 * Fills the report form's result tabs from a set of orders and handles follow-up form actions.
 * BindResults splits order results by test type, shows only the tabs that have rows, binds each
 * list, resets edit and selection state on a grid, then picks a starting tab from the form's
 * testType field. ClearSelections resets the destination picker and order selection, hides empty
 * pages and queues a grid rebind. The two id helpers read ids from the same five result sources in
 * the same order.
 */
namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
    using MIVITIX.Core.Shared.Enums;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Resources = LIS.Properties.Resources;

    internal partial class ReportTransmitter : ScannerForm
    {
        /// <summary>
        /// Visibility is reassigned on every call, so a tab shown for an earlier order set is
        /// hidden when the new set has no rows of its type. A hidden tab's source is not rebound
        /// and its grid is left untouched.
        /// </summary>
        private void BindResults(IList<OrderDTO> orders)
        {
            // Only results with a value are kept, and every typed list except microbiology is
            // filtered from this one, so a result without a value never reaches any tab.
            List<OrderResultDTO> biochemTestOrderResults = orders.SelectMany(p => p.Results).Where(p => !string.IsNullOrEmpty(p.Result)).ToList();
            // Serology is matched with HasFlag, so a result whose type combines SEROLOGY with
            // other flags still lands here. The lists below need an exact type match, so such a
            // combined type reaches no other tab.
            List<OrderResultDTO> serologyTestOrderResults = biochemTestOrderResults.Where(p => p.TestType.HasFlag(TestType.SEROLOGY)).ToList();
            List<OrderResultDTO> coronaVirologyTestOrderResults = biochemTestOrderResults.Where(p => p.TestType == TestType.CoronaVirology).ToList();
            // Microbiology tests come straight from the orders, without the value filter.
            List<OrderMicrobiologyResultDTO> microbiologyTestOrderResults = orders.SelectMany(p => p.MicrobiologyResults).ToList();
            List<OrderResultDTO> urineTestOrderResults = biochemTestOrderResults.Where(p => p.TestType == TestType.URINE).ToList();
            List<OrderResultDTO> femoFloraTestOrderResults = biochemTestOrderResults.Where(p => p.TestType == TestType.FEMOFLORA).ToList();
            List<OrderResultDTO> virologyTests = biochemTestOrderResults.Where(p => p.TestType == TestType.Virology).ToList();

            var serologyVisible = serologyTestOrderResults.Any();
            var microbiologyVisible = microbiologyTestOrderResults.Any();
            var coronaVirologyVisible = coronaVirologyTestOrderResults.Any();
            var urineVisible = urineTestOrderResults.Any();
            var femoFloraVisible = femoFloraTestOrderResults.Any();
            var virologyVisible = virologyTests.Any();

            chemistryPage.PageVisible = serologyVisible;
            fifthPage.PageVisible = urineVisible;
            extraPage.PageVisible = microbiologyVisible;
            cytologyPage.PageVisible = coronaVirologyVisible;
            chemistryTabPage.PageVisible = femoFloraVisible;
            fourthPage.PageVisible = virologyVisible;

            // After each binding, edited-row state is cleared and all rows unselected, so the
            // newly bound tab starts with no pending edits or selection. The same three steps
            // repeat for each visible tab below.
            if (serologyVisible)
            {
                PrimaryResults.BindRows(serologyTestOrderResults);
                chemistryGrid2.CleanEditedRows(false);
                chemistryGrid2.UnSelectAllRow();
            }

            if (microbiologyVisible)
            {
                MicrobiologyResults.BindRows(microbiologyTestOrderResults);
                microbiologyGrid.CleanEditedRows(false);
                microbiologyGrid.UnSelectAllRow();
            }

            if (coronaVirologyVisible)
            {
                FinalResults.BindRows(coronaVirologyTestOrderResults);
                cytologyGrid.CleanEditedRows(false);
                cytologyGrid.UnSelectAllRow();
            }

            if (urineVisible)
            {
                QuaternaryResults.BindRows(urineTestOrderResults);
                microbiologyGrid2.CleanEditedRows(false);
                microbiologyGrid2.UnSelectAllRow();
            }

            if (femoFloraVisible)
            {
                SecondaryResults.BindRows(femoFloraTestOrderResults);
                chemistryGrid.CleanEditedRows(false);
                chemistryGrid.UnSelectAllRow();
            }

            if (virologyVisible)
            {
                TertiaryResults.BindRows(virologyTests);
                hematologyGrid.CleanEditedRows(false);
                hematologyGrid.UnSelectAllRow();
            }

            // The first matching flag wins, checked in the order BM, SEROLOGY, FEMOFLORA, URINE.
            // With none of them set, the selected tab is left as it was. A tab is selected here
            // whether or not its visibility was turned on above.
            if (testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.BM))
            {
                resultTabControl.SelectedTabPage = chemistryPage;
            }
            else if (testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.SEROLOGY))
            {
                resultTabControl.SelectedTabPage = extraPage;
            }
            else if (testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.FEMOFLORA))
            {
                resultTabControl.SelectedTabPage = chemistryTabPage;
            }
            else if (testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.URINE))
            {
                resultTabControl.SelectedTabPage = fifthPage;
            }
        }

        private void QueueRefresh()
        {
            InvokeOnUiThread3(BindGrids);
        }

        private void ClearSelections()
        {
            destinationPicker.Clear();
            orderGrid.UnSelectAllRow();

            // Empty pages are hidden before the rebind is queued. The rebind runs BindGrids
            // through InvokeOnUiThread3.
            HideEmptyPages();

            QueueRefresh();
        }

        private void ShowReportSentMessage(bool isReportSent)
        {
            // Returns early, so no dialog is opened with a form that is being or has been disposed
            // as its owner.
            if (Disposing || IsDisposed)
                return;

            // Success and failure use different ReviewStage values and resource texts. Both
            // dialogs offer only an OK button.
            if (isReportSent)
            {
                MessageDialogs.ShowMessage(() => Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }
            else
            {
                MessageDialogs.ShowMessage(() => Resources.ReportSendingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }
        }

        private IEnumerable<int> GetSelectedResultIds()
        {
            // The five sources are read in this order, and Concat keeps any id that appears in
            // more than one of them.
            return PrimaryResults.GetRowIds().Concat(QuaternaryResults.GetRowIds())
                                    .Concat(SecondaryResults.GetRowIds())
                                    .Concat(MicrobiologyResults.GetRowIds())
                                    .Concat(FinalResults.GetRowIds())
                                    ;
        }

        private IEnumerable<int> GetResultIds()
        {
            // Unlike GetSelectedResultIds, this takes the Id of every row that GetRows returns,
            // over the same five sources in the same order.
            return PrimaryResults.GetRows().Select(p => p.Id).Concat(QuaternaryResults.GetRows().Select(p => p.Id))
                                    .Concat(SecondaryResults.GetRows().Select(p => p.Id))
                                    .Concat(MicrobiologyResults.GetRows().Select(p => p.Id))
                                    .Concat(FinalResults.GetRows().Select(p => p.Id))
                                    ;
        }
    }
}
