/*
 * Sets up the grid columns for microbiology orders and their tests, and defines small holder
 * classes whose methods are passed along as callbacks. Each column method receives a typed column
 * builder and sets a caption looked up by numeric resource key; the date columns also get a
 * display format. BuildTestGridColumns chains the test columns and hands each one to its
 * configuring method. The holder classes keep a service and the DTOs a call needs in public
 * fields, which must be assigned before their methods run, since no method checks them.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// The order column methods only set caption text, plus a format for dates; which field
            /// a column shows is decided by the selector given wherever the method is passed.
            /// </summary>
            internal void ReadOrderDetail(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ClearOrderDetail(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156));
            }

            internal void ReadOrderReference(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadOrderRemark(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ReadOrderDueDate(GridColumnBuilder2<OrderMicrobiologyResultDTO, System.DateTime?> column)
            {
                // This due-date column uses a different format key from the created-date column,
                // while ClearOrderDueDate below shares key 146199 with the created-date column.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ReadOrderNote(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914));
            }

            internal void ReadOrderCreatedDate(GridColumnBuilder2<OrderMicrobiologyResultDTO, System.DateTime> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168681))
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void ClearOrderReference(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void ReadOrderComment(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109878));
            }

            internal void ClearOrderDueDate(GridColumnBuilder2<OrderMicrobiologyResultDTO, System.DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136))
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void ReadOrderStatus(GridColumnBuilder2<OrderMicrobiologyResultDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildTestGridColumns(GridColumnBuilder5<MicrobiologyResultTestDTO> columns)
            {
                // Each selector's type fixes the builder type its method receives, so OrderTestId
                // (int) and Status (TestStatus) go through AddTextColumn while still matching the
                // int and TestStatus methods below.
                columns
                    .AddTextColumn(x => x.OrderTestId, SortByOrderTestId)
                    .AddTextColumn(x => x.OrderCode, ReadTestOrderCode)
                    .AddTextColumn(x => x.TestCode, ReadTestCode)
                    .AddTextColumn(x => x.TestName, ClearTestName)
                    .AddTextColumn(x => x.MicroFlag, ClearMicroFlag)
                    .AddTextColumn(x => x.Status, ReadTestStatus);
            }

            internal void SortByOrderTestId(GridColumnBuilder2<MicrobiologyResultTestDTO, int> column)
            {
                // The id column is hidden and kept out of the customization list but still drives
                // a descending sort, so a test with OrderTestId 42 comes before one with 17.
                column.WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ReadTestOrderCode(GridColumnBuilder2<MicrobiologyResultTestDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(128339));
            }

            internal void ReadTestCode(GridColumnBuilder2<MicrobiologyResultTestDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ClearTestName(GridColumnBuilder2<MicrobiologyResultTestDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ClearMicroFlag(GridColumnBuilder2<MicrobiologyResultTestDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(145293));
            }

            internal void ReadTestStatus(GridColumnBuilder2<MicrobiologyResultTestDTO, TestStatus> column)
            {
                // Test status and order status use the same caption key, 13842.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// These accessors return the members unchanged; a null argument throws
            /// NullReferenceException.
            /// </summary>
            internal IEnumerable<MicrobiologyResultTestDTO> GetOrderTests(OrderMicrobiologyResultDTO order)
            {
                return order.Tests;
            }

            internal int GetOrderId(OrderMicrobiologyResultDTO order)
            {
                return order.OrderId;
            }

            internal int GetOrderTestId(MicrobiologyResultTestDTO test)
            {
                return test.OrderTestId;
            }

            internal string GetMicroFlag(MicrobiologyResultTestDTO test)
            {
                return test.MicroFlag;
            }
        }

        /// <summary>
        /// Order must be assigned before IsOtherOrder is called, or the comparison throws.
        /// </summary>
        private sealed class OrderFilter
        {
            public OrderMicrobiologyResultDTO Order;

            internal bool IsOtherOrder(OrderMicrobiologyResultDTO other)
            {
                // Orders are compared by OrderId, not by reference, so another DTO instance with
                // the same id counts as the same order and yields false.
                return other.OrderId != Order.OrderId;
            }
        }

        private sealed class OrderResultLoader
        {
            public IMicrobiologyResultServices services;
            /// <summary>
            /// Both fields are read only when LoadOrderResults runs, so they must be set
            /// beforehand.
            /// </summary>
            public IEnumerable<int> OrderIds;

            internal List<OrderMicrobiologyResultDTO> LoadOrderResults()
            {
                // ToList enumerates the service's result once, at call time, and returns it as a
                // list.
                return services.GetMicrobiologyResultsByOrderIds(OrderIds).ToList();
            }
        }

        private sealed class FinalCommentContext
        {
            public IMicrobiologyResultServices Services;
            /// <summary>
            /// Test also supplies the order-test id used by AntibioticContext through FinalContext.
            /// </summary>
            public MicrobiologyResultTestDTO Test;

            internal string GetFinalCommentText()
            {
                // Services and Test must both be set; the comments are fetched by the test's
                // OrderTestId.
                return Services.GetFinalResultComments(Test.OrderTestId);
            }
        }

        private sealed class AntibioticContext
        {
            public OrderTestProcedureDTO Procedure;
            public FindingMicrobiologyPreliminaryResultsDTO Finding;
            /// <summary>
            /// This class has no service or test of its own and reads both through FinalContext, so
            /// FinalContext and its fields must be assigned before either method is called.
            /// </summary>
            public FinalCommentContext FinalContext;

            internal string GetProcedureCommentText()
            {
                // The procedure id comes from the nested Procedure.Procedure, paired with the
                // test's OrderTestId.
                return FinalContext.Services.GetProcedureComments(FinalContext.Test.OrderTestId, Procedure.Procedure.Id);
            }

            internal string GetPreliminaryFindingCommentText()
            {
                // Finding is read only here, and Procedure only in the method above, so each
                // method needs only its own field set.
                return FinalContext.Services.GetPreliminaryFindingComments(FinalContext.Test.OrderTestId, Finding.Finding.Id);
            }
        }
    }
}
