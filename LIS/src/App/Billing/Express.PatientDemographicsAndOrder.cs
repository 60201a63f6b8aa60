using AutoMapper;
using LIS.Automapper;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Patient Location And Patient Room
        private async Task LoadDataAsync()
        {
            await this.LoadDataInBackground();
        }

        private Task LoadDataInBackground()
        {
            // Task.Run keeps the database queries off the UI thread, so this method must not touch
            // any control; it only fills fields for later use.
            return Task.Run(() => this.LoadRequisitionData());
        }

        private void LoadRequisitionData()
        {
            using (TestService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                // activeRequisitions is filled before the billing loop below, which writes
                // BillingType straight into these objects.
                this.activeRequisitions = service.GetActive().ToList();

                using (LabelTestGroupService labelTestGroupService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LabelTestGroupService>())
                {
                    // Specimen type, tests and label format are included eagerly because the list
                    // is read after the services are disposed; lazy loading would fail then.
                    var query = labelTestGroupService.GetAllEntities()
                        .Where(x => x.Active)
                        .Include(x => x.SpecimenType)
                        .Include(x => x.Tests)
                        .Include(x => x.LabelFormat);

                    // The query runs here, while the label service is still open.
                    this.labelTestGroups = query.ToList();

                    using (TestReferenceLabServices referenceLabServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestReferenceLabServices>())
                    {
                        List<TestReferenceLabDTO> listTestReferencelab = referenceLabServices.GetAll().ToList();

                        foreach (TestOrderRequisitionDTO test in this.activeRequisitions)
                        {
                            // Only an active reference-lab entry counts; if several match, the
                            // first one in list order sets the billing type.
                            TestReferenceLabDTO testReferenceLabDTO = listTestReferencelab.FirstOrDefault(x => x.Active && x.TestId == test.Id);

                            // Tests with no active reference-lab entry get TestBillingType.None,
                            // so every loaded requisition leaves with a billing type set.
                            test.BillingType = testReferenceLabDTO == null ? TestBillingType.None : testReferenceLabDTO.DefaultBillingType;
                        }
                    }
                }
            }
        }

        #endregion

        #region Ui

        /// <summary>
        /// Used to disable UI when its needed
        /// </summary>
        /// <param name="status"></param>
        private void SetControlsEnabled(bool status)
        {
            // The same flag sets every order-entry input, so they are always switched on or off
            // together.
            this.priorityComboBox.Enabled = status;
            this.clinicalInfoComboBox.Enabled = status;
            this.busyState.EditEnabled = status;
            this.physicianList.Enabled = status;
            this.requisitionGrid.Enabled = status;
            this.testsTree.Enabled = status;
            this.urgentCheckBox.Enabled = status;
        }
        #endregion

        #region Update Resources

        /// <summary>
        /// Updates ITestOrderRequisitionEntity Object when the user changes the Tests
        /// </summary>
        private void BindRequisitionGrid()
        {
            // The grid always shows every active requisition, and each one is mapped to a
            // TestDefinition.
            IQueryable<TestDefinition> testOrderRequisitions = this.activeRequisitions.Select(this.MapTestOrder).AsQueryable();

            this.requisitionGrid.SetDataSource(testOrderRequisitions);
        }

        /// <summary>
        /// Updates ITestOrderRequisitionEntity Object when the user changes the UnOrdered Tests
        /// </summary>
        /// <param name="existingTestOrderRequisitionIds"></param>
        private void FilterRequisitionsByIds(IReadOnlyCollection<int> existingTestOrderRequisitionIds)
        {
            // Requisitions whose ids are in the given collection are left out; the rest go to the
            // test tree.
            List<TestOrderRequisitionDTO> testOrderRequisition = this.activeRequisitions.Where(x => !existingTestOrderRequisitionIds.Contains(x.Id)).ToList();
            this.testsTree.ApplyOrderRequisitions(testOrderRequisition);
        }
        #endregion

        #region Validations

        /// <summary>
        /// This validation is used to check if there are any tests that belong to an empty panel.
        /// If it is empty, it is showing a message to the agent
        /// </summary>
        /// <param name="barcodes"></param>
        private void ShowPanelsWithoutTest(IEnumerable<TestDefinition> barcodes)
        {
            IReadOnlyCollection<int> trayBarcodesIds = barcodes.Select(DelegateCache.Instance.SelectEntityId).ToList();

            // Only requisitions not already on the tray and with no child tests are listed as
            // empty panels.
            List<TestOrderRequisitionDTO> requiredTestOrderRequisitions = this.activeRequisitions
                .Where(x => !trayBarcodesIds.Contains(x.Id))
                .Where(DelegateCache.Instance.HasNoChildTests)
                .ToList();

            // Nothing is shown when no empty panel is found.
            if (!requiredTestOrderRequisitions.Any())
            {
                return;
            }

            // Each empty panel's test is shown on its own line, joined by a newline plus a
            // resource string.
            string emptyPanelTests = string.Join(System.Environment.NewLine + ResourceStrings.GetString2(6227), requiredTestOrderRequisitions.Select(x => x.Test));

            MessageDialogs.ShowMessage(Resources.EmptyPanels + System.Environment.NewLine + emptyPanelTests, ReviewStage.Approved, MessageBoxButtons.OK, Resources.PanelWithoutTest, this);
        }

        /// <summary>
        /// This validation is used to check if there are any tests that has an AOE question.
        /// If it does, it is showing a message to the agent
        /// </summary>
        /// <param name="barcodes"></param>
        private void WarnIfTestHasAoe(IEnumerable<TestDefinition> barcodes)
        {
            // This is a lazy sequence, so the barcode selector runs again for each requisition
            // checked below.
            IEnumerable<int> trayBarcodesIds = barcodes.Select(DelegateCache.Instance.SelectRequisitionEntityId);

            // One warning covers the whole tray, shown as soon as any listed test has AOE
            // questions.
            if (this.activeRequisitions.Where(x => trayBarcodesIds.Contains(x.Id)).Any(x => x.HasAOEs))
            {
                MessageDialogs.ShowMessage(Resources.TestWithAOE, ReviewStage.Approved, MessageBoxButtons.OK, Resources.TestAOECaption, this);
            }
        }

        #endregion

        #region label and barcodes

        /// <summary>
        /// Get a list of specimen types to then perform some validations
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        private List<SpecimenType> GetSpecimenTypes(List<int> orderIds)
        {
            // Distinct removes duplicate specimen types, so a specimen type shared by several
            // selected groups is returned once.
            return this.labelTestGroups.Where(x => orderIds.Contains(x.Id)).Select(x => x.SpecimenType).Distinct().ToList();
        }

        /// <summary>
        /// Used to get the labels that will be printed
        /// To get a distinct list of label ids by test and not by samples
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        private List<LabelDTO> GetLabelDtos(List<int> orderIds)
        {
            // Distinct runs on the groups before mapping, so each matching group gives exactly one
            // label.
            return this.labelTestGroups.Where(x => orderIds.Contains(x.Id)).Distinct().Select(x => LISMapper.Instance.Mapper.Map<LabelDTO>(x)).ToList();
        }

        /// <summary>
        /// Gets the ids of the test that will be recorded 
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedTestIds()
        {
            // Only single tests and panels add their own id here; profiles (several panels) are
            // expanded in the next query instead.
            int[] trayBarcodesIds = this.testsTree.GetTests()
                .Where(x => x.TestType == TestType.Single || x.TestType == TestType.Panel)
                .Select(x => x.Id).ToArray();

            int[] trayBarcodes = this.testsTree.GetTests()
                .Where(x => x.TestType == TestType.Profile)
                .SelectMany(this.FilterTreeTests).Select(x => x.Id).ToArray();

            // Union drops duplicates, so a test reached both directly and through a multiple panel
            // is recorded once.
            return trayBarcodesIds.Union(trayBarcodes).ToList();
        }
        #endregion
    }
}
