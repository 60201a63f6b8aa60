/*
 * Resets, binds and queries the order-requisition form's test data, and warns the user about
 * requisition tests that match given test definitions. Most queries run over the form's
 * requisitionTests and labelTestGroups collections. They use small predicate objects whose fields
 * must be set before the query runs, plus shared delegates from DelegateCache. GetTestIds collects
 * ids from the orderModel tree, and GetSpecimenTypes and GetLabels take such id lists as input.
 * WaitForOrderJob blocks the calling thread while it polls the order job status.
 */
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, System.IDisposable
    {
        /// <summary>
        /// Turns the header editors and both order controls on or off together. The date editors
        /// use EditEnabled rather than Enabled.
        /// </summary>
        private void SetEditorsEnabled(bool enabled)
        {
            clinicalInfoCombo.Enabled = enabled;
            priorityCombo.Enabled = enabled;
            physicianSelection.Enabled = enabled;
            firstTimestamp.EditEnabled = enabled;
            collectionDateValue.EditEnabled = enabled;
            orderDateValue.EditEnabled = enabled;
            orderModel.Enabled = enabled;
            orderPanel.Enabled = enabled;
        }

        private void BindRequisitions()
        {
            // Maps each requisition DTO to a TestDefinition through ToRequisitionTestItem.
            // AsQueryable only wraps the in-memory sequence so it can be passed to SetDataSource.
            IQueryable<TestDefinition> items = requisitionTests
                .Select<TestOrderRequisitionDTO, TestDefinition>(ToRequisitionTestItem)
                .AsQueryable();
            orderPanel.SetDataSource(items);
        }

        private void FilterRequisitionsByIds(IReadOnlyCollection<int> testIds)
        {
            // ContainsTestId reads testIds, so the field is set before the Where runs. ToList
            // materializes the matches, so orderModel receives a fixed list.
            var filter = new RequisitionIdFilter();
            filter.testIds = testIds;
            List<TestOrderRequisitionDTO> matchingTests = requisitionTests
                .Where<TestOrderRequisitionDTO>(filter.ContainsTestId)
                .ToList();
            orderModel.ApplyOrderRequisitions(matchingTests);
        }

        private void ShowRequisitionWarning(IEnumerable<TestDefinition> tests)
        {
            var state = new DuplicateCheckState();
            // Select is deferred, so allowedTestIds holds a query over tests rather than a
            // snapshot of the ids.
            state.allowedTestIds = tests.Select<TestDefinition, int>(DelegateCache.Instance.GetIdentifiedItemId);

            List<TestOrderRequisitionDTO> mappableTests = requisitionTests
                .Where<TestOrderRequisitionDTO>(state.IsOrderableTest)
                .Where<TestOrderRequisitionDTO>(DelegateCache.Instance.HasNoChildren)
                .ToList();

            // When no requisition test passes both filters, no dialog is shown.
            if (!mappableTests.Any())
            {
                return;
            }

            // The separator, a newline plus a resource string, goes only between entries. For
            // example, tests A, B and C give A, separator, B, separator, C.
            var messageLines = string.Join(System.Environment.NewLine + ResourceStrings.GetString2(6227),
                mappableTests.Select<TestOrderRequisitionDTO, string>(DelegateCache.Instance.FormatTestOrderLabel));

            // The message is the heading resource, a newline, then the joined list, shown with
            // this form as owner.
            MessageDialogs.ShowMessage(ResourceStrings.GetString2(184983) + System.Environment.NewLine + messageLines,
                ReviewStage.Approved,
                MessageBoxButtons.OK,
                ResourceStrings.GetString2(185076),
                this);
        }

        private void ShowDuplicateTestWarning(IEnumerable<TestDefinition> tests)
        {
            var filter = new AllowedTestIdFilter();
            filter.allowedTestIds = tests.Select<TestDefinition, int>(DelegateCache.Instance.SelectItemId);

            // The warning appears at most once, when at least one allowed requisition test
            // satisfies HasNoOrderEntryAlert. Any stops at the first match.
            if (requisitionTests
                .Where<TestOrderRequisitionDTO>(filter.IsAllowedTest)
                .Any<TestOrderRequisitionDTO>(DelegateCache.Instance.HasNoOrderEntryAlert))
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(185105),
                    ReviewStage.Approved,
                    MessageBoxButtons.OK,
                    ResourceStrings.GetString2(185172),
                    this);
            }
        }

        private List<SpecimenType> GetSpecimenTypes(List<int> testIds)
        {
            var filter = new LabelGroupFilter();
            filter.testIdList = testIds;

            // HasSpecimenTypeForTests reads testIdList, which is assigned just above.
            IEnumerable<LabelTestGroup> matchingGroups = labelTestGroups
                .Where<LabelTestGroup>(filter.HasSpecimenTypeForTests);

            // Distinct collapses repeated specimen types from groups that share one, using the
            // default equality of SpecimenType.
            var result = matchingGroups
                .Select<LabelTestGroup, SpecimenType>(DelegateCache.Instance.GetSpecimenType)
                .Distinct()
                .ToList();

            return result;
        }

        private List<LabelDTO> GetLabels(List<int> testIds)
        {
            var filter = new LabelFilter();
            filter.testIdSet = testIds;

            // Distinct acts on the LabelTestGroup items before projection, so groups that are
            // equal under their default equality yield one label. ToLabelDto is an instance method
            // of the filter, so it has access to the filter's testIdSet.
            var result = labelTestGroups
                .Where<LabelTestGroup>(filter.HasIncludedTests)
                .Distinct()
                .Select<LabelTestGroup, LabelDTO>(filter.ToLabelDto)
                .ToList();
            return result;
        }

        private List<int> GetTestIds()
        {
            IEnumerable<TreeTestInfo> treeTests = orderModel.GetTests();

            // Top-level tests contribute their own ids directly.
            int[] topLevelIds = treeTests
                .Where<TreeTestInfo>(DelegateCache.Instance.IsTopLevelTest)
                .Select<TreeTestInfo, int>(DelegateCache.Instance.GetTreeTestId)
                .ToArray();

            // Special-type tests are expanded through FilterTreeTests, and the ids of the
            // resulting tree items are taken.
            int[] nestedIds = orderModel.GetTests()
                .Where<TreeTestInfo>(DelegateCache.Instance.IsSpecialTestType)
                .SelectMany<TreeTestInfo, TreeTestInfo>(FilterTreeTests)
                .Select<TreeTestInfo, int>(DelegateCache.Instance.GetTreeTestIdentifier)
                .ToArray();

            // Union drops duplicates, so {1,2} and {2,5} give {1,2,5}.
            return topLevelIds.Union(nestedIds).ToList();
        }

        private void WaitForOrderJob(int targetOrderId)
        {
            // The service is disposed when the polling below finishes.
            using (OrderService orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                OrderRequisitionStatus status = orderService.GetOrderJobStatus(targetOrderId);

                bool jobExists = HangfireBackgroundService.ExistOrderJob(targetOrderId);
                // Processing is started only when the job is waiting and exists. jobExists is read
                // once, so afterwards the loop ends only when the status leaves Waiting.
                if (status == OrderRequisitionStatus.Waiting && jobExists)
                    HangfireBackgroundService.ProcessOrders(new List<int> { targetOrderId });
                int elapsed = 0;
                while (status == OrderRequisitionStatus.Waiting && jobExists)
                {
                    // elapsed counts sleep time only, not the time spent in status queries.
                    Thread.Sleep(1000);
                    elapsed = elapsed + 1000;
                    status = orderService.GetOrderJobStatus(targetOrderId);

                    // With LoadTimeoutMs of 5000, the restart fires on the sixth poll, when
                    // elapsed reaches 6000. The counter then starts over.
                    if (status == OrderRequisitionStatus.Waiting && elapsed > LoadTimeoutMs)
                    {
                        HangfireBackgroundService.RestartOrderJobs(new int[] { targetOrderId });
                        elapsed = 0;
                    }
                }
            }
        }

        private void ResetForm()
        {
            // Once the form is disposed, its controls cannot be reset, so the method returns.
            if (IsDisposed) return;
            SetCaptionDefault(ResourceStrings.GetString2(277378));
            SetPagesEnabled(false);
            // Clearing the flags and identifiers returns the form to a new-order state.
            isDirty = false;
            orderId = null;
            linkedRequisitionId = null;
            patientId = 0;

            // Index 0 is set only when at least one page exists.
            if (tabControl != null && tabControl.TabPages.Any())
            {
                tabControl.SelectedTabPageIndex = 0;
            }

            patientFinder.Visible = true;
            backWithHistory.Visible = true;
            requisitionId = null;

            // History is switched on only when recent local patients exist; otherwise its setting
            // is left unchanged.
            if (patientFinder.HasRecentLocalPatients())
            {
                patientFinder.PatientHistoryEnabled = true;
            }

            // Defaults are Routine priority, no clinical info, empty collection and first
            // timestamps, and the current time as order date.
            priorityCombo.EditValue = OrderPriority.Routine;
            clinicalInfoCombo.EditValue = ClinicalInfo.None;
            collectionDateValue.SetValue(null);
            firstTimestamp.SetValue(null);
            orderDateValue.SetValue(System.DateTime.Now);
            physicianSelection.ResetSelection();
            orderPanel.ClearFilters();
            orderModel.ResetState();
            requisitionHeader.ClearAll();
            // The null-conditional calls skip controls that are currently null.
            caseRequisitionLoader?.ClearComments();
            copiesTab?.ClearState();
            billingControl?.Reset();
            additionalOptionsTab?.Reset();
            invoicePreview?.Reset();
            dataSource?.ResetOptions();
            printerComponent?.ClearCopies();
            documentsControl?.Clear();
            barcodeReader?.ResetView();
            patientHistoryTab?.ResetHistory();
            // Edit mode is turned off last, after every field has been cleared.
            ShowEditMode(false);
        }
    }
}
