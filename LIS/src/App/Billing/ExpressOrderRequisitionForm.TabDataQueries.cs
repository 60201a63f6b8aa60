using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTab;
using LIS.Enums;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Scanners;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        #region order entry
        
        /// <summary>
        /// Gets or sets flag for indicating the requisition has been updated and Print Barcode button will appear enabled.
        /// </summary>
        /// <value>
        /// <c>true</c>, knows that requisition has been updated and print barcode button will appear enabled;
        /// otherwise, <c>false</c>.
        /// </value>
        /// <returns>
        /// <c>true</c>, knows that requisition has been updated and print barcode button will appear enabled;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Updated
        {
            // Updated reads and writes the isReadOnly field, so setting Updated changes that same
            // flag and reading it returns whatever was last stored there by either name.
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        /// <summary>
        /// Determines whether the tests tree holds any test matching the criteria.
        /// </summary>
        private bool HasVisibleTests()
        {
            var interpretativeTests = testsTree.GetTests();
            // True only when at least one test is billed to a reference lab and is an assay
            // without children; an empty tree gives false.
            return interpretativeTests.Any(x =>
                x.BillingType == MIVITIX.Core.Shared.Enums.ReferenceLab.TestBillingType.SentToVendor && x.TestType == TestType.AssayWithoutChildren);
        }
        /// <summary>
        /// Selects the tests tab page.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ShowTestsTab(object sender, EventArgs e)
        {
            // The page selected here is diagnosisTab.
            mainTabControl.SelectedTabPage = diagnosisTab;
        }

        /// <summary> 
        /// Accepts new tests requested by user
        /// </summary>
        /// <param name="ids">A list of new tests ids</param>
        /// <param name="parentControl">The source of the new tests</param>
        public async void ApplySelectionAsync(ICollection<int> ids, Control parentControl)
        {
            // A null or empty selection adds nothing; the picked ids are added to the tree the
            // same way the test picker adds them.
            if (ids != null && ids.Any())
            {
                OnTestPicked(parentControl, new TestPickedEventArgs(this.activeRequisitions.Where(x => ids.Contains(x.Id)).Select(MapTestOrder).ToList()));
            }
        }

        #region test tree
        /// <summary>
        /// Maps a test order requisition to a candidate source.
        /// </summary>
        /// <param name="testOrder">
        /// The test order requisition.
        /// </param>
        /// <returns>
        /// The <see cref="TestDefinition"/>.
        /// </returns>
        private TestDefinition MapTestOrder(TestOrderRequisitionDTO testOrder)
        {
            // Copies fields one to one; AltNames is assigned to AlternativeNames.
            return new TestDefinition
            {
                Id = testOrder.Id,
                Code = testOrder.Code,
                Name = testOrder.Name,
                Type = testOrder.Type,
                ReferenceLab = testOrder.ReferenceLab,
                AlternativeNames = testOrder.AltNames,
                Active = testOrder.Active
            };
        }
        #endregion
        #region billing
        /// <summary>
        /// Sets RequisitionDetail's BillingType before saving the order requisition.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="billingType">
        /// <see cref="BillingType"/> object.
        /// </param>
        private void OnBillingTypeChanged(object sender, BillingType billingType)
        {
            // The header keeps the billing type, so it is in place when the requisition is saved.
            requisitionHeader.SetBillingType(billingType);
        }

        /// <summary>
        /// Selects the tests to show in the grid.
        /// </summary>
        /// <param name="requisitionTests">
        /// The requisition tests.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{TreeTestInfo}"/>.
        /// </returns>
        private IEnumerable<TreeTestInfo> BuildTreeTests(IEnumerable<RequisitionTestDTO> requisitionTests)
        {
            var listTest = new List<TreeTestInfo>();

            // Sorting by Level puts shallower tests first, so a parent is added to the result
            // before the tests at deeper levels. The sorted list is also the source searched for
            // children below.
            var tests = requisitionTests.OrderBy(t => t.Level).ToList();

            foreach (var t in tests)
            {
                var selectedTest = new TreeTestInfo
                {
                    Id = t.TestId,
                    BillingType = t.ReferenceLabBillingType,
                    Cancelled = t.Cancelled,
                    CancelledComments = t.CanceledComments,
                    CancelledDate = t.CancelledDate,
                    Level = t.Level,
                    ParentId = t.ParentTestId.GetValueOrDefault(),
                    TestType = t.TestType,
                    Code = t.TestCode,
                    EnteredManually = t.EnteredManually,
                    TestName = t.TestName,
                    OrderEntryAlert = t.OrderEntryAlert,
                    DocumentIds = t.Documents.ToList(),
                    ReferenceLab = t.ReferenceLabName,
                    ConfirmatoryMedicationIdOwner = t.ConfirmatoryMedicationOwnerId,
                    HasABN = t.FrequencyLimitations || t.ResearchOnly,
                    TestActive = t.TestActive,
                    HasAOEs = t.HasAOEs
                };
                
                if (t.PhysicianId.HasValue)
                {
                    // The physician is looked up among the physicians already in the tests tree;
                    // if no entry has that id, TreeOrderingPhysicianInfo stays unset rather than
                    // failing.
                    var physicianInfo =
                        testsTree.GetPhysicians().FirstOrDefault(x =>
                            x.Id == t.PhysicianId.Value);

                    if (physicianInfo != null)
                    {
                        selectedTest.TreeOrderingPhysicianInfo = physicianInfo;
                    }
                }

                // we should only list children ids for those test types that have children.
                if (t.TestType == TestType.Profile ||
                    t.TestType == TestType.Pool)
                {
                    // Only direct children are listed, matched on ParentTestId. For example, a
                    // profile with id 10 and tests whose parent ids are 10, 10 and 11 gets two
                    // children. The whole list is scanned once for each profile or pool.
                    selectedTest.ChildrenIds = tests
                        .Where(x => x.ParentTestId == t.TestId)
                        .Select(x => x.TestId)
                        .ToList();
                }

                listTest.Add(selectedTest);
            }

            return listTest;
        }

        #region medcial necessity

        private async Task<TabBillingInfo> GetBillingTabAsync()
        {
            // Task.FromResult wraps a result built synchronously.
            var tabBillingInfo = BuildBillingTab();

            return await Task.FromResult(tabBillingInfo);
        }

        private async Task<TabBillingFeesInfo> GetFeesTabAsync()
        {
            var tabBillingFeeInfo = BuildFeesTab();

            return await Task.FromResult(tabBillingFeeInfo);
        }

        private async Task<TabMedicalNecessityInfo> GetMedicalNecessityTabAsync()
        {
            var tabMedicalNecessityInfo = BuildMedicalNecessityTab();

            return await Task.FromResult(tabMedicalNecessityInfo);
        }

        #endregion medcial necessity
        #endregion billing
        #region documents
        /// <summary>
        /// Gets the documents order requisition dt os.
        /// </summary>
        /// <returns>
        /// </returns>
        private async Task<List<DocumentOrderRequisitionDTO>> GetDocumentsAsync()
        {
            var documents = LoadDocuments();

            return await Task.FromResult(documents);
        }
        #endregion documents

        #region cases
        private async Task<List<CaseOrderRequisitionDTO>> GetCasesAsync()
        {
            var cases = LoadCases();

            return await Task.FromResult(cases);
        }

        #endregion cases
        #region additional copies

        private async Task<List<AdditionalCopyVM>> GetAdditionalCopiesAsync()
        {
            return await LoadAdditionalCopiesAsync();
        }

        #endregion additional copies
        #region additional options

        private async Task<TabAdditionalOptionsVM> GetAdditionalOptionsTabAsync()
        {
            // A new, empty options model is returned on every call; nothing from the form is
            // copied into it.
            return await Task.FromResult(new TabAdditionalOptionsVM());
        }
        #endregion additional options
       
        #region Calculate Billing data

        private async Task<TabCommentsInfo> GetCommentsTabAsync()
        {
            var tabCommentsInfo = LoadCommentsTab();

            return await Task.FromResult(tabCommentsInfo);
        }
        #endregion Calculate Billing data
        #endregion order entry
    }
}
