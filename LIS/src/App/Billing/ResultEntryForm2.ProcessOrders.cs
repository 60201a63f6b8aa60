/*
 * Gathers the form's result rows and related ids into a shared processing context, then loads data
 * in fixed order on background threads: rerun marking, then result records, then order comment
 * sets, then a synchronize step on the UI thread. Service instances live only for one run and are
 * disposed in finally blocks, with the order services nested inside the result services' scope.
 * The nested holder's SaveResults writes edited orders back into the owner's order groups, stamps
 * patient and order data on each result, refreshes delta checks when preferences ask, and finally
 * refreshes the order data engine.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// Only the result ids are passed; the two null arguments and SelectionOptions.None leave
        /// the other creation options unset.
        /// </summary>
        public static async Task<ResultEntryForm3> FetchBatchAsync(IEnumerable<int> resultIds)
        {
            return await ResultEntryForm.CreateAsync(resultIds, null, null, SelectionOptions.None);
        }

        private async Task ProcessOrdersAsync()
        {
            // The context carries ids, services and loaded data between the background steps and
            // the final Synchronize call.
            var context = new ProcessingContext();
            context.Owner = this;
            context.orderTests = ResultData.GetRows<ResultStandardItem>().ToList();

            // With no result rows the method returns before any service is created, so nothing is
            // marked or loaded.
            if (!context.orderTests.Any())
            {
                return;
            }

            // Order ids are made distinct because several result rows can belong to one order,
            // while result ids keep one entry per row.
            context.OrderIds = context.orderTests.Select(DelegateCache.Instance.SelectEntryOrderId).Distinct().ToList();
            context.ResultIds = context.orderTests.Select(DelegateCache.Instance.SelectId).ToList();
            // Secondary ids come from the form's Orders rather than the grid rows, filtered
            // through the context's allowed-order and matching-ratio checks.
            context.SecondaryResultIds = Orders
                .Where(context.IsAllowedOrder)
                .SelectMany(DelegateCache.Instance.SelectRatioResultsThree)
                .Where(context.HasMatchingRatio)
                .Select(DelegateCache.Instance.SelectEntryId)
                .ToList();

            context.ResultServices = ProviderService.Create<ResultStandardServices>();
            try
            {
                // Each step is awaited before the next, so rerun marking finishes before result
                // records are read.
                await Task.Run(() => context.MarkRerun());

                context.ResultRecords = await Task.Run(() => context.LoadResultRecords());
                context.OrderServices = ProviderService.Create<OrderServices>();
                try
                {
                    context.CommentSets = await Task.Run(() => context.LoadOrderCommentSets());
                    // The loaded data is handed to the form through the UI thread, since the steps
                    // above ran on the thread pool.
                    InvokeOnUiThread3(context.Synchronize);
                }
                finally
                {
                    (context.OrderServices as IDisposable)?.Dispose();
                }
            }
            finally
            {
                (context.ResultServices as IDisposable)?.Dispose();
            }
        }

        private sealed partial class ResultEntryHolder
        {
            internal void SaveResults()
            {
                using (IResultStandardServices resultServices = Owner.ProviderService.Create<ResultStandardServices>())
                {
                    // The orders are copied to a list first so the loop works on a fixed snapshot.
                    foreach (var order in Orders.Cast<RunInfoEntity>().ToList())
                    {
                        // Several owner groups can share one order id, one per run number.
                        var groups = Owner.Orders.Where(item => item.Id == order.Id);

                        var isFirst = true;

                        foreach (var group in groups)
                        {
                            group.Results.Clear();
                            group.Results.AddRange(order.Results.Cast<ResultStandardItem>().Where(result => result.RunNumber == group.RunNumber));

                            // Ratio results go only to the first matching group, so they are not
                            // repeated across runs; for an order with runs 1 and 2, the run-1
                            // group gets its own results plus every ratio result, the run-2 group
                            // only its own.
                            if (isFirst)
                            {
                                group.RatioResults.Clear();
                                group.RatioResults.AddRange(order.Results.Cast<ResultStandardItem>().Where(DelegateCache.Instance.IsTestTypeTwo));

                                isFirst = false;
                            }

                            group.PatientCode = order.PatientCode;
                            group.Comments = order.Comments;

                            var patientAge = group.BirthDate != null
                                                ? PatientService.GetPatientAge(group.BirthDate.Value)
                                                : null;
                            var patientGender = string.IsNullOrEmpty(group.Gender)
                                ? (Gender?)null
                                : group.Gender.StringToValue<Gender>();

                            // Union drops a result that appears in both lists, so it is processed
                            // once.
                            foreach (var result in group.Results.Union<EditableResult>(group.RatioResults).Cast<ResultStandardItem>())
                            {
                                result.OrderCode = group.Code;
                                result.PatientAge = patientAge;
                                result.PatientGender = patientGender;
                                // Non-testable results still get order code, age and gender, but
                                // skip the save hook and delta check.
                                if (result.Status != TestStatus.NonTestable)
                                {
                                    result.OnAfterSave();

                                    if (Owner.Preferences.CheckDeltaChecks)
                                    {
                                        var deltaCheck = new ResultDeltaCheckDTO
                                        {
                                            TestId = result.Test.Id,
                                            Type = result.Type,
                                            ResultType = result.ResultType,
                                            DeltaChecks = result.Test.DeltaChecks,
                                            OrderId = result.OrderId,
                                            OrderCollectionDate = result.OrderCollectionDate,
                                            Result = result.Result,
                                        };

                                        // calc delta
                                        resultServices.RefreshDeltaCheck(deltaCheck);
                                        // RefreshDeltaCheck fills DeltaCheckId on the DTO, which
                                        // is copied back onto the result.
                                        result.DeltaCheckId = deltaCheck.DeltaCheckId;
                                    }
                                }
                            }

                            group.IsLoaded = true;
                        }
                    }

                    // The engine is refreshed once, after all orders have been written back.
                    Owner.OrderData.RefreshEngine(false);
                }
            }
        }
    }
}
