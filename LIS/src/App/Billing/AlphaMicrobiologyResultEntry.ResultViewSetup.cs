/*
 * Sets up a grid-based result-entry form for alpha microbiology results. Rows for a
 * microbiology-type test get a combo-box editor, cached per test id in comboBoxCache and rebuilt
 * after OnTestIdsChanged removes the entry. Selected orders and results are tracked in the
 * orderItems and resultItems binding lists, with orders capped by a preference value. Results are
 * loaded from services and projected through the shared mapper. Export options are switched on or
 * off by how many selected results there are and whether any is locked.
 */
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using AutoMapper.QueryableExtensions;

namespace App.Billing
{
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        /// <summary>
        /// Chooses the Result column's editor for each row: a combo box shared by all rows of the
        /// same microbiology test, and a read-only flag that follows the row's lock.
        /// </summary>
        private void ConfigureCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            var columnName = e.Column.FieldName;
            // Comparing against the expression path keeps the check tied to the Result property
            // rather than to a literal string.
            if (columnName != ExpressionHelper.GetExpressionPath<MicrobiologyTestResult, string>(r => r.Result)) return;
            if (sender is not CustomGridView2 view) return;
            var result = view.GetRow(e.RowHandle) as MicrobiologyTestResult;

            // A missing row or any other result type keeps whatever editor the grid already
            // assigned.
            if (result?.ResultType is ResultType.Microbiology)
            {
                // For example, test 42 gives the key "42_RepositoryItemComboBox"; OnTestIdsChanged
                // builds keys the same way, so both formats must match.
                var repositoryItemKey = $"{result.TestId}_{nameof(RepositoryItemComboBox)}";
                RepositoryItemComboBox repositoryItem;

                if (!comboBoxCache.ContainsKey(repositoryItemKey))
                {
                    repositoryItem = new RepositoryItemComboBox
                    {
                        DefaultBorderStyleInGrid = BorderStyles.Default,
                    };
                    repositoryItem.Appearance.BackColor = Color.Transparent;
                    repositoryItem.Appearance.ForeColor = Color.Black;
                    repositoryItem.TextEditStyle = TextEditStyles.HideTextEditor;
                    repositoryItem.ShowDropDown = ShowDropDown.Never;
                    repositoryItem.KeyDown += DelegateCache.Instance.HandleComboBoxEnterKey;

                    // Registering the item with the grid's repository places it alongside the
                    // grid's other editors.
                    view.GridControl.RepositoryItems.Add(repositoryItem);

                    // If the test is not in TestResults, the combo box is cached with no items.
                    if (TestResults.TryGetValue(result.TestId, out var test))
                    {
                        // Options are the result texts of the test's active clinical ranges.
                        var options = test.ClinicalRangesAlphaMicro.Where(ra => ra.Active).Select(ra => ra.Result).ToList();

                        // A stored result missing from the options is appended so it still shows,
                        // e.g. ["Positive","Negative"] plus stored "Contaminated" gives three
                        // options.
                        if (!string.IsNullOrEmpty(result.Result))
                        {
                            if (!options.Contains(result.Result))
                            {
                                options.Add(result.Result);
                            }
                        }

                        // The leading empty entry lets a result be cleared.
                        repositoryItem.Items.Add(string.Empty);
                        repositoryItem.Items.AddRange(options.ToArray());
                    }

                    // Because the editor is built once per test, its items are not refreshed until
                    // OnTestIdsChanged drops the entry.
                    comboBoxCache[repositoryItemKey] = repositoryItem;
                }
                else
                {
                    repositoryItem = (RepositoryItemComboBox)comboBoxCache[repositoryItemKey];
                }

                e.RepositoryItem = repositoryItem;
            }

            // This applies to whichever editor the row ended up with; a missing row counts as
            // unlocked.
            e.RepositoryItem.ReadOnly = result?.IsLocked ?? false;
        }

        /// <summary>
        /// Records the selection as a side effect: returns false for an order already held or once
        /// the preference limit is reached (limit 5 with 5 held refuses a sixth); otherwise adds
        /// the order and returns true.
        /// </summary>
        protected override bool IsOrderSelectable(PatientOrder order)
        {
            if (orderItems.Contains(order)) return false;
            if (orderItems.Count >= Preferences.AlphaMicrobiologyMaxAllowedOrdersResultEntry) return false;

            orderItems.Add(order);

            return true;
        }

        protected override bool CanEditOrder(PatientOrder order)
        {
            // Returns true only if the order was held, and removes it in the same step.
            return orderItems.Remove(order);
        }

        protected override bool CanEditResult(EditableResult result)
        {
            // A result that is not a MicrobiologyTestResult casts to null and gives false; a held
            // result is removed and gives true.
            return resultItems.Remove(result as MicrobiologyTestResult);
        }

        protected override void ResetSelection()
        {
            // A new list resets the count that IsOrderSelectable checks against the limit.
            orderItems = new BindingList<PatientOrder>();
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> orderResults)
        {
            base.OnResultsLoaded(sender, orderResults);
        }

        protected override void OnShown2()
        {
            // CanEditResult relies on this list having been created here.
            resultItems = new BindingList<MicrobiologyTestResult>();
        }

        protected override void ConfigureResultView()
        {
            // The engine is configured before base setup: multi-select, editable, rows styled by
            // IsLocked, buttons always shown.
            ResultData.CreateEngine<MicrobiologyTestResult>(ConfigureColumns)
                .WithMultiSelect(true)
                .WithEditable(true)
                .WithRowStyle(r => r.IsLocked, null)
                .WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            base.ConfigureResultView();
        }

        protected override void UpdateActionStates(IEnumerable<EditableResult> results)
        {
            // The cast throws if any result is not a MicrobiologyTestResult.
            var alphaResults = results.Cast<MicrobiologyTestResult>().ToList();
            base.UpdateActionStates(alphaResults);

            var count = alphaResults.Count;
            var anyLocked = alphaResults.Any(r => r.IsLocked);

            // EmptyText needs exactly one selected result; Header and Warning need one or more
            // with none locked; Prompt also needs the first result to have critical data, so two
            // unlocked results where only the second is critical leave Prompt off.
            ResultData.SetExportOptions(count == 1, new[] { EmptyText });
            ResultData.SetExportOptions(count > 0 && !anyLocked, new[] { HeaderText, WarningText });
            ResultData.SetExportOptions(count > 0 && !anyLocked && alphaResults.First().HasCriticalData, new[] { PromptText });
        }

        protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> orderIds)
        {
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>();
            // Header and comment rows are filtered out by the service; the remaining DTOs are
            // projected to grid rows with the shared mapper configuration.
            var results = service
                .GetResultAlphaByOrderId(orderIds, r => r.ResultType != ResultType.Header && r.ResultType != ResultType.Comment)
                .Cast<ResultMicrobiologyAlphaDTO>()
                .AsQueryable()
                .ProjectTo<MicrobiologyTestResult>(LISMapper.Instance.ConfigurationProvider)
                .ToList();
            results.ForEach(ApplySettings);
            return results;
        }

        protected override void OnTestIdsChanged(IEnumerable<int> testIds)
        {
            foreach (var testId in testIds)
            {
                // Removing the cached editor makes ConfigureCellEditor rebuild it from the current
                // clinical ranges the next time a cell is edited.
                comboBoxCache.Remove($"{testId}_{nameof(RepositoryItemComboBox)}");
            }
        }

        protected override void GroupOrderTests(IEnumerable<int> testIds, bool forceReload = false)
        {
            var ids = testIds.ToList();
            // Empty input returns before base grouping and saving.
            if (!ids.Any()) return;

            base.GroupOrderTests(ids, forceReload);

            // This deferred query reads orderItems when it is enumerated, collecting the results
            // of the given tests across all held orders.
            var results = orderItems
                .SelectMany(DelegateCache.Instance.SelectResultsForReport)
                .Where(result => ids.Contains(result.TestId));

            SaveResults(results.Cast<MicrobiologyTestResult>());
        }

        protected override void OnAfterLoad()
        {
            ToolTips.SetToolTip(codeGroup, LocalizedStrings.ResultEntryMassiveUpdateButton);
        }

        protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds)
        {
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
            // Order result groups are projected with the same mapper configuration as the test
            // results.
            return service.GetOrderResults(orderIds).ProjectTo<OrderResultBase>(LISMapper.Instance.ConfigurationProvider).ToList();
        }

        protected override OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // The default window runs from midnight 90 days before today until now.
            var dateArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Now
                }
            };
            // The bitwise complements make every status except Cancelled visible and every status
            // except OnHold checked; the search is limited to alpha tests with public or private
            // billing.
            return new OrderEntryForm2(
                new OrderStatusArgs
                {
                    Visible = ~OrderStatus.Cancelled,
                    Checked = ~OrderStatus.OnHold
                },
                BillingStatus.Create | BillingStatus.Sent | BillingStatus.Accepted | BillingStatus.Rejected | BillingStatus.SendToSpecialist | BillingStatus.Registered | BillingStatus.Unrecognized,
                BillingType.Public | BillingType.Private,
                TestType.Alpha,
                OrderSearchFilter.Admission | OrderSearchFilter.PatientIdentification,
                false,
                dateArgs,
                "",
                null,
                PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                null);
        }

        protected override int GetPollIntervalMs()
        {
            return Preferences.AlphaMicrobiologyMaxAllowedOrdersResultEntry;
        }

        protected override IPreviewResultConfig CreatePreviewConfig(EditableResult selectedResult, bool isShowAll = false)
        {
            // Any selection that is not a microbiology result gives no preview config.
            return selectedResult is not MicrobiologyTestResult result ? null : new StandardPreviewResultConfig
            {
                ShowAllTest = false,
                OrderId = result.OrderId,
                TestId = result.TestId,
                Result = result.Result,
                ResultAs = result.ReportAs,
                ResultType = result.ResultType,
                Flag = result.Flag,
                MeasuringUnit = result.MeasuringUnit,
                ReferenceRange = result.ReferenceRange,
                ResultComment = result.Comments,
                ClinicalRange = result.ClinicalRangeComment,
            };
        }

        protected override void Dispose(bool disposing)
        {
            // The components are disposed only on an explicit dispose; the base is disposed either
            // way.
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
