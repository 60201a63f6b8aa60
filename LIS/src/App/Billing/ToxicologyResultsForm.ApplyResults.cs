/*
 * Copies edited toxicology results, order status and internal comments back onto the form's
 * in-memory orders, inside BeginUpdate/EndUpdate on the order and result data. Each small closure
 * class holds one or two values and exposes a predicate or an action, which is handed to LINQ
 * queries, to the form's UI-thread invoker, or to service calls. ApplyResults goes through the
 * orders listed in OrderIds. For each one it takes status and comments from OrderComments, then
 * finds the order's result group and copies fields onto the matching results by id. The other
 * closures map DTOs onto orders in place, save comments or results, feed barcodes to the form, and
 * refresh medications, physicians, instrument files and delta checks on loaded orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        private sealed partial class ApplyResultsState
        {
            /// <summary>
            /// Merges the state's OrderComments and ResultGroups into Form.orders in place; orders
            /// and results without a matching entry keep their current values.
            /// </summary>
            internal void ApplyResults()
            {
                // Order data is opened first and closed last, so the two update brackets nest
                // around the whole merge.
                Form.OrderData.BeginUpdate();
                Form.ResultData.BeginUpdate();

                // Only orders whose Id is in OrderIds are touched.
                foreach (var order in Form.orders.Where(ContainsOrderId))
                {
                    var orderClosure = new OrderClosure { Order = order };

                    // SingleOrDefault throws if two comment groups share this order's id; with no
                    // group, the status stays as it is.
                    var commentGroup = OrderComments.SingleOrDefault(orderClosure.MatchesCommentOrder);
                    order.Status = commentGroup == null ? orderClosure.Order.Status : commentGroup.Status;
                    // The same id match is repeated for comments; a missing group or a null
                    // InternalComments keeps the order's existing comments.
                    orderClosure.Order.InternalComments = OrderComments.SingleOrDefault(orderClosure.MatchesSummaryOrder)?.InternalComments ?? orderClosure.Order.InternalComments;

                    // Result groups are keyed by order id, so an order with no group has no
                    // results to update.
                    var resultGroup = ResultGroups.SingleOrDefault(orderClosure.HasGroupForOrder);
                    if (resultGroup == null)
                        continue;

                    foreach (var source in resultGroup)
                    {
                        var resultClosure = new ResultClosure { Result = source };
                        // The target is found by result id among the order's own results; a
                        // missing match, or one that is not a ToxicologyResult2, skips that
                        // source.
                        if (!(orderClosure.Order.Results.SingleOrDefault(resultClosure.IsSameTestResult) is ToxicologyResult2 target))
                            continue;

                        // Only the listed fields are copied, validity, rerun, comments, status,
                        // release data and the Source* values; anything not assigned here, such as
                        // Result itself, keeps the target's value.
                        target.ValidRunId = source.ValidRunId;
                        target.ValidRun = source.ValidRun;
                        target.MarkedForReRun = source.MarkedForReRun;
                        target.Comments = source.Comments;
                        target.Status = source.Status;
                        target.Released = source.Released;
                        target.PreliminaryReleased = source.PreliminaryReleased;
                        target.ReleasedById = source.ReleasedById;
                        target.ReleasedDate = source.ReleasedDate;
                        target.PreliminaryReleasedDate = source.PreliminaryReleasedDate;
                        target.ClinicalRangeComment = source.ClinicalRangeComment;
                        target.AlphaResultCode = source.AlphaResultCode;
                        target.MeasuringUnit = source.MeasuringUnit;
                        target.ReferenceRange = source.ReferenceRange;
                        target.SourceSymbol = source.SourceSymbol;
                        target.SourceResult = source.SourceResult;
                        target.SourceSpecialResult = source.SourceSpecialResult;
                        target.SourceFlag = source.SourceFlag;
                        target.SourceCutOff = source.SourceCutOff;
                        target.SourceReportAs = source.SourceReportAs;
                        target.SourceToxicologyVerificationValue = source.SourceToxicologyVerificationValue;
                        target.SourceComment = source.SourceComment;
                        target.SourceDeltaCheckId = source.SourceDeltaCheckId;
                        target.SourceMarkedForReRun = source.SourceMarkedForReRun;
                        target.SourceClinicalRangeComment = source.SourceClinicalRangeComment;
                        target.SourceAlphaResultCode = source.SourceAlphaResultCode;
                        target.SourceMeasuringUnit = source.SourceMeasuringUnit;
                        target.SourceReferenceRange = source.SourceReferenceRange;
                    }
                }

                // The comment panel text is cleared before the update brackets close.
                Form.CommentPanel.CommentsText = string.Empty;
                Form.ResultData.EndUpdate();
                Form.OrderData.EndUpdate();
            }

            /// <summary>
            /// Predicate used by the Where above; it tests membership in OrderIds.
            /// </summary>
            internal bool ContainsOrderId(EditableOrderResult order)
            {
                return OrderIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// Holds one order so its Id can be compared with comment group ids and result group keys
        /// inside SingleOrDefault calls.
        /// </summary>
        private sealed class OrderClosure
        {
            public EditableOrderResult Order;

            internal bool MatchesCommentOrder(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> group)
            {
                return group.Id == Order.Id;
            }

            internal bool MatchesSummaryOrder(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> group)
            {
                return group.Id == Order.Id;
            }

            internal bool HasGroupForOrder(IGrouping<int, ToxicologyResult2> group)
            {
                return group.Key == Order.Id;
            }
        }

        /// <summary>
        /// Holds one source result; IsSameTestResult matches an editable result with the same Id.
        /// </summary>
        private sealed class ResultClosure
        {
            public ToxicologyResult2 Result;

            internal bool IsSameTestResult(EditableResult result)
            {
                return result.Id == Result.Id;
            }
        }

        /// <summary>
        /// Carries an order, a result and their source DTOs so that matching and mapping can run as
        /// delegates.
        /// </summary>
        private sealed class MappingClosure
        {
            public ToxicologyResult2 Result;
            public OrderResultEditableDTO OrderSource;
            public EditableOrderResult Order;
            public ResultToxicologyEditableDTO ToxicologySource;
            public ToxicologyResultsForm Form;

            internal bool MatchesResultOrder(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }

            /// <summary>
            /// Maps the order DTO onto Order and the toxicology DTO onto Result in place. The
            /// comment panel is then enabled from Result.HasResult, which is read only after
            /// mapping, so it reflects the new values.
            /// </summary>
            internal void MapEditableValues()
            {
                LISMapper.Instance.Mapper.Map<OrderResultEditableDTO, EditableOrderResult>(OrderSource, Order);
                LISMapper.Instance.Mapper.Map<ResultToxicologyEditableDTO, ToxicologyResult2>(ToxicologySource, Result);
                Form.CommentPanel.Enabled = Result.HasResult;
            }
        }

        /// <summary>
        /// Matches a patient order to a result group through the group's key, which is the order
        /// id.
        /// </summary>
        private sealed class GroupClosure
        {
            public IGrouping<int, ToxicologyResult2> ResultGroup;

            internal bool MatchesGroupKey(PatientOrder order)
            {
                return order.Id == ResultGroup.Key;
            }
        }

        /// <summary>
        /// Maps the order DTO onto the existing editable order in place rather than creating a new
        /// one.
        /// </summary>
        private sealed class OrderMapClosure
        {
            public OrderResultEditableDTO OrderSource;
            public EditableOrderResult Order;

            internal void MapOrder()
            {
                LISMapper.Instance.Mapper.Map<OrderResultEditableDTO, EditableOrderResult>(OrderSource, Order);
            }
        }

        /// <summary>
        /// Finds the editable result whose Id equals the toxicology DTO's Id.
        /// </summary>
        private sealed class ResultEntryPost
        {
            public ResultToxicologyEditableDTO ToxicologySource;

            internal bool MatchesToxicologySource(ResultEditableDTO result)
            {
                return result.Id == ToxicologySource.Id;
            }
        }

        /// <summary>
        /// With a null TestId, lifted equality matches only results whose TestId is also null.
        /// </summary>
        private sealed class TestIdClosure
        {
            public int? TestId;

            internal bool MatchesTestId(ToxicologyResult2 result)
            {
                return result.TestId == TestId;
            }
        }

        private sealed class CommentsClosure
        {
            public ToxicologyResult2 Result;

            internal bool MatchesResultOrderId(EditableOrderResult order)
            {
                return order.Id == Result.OrderId;
            }
        }

        /// <summary>
        /// Wraps the internal-comment save so it can be passed on as a parameterless action.
        /// </summary>
        private sealed class CommentSaveClosure
        {
            public List<OrderInternalCommentDTO> Comments;
            public OrderServices OrderService;

            internal void SaveComments()
            {
                OrderService.AddOrUpdateInternalComments(Comments);
            }
        }

        /// <summary>
        /// Wraps the toxicology result save so it can be passed on as a parameterless action.
        /// </summary>
        private sealed class ResultSaveClosure
        {
            public IResultToxicologyServices ResultService;
            public IEnumerable<ResultToxicologyDTO> Results;

            internal void SaveResults()
            {
                ResultService.Save(Results);
            }
        }

        /// <summary>
        /// Matches a patient order to a result by the result's OrderId.
        /// </summary>
        private sealed class ResultOrderClosure
        {
            public EditableResult Result;

            internal bool IsResultForOrder(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }
        }

        /// <summary>
        /// Matches an editable order to a result group by the group's key.
        /// </summary>
        private sealed class GroupKeyClosure
        {
            public IGrouping<int, ToxicologyResult2> ResultGroup;

            internal bool MatchesGroupOrderKey(EditableOrderResult order)
            {
                return order.Id == ResultGroup.Key;
            }
        }

        /// <summary>
        /// Like OrderMapClosure, but the mapping target is a PatientOrder.
        /// </summary>
        private sealed class MapOrderClosure
        {
            public OrderResultEditableDTO OrderSource;
            public PatientOrder Order;

            internal void MapOrderEntry()
            {
                LISMapper.Instance.Mapper.Map<OrderResultEditableDTO, PatientOrder>(OrderSource, Order);
            }
        }

        /// <summary>
        /// Matches a result DTO to the toxicology source by Id.
        /// </summary>
        private sealed class ToxicologyIdClosure
        {
            public ResultToxicologyEditableDTO ToxicologySource;

            internal bool MatchesToxicologySourceId(ResultEditableDTO result)
            {
                return result.Id == ToxicologySource.Id;
            }
        }

        /// <summary>
        /// Defers the export filename lookup to the result service.
        /// </summary>
        private sealed class ExportFilenameClosure
        {
            public IResultToxicologyServices ResultService;

            internal string GetExportFilename()
            {
                return ResultService.GetExportFilename();
            }
        }

        /// <summary>
        /// Defers a call to the form's SaveToxicologyResults with the captured list.
        /// </summary>
        private sealed class BarcodeSaveClosure
        {
            public ToxicologyResultsForm Form;
            public List<ToxicologyResult2> ToxicologyResults;

            internal void SaveToxicologyResults()
            {
                Form.SaveToxicologyResults(ToxicologyResults);
            }
        }

        /// <summary>
        /// Feeds every barcode in Barcodes to the form one at a time, in random order, blocking the
        /// calling thread between them.
        /// </summary>
        private sealed class BarcodeScanClosure
        {
            public List<string> Barcodes;
            public ToxicologyResultsForm Form;

            internal void ScanBarcodes()
            {
                // The loop empties the captured list. Each pass removes one entry, so three
                // barcodes give exactly three calls, and duplicate values are each processed once.
                while (Barcodes.Any())
                {
                    var item = new BarcodeItemClosure
                    {
                        Scan = this,
                        Barcode = Barcodes[new Random().Next(Barcodes.Count)]
                    };
                    Barcodes.Remove(item.Barcode);
                    // Each barcode is handed to the form's UI-thread helper rather than processed
                    // on this thread.
                    Form.InvokeOnUiThread3(item.ProcessBarcode);
                    // The pause is 0 to 2999 milliseconds, because Next(3000) excludes its upper
                    // bound.
                    Task.Delay(new Random().Next(3000)).Wait();
                }
            }
        }

        /// <summary>
        /// Holds one picked barcode and the scan that picked it, so that the form can be reached
        /// when it runs.
        /// </summary>
        private sealed class BarcodeItemClosure
        {
            public string Barcode;
            public BarcodeScanClosure Scan;

            internal void ProcessBarcode()
            {
                // The text is passed on as a Code128 barcode with a null third argument, the same
                // path as a real scan.
                Scan.Form.OnBarcodeScanned(new BarCode(Barcode, Symbology.Code128, null));
            }
        }

        /// <summary>
        /// Refreshes the loaded editable orders from freshly fetched order rows and marks them as
        /// loaded.
        /// </summary>
        private sealed class ApplyOrdersClosure
        {
            public ToxicologyResultsForm Form;
            public List<OrderResultBase> OrderRows;

            internal void ApplyOrderDetails()
            {
                // One result service instance serves every row and is disposed when the loop ends.
                using (IResultToxicologyServices resultService = Form.ProviderService.Create<ResultToxicologyServices>())
                {
                    foreach (var row in OrderRows)
                    {
                        var match = new OrderIdMatchClosure { OrderRow = row };
                        // Rows with no matching order in OrderDataSource, or that are not an
                        // OrderResultModel, are skipped. Duplicate order ids make SingleOrDefault
                        // throw.
                        if (!(Form.OrderDataSource.SingleOrDefault(match.MatchesOrderRow) is EditableOrderResult order))
                            continue;
                        if (!(match.OrderRow is OrderResultModel model))
                            continue;

                        // ToList gives each toxicology result its own copy of the medication list.
                        foreach (var result in order.Results)
                        {
                            if (result is ToxicologyResult2 toxicologyResult)
                                toxicologyResult.OrderMedications = model.Medications.ToList();
                        }

                        // Clear followed by AddRange replaces the contents while keeping the same
                        // collection instances on the order.
                        order.Medications.Clear();
                        order.Medications.AddRange(model.Medications);
                        order.Physicians.Clear();
                        order.Physicians.AddRange(model.Physicians);
                        order.InstrumentFiles.Clear();
                        order.InstrumentFiles.AddRange(model.InstrumentFiles);

                        // Cast throws if any result is not a ToxicologyResult2, unlike the type
                        // test in the loop above.
                        foreach (var result in order.Results.Cast<ToxicologyResult2>())
                        {
                            // Discarded results get neither OnAfterSave nor a delta check.
                            if (result.Status == TestStatus.Discarded)
                                continue;

                            result.OnAfterSave();
                            // When the preference is on, a DTO is built from the result.
                            // RefreshDeltaCheck fills in its DeltaCheckId, which is then copied
                            // back onto the result.
                            if (Form.Preferences.CheckDeltaChecks)
                            {
                                var deltaCheck = new ResultDeltaCheckDTO
                                {
                                    TestId = result.Test.Id,
                                    Type = result.Type,
                                    ResultType = result.ResultType,
                                    DeltaChecks = result.Test.DeltaChecks,
                                    OrderId = result.OrderId,
                                    OrderCollectionDate = result.OrderCollectionDate,
                                    Result = result.Result
                                };
                                resultService.RefreshDeltaCheck(deltaCheck);
                                result.DeltaCheckId = deltaCheck.DeltaCheckId;
                            }
                        }

                        // The order is flagged as loaded only after all of its details and results
                        // are refreshed.
                        order.IsLoaded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Matches a patient order to an order row by Id; used in ApplyOrderDetails to find the
        /// row's order.
        /// </summary>
        private sealed class OrderIdMatchClosure
        {
            public OrderResultBase OrderRow;

            internal bool MatchesOrderRow(PatientOrder order)
            {
                return order.Id == OrderRow.Id;
            }
        }
    }
}
