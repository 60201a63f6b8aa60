using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        private System.ComponentModel.IContainer components;

        /// <summary>Culture quantities cached by LoadCultureQuantities.</summary>
        private List<LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO> cultureQuantities;

        // Names of the context-menu items added in BuildBarItems, so that the selection handler
        // can show or hide them (SetExportOptions); named after the item each one carries.
        private const string duplicateSourceMessage = "barItemEditMultipleResults";
        private const string finalLabelText = "barItemMicroFlag";
        private const string microFlagEditItemName = "barItemCases";
        private const string closeItemName = "barItemDocuments";

        // Row predicates and selectors used by the result grid and the loaders. A result row is
        // locked while another user holds it (IsLocked), as on the other result screens.
        private static bool IsResultLocked(MicrobiologyResultModel result) => result.IsLocked;

        private static bool IsOrderLocked(MicrobiologyResultModel result) => result.IsLocked;

        private static int GetTestId(MicrobiologyResultModel result) => result.TestId;

        private static IEnumerable<EditableResult> GetSiteResults(OrderResultBase order) => order.Results;

        // The detail loader (commentLoader) takes result ids (order-test ids).
        private static int GetResultItemId(EditableResult result) => result.Id;

        private static bool IsResultOrderNotLoaded(MicrobiologyResultModel result) => !result.IsLoaded;

        private static int GetResultOrderId(MicrobiologyResultModel result) => result.Id;

        private static int PassThroughId(int id) => id;

        /// <summary>
        /// Holds the state of BuildComparisonLines: the selected order ids and the service
        /// comparison of the matched orders against the stored orders not loaded in the grid.
        /// </summary>
        private sealed class ComparisonContext
        {
            public List<int> OrderIds;
            public IMicrobiologyResultServices Services;
            public List<OrderMicrobiologyComparisonDTO> ComparisonItems;
            public List<int> ClientIds;

            internal bool ContainsOrderId(MicrobiologyResultEntity order)
            {
                return OrderIds.Contains(order.Id);
            }

            internal List<OrderMicrobiologyDistinctResultDTO> GetDistinctOrderResults()
            {
                return Services.GetDistinctResults(ComparisonItems, ClientIds).ToList();
            }
        }

        /// <summary>
        /// Matches the loaded orders that duplicate one order: same patient, same order day,
        /// another order, not cancelled (the rule the service comparison uses).
        /// </summary>
        private sealed class OrderFilterClosure
        {
            public MicrobiologyResultEntity CurrentOrder;

            internal bool IsDuplicateOrder(MicrobiologyResultEntity order)
            {
                return order.Id != CurrentOrder.Id
                    && order.PatientId == CurrentOrder.PatientId
                    && order.OrderDate.Date == CurrentOrder.OrderDate.Date
                    && order.Status != OrderStatus.Cancelled;
            }
        }
    }
}
