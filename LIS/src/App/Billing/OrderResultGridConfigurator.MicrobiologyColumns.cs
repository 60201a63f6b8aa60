/*
 * Sets up the columns of the microbiology result grid, filters order and microbiology results by
 * patient and test type, re-runs selection handling on each result grid, and hands report
 * transmissions to the instant transmission queue. The four filter predicates all read the same
 * fields, defaultPatientId, testType and includeHistory, so changing any of those changes which
 * rows every predicate accepts. RefreshResultGridSelections calls the row-selected and tab-title
 * handlers itself instead of waiting for the grids to raise events.
 */
namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        private void ConfigureMicrobiologyColumns(GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO> grid)
        {
            var gridConfigurementObject = grid;
            // The builder calls are chained, so columns are added in the order written. Only the
            // HaveSensitivity and Status columns pass a text function, GetFlagText and
            // GetTestStatusText. Only HaveSensitivity uses Priority2.Urgent. Organism is the one
            // column added without a DelegateCache delegate.
            gridConfigurementObject
                .AddTextColumn<int>(d => d.Id, DelegateCache.Instance.SortSequenceColumnDescendingForMicrobiology,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.TestCode, DelegateCache.Instance.ConfigureCommentColumnForMicrobiology,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.TestName, DelegateCache.Instance.SetNameColumnWidthForMicrobiology,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.Organism, null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.Quantity, DelegateCache.Instance.ConfigureNameColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.Flag, DelegateCache.Instance.ConfigureHiddenColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<bool>(d => d.HaveSensitivity, DelegateCache.Instance.ConfigureFlagColumn,
                    null, GetFlagText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn<string>(d => d.CollectionSiteFormatted, DelegateCache.Instance.ConfigureCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<MIVITIX.Core.Shared.Enums.TestStatus>(d => d.Status, DelegateCache.Instance.ConfigureStatusColumn,
                    null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(d => d.OrderCode, DelegateCache.Instance.HideTextColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Both conditions must hold. TestId must equal defaultPatientId.Value, and either testType
        /// has the Microbiology flag or includeHistory is false. For example, with includeHistory
        /// false, any matching TestId passes whatever testType holds.
        /// </summary>
        private bool IsMicrobiologyResultVisible(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO dto) => dto.TestId == this.defaultPatientId.Value &&
                                                                                                               (this.testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.Microbiology) ||
                                                                                                                !this.includeHistory);

        /// <summary>
        /// Same type test as IsMicrobiologyResultVisible but without the TestId comparison, so rows
        /// for any id can pass.
        /// </summary>
        private bool IsMicrobiologyTypeIncluded(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO dto) => this.testType.HasFlag(MIVITIX.Core.Shared.Enums.TestType.Microbiology) || !this.includeHistory;

        /// <summary>
        /// Unlike the microbiology version, the flag checked comes from each row's own TestType.
        /// Enum.HasFlag returns true for an argument with no bits set, so such a TestType always
        /// passes the type half.
        /// </summary>
        private bool IsOrderResultVisible(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO dto) => dto.TestId == this.defaultPatientId.Value &&
                                                                                                    (this.testType.HasFlag(dto.TestType) ||
                                                                                                     !this.includeHistory);

        /// <summary>
        /// The type half of IsOrderResultVisible on its own, with no TestId check.
        /// </summary>
        private bool IsOrderResultTypeIncluded(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO dto) => this.testType.HasFlag(dto.TestType) || !this.includeHistory;

        /// <summary>
        /// Each grid's selected count is read and passed as the second argument of a fresh
        /// RowselectedEventArgs, with null as the first. The matching handler is then called as
        /// though that grid had raised a selection.
        /// </summary>
        private void RefreshResultGridSelections()
        {
            var orderRowIndex = orderGrid.GetSelectedCount();
            var order = orderGrid.GetRows();
            // Only the order grid also passes its rows as the third argument. The result grids
            // below pass null there.
            HandleRowSelected(orderGrid.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, orderRowIndex, order));

            var chemistryRowIndex = chemistryResults.GetSelectedCount();
            // The chemistry, haematology, immunology, microbiology, sensitivity and urinalysis
            // grids each go to their own title-update handler, in that fixed order.
            UpdateChemistryTabTitle(chemistryResults.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, chemistryRowIndex, null));

            var haematologyRowIndex = haematologyResults.GetSelectedCount();
            UpdateSummaryTabTitle(haematologyResults.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, haematologyRowIndex, null));

            var immunologyRowIndex = immunologyResults.GetSelectedCount();
            UpdateImmunologyTabTitle(immunologyResults.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, immunologyRowIndex, null));

            var microbiologyRowIndex = microbiologyResults.GetSelectedCount();
            UpdateMicrobiologyTabTitle(microbiologyResults.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, microbiologyRowIndex, null));

            var sensitivityRowIndex = alphaResultsLoader.GetSelectedCount();
            UpdateSensitivityTabTitle(alphaResultsLoader.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, sensitivityRowIndex, null));

            var urinalysisRowIndex = fourthResultGrid.GetSelectedCount();
            UpdateUrinalysisTabTitle(fourthResultGrid.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, urinalysisRowIndex, null));
        }

        private void ProcessReportTransmission(MIVITIX.Core.Domain.Data.Entities.Transmissions.ReportTransmission transmission)
        {
            // The transmission is handed straight to EnqueueInstantTransmission with no checks of
            // its own.
            var x = this.EnqueueInstantTransmission(transmission);
        }
    }
}
