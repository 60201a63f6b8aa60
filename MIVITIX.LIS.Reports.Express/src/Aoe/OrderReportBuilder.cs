/*
 * Builds one report row per order. Diagnoses for all orders are fetched in one batch call, and the
 * test and AOE loaders are shared across all rows. Client, patient, test, bill, comment,
 * diagnosis, signature and AOE data are then assembled for each order. All work runs in the
 * constructor, and GetOrderResultsAsList only hands out the finished rows. Signature data needs a
 * separate service call per order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Order;
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using OrderResultDTO = MIVITIX.LIS.Reports.Express.ViewModels.Order.OrderResultDTO;

namespace Aoe
{
    internal class OrderReportBuilder
    {
        private readonly IList<OrderResultDTO> orderResults;

        public OrderReportBuilder(IList<Order> orders, IUnitOfWork unitOfWork)
        {
            var diagnoses = new List<DiagnosisDTO>();
            // The service is disposed right after the batch lookup; diagnoses are then matched to
            // orders in memory through their OrderIds.
            using (DiagnosisService diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
            {
                diagnoses.AddRange(diagnosisService.GetDiagnosisDtoByOrders(orders.Select(o => o.Id).ToList()));
            }

            var testLoader = new OrderTestReport(orders, unitOfWork);
            var aoeLoader = new AoeListBuilder(orders);

            // Rows keep the same sequence as the orders list.
            orderResults = orders.Select(o => BuildOrderResult(o, testLoader, aoeLoader, diagnoses)).ToList();
        }

        public IList GetOrderResultsAsList()
        {
            // The cast succeeds because orderResults is the List<OrderResultDTO> made by ToList,
            // which implements the non-generic IList.
            return (IList)orderResults;
        }

        private OrderResultDTO BuildOrderResult(Order order, OrderTestReport testLoader, AoeListBuilder aoeLoader, List<DiagnosisDTO> diagnoses)
        {
            var result = new OrderResultDTO
            {
                Client = ClientInfoManager.Get(order),
                Patient = PatientInfoManager.Get(order),
                Order = OrderInfoManager.Get(order, null),
                tests = testLoader.GetOrderTests(order.Id),
                bills = BillInfoManager.GetBill(order, 0)
            };

            // The newline is added only when requisition comments are non-empty, so an order with
            // only specimen comments "X" yields "X" with no leading line break.
            result.RequisitionComments = string.Concat(
                order.RequisitionComments,
                !string.IsNullOrEmpty(order.RequisitionComments) ? System.Environment.NewLine : string.Empty,
                order.SpecimenComments);
            result.OrderEntryAlert = order.OrderEntryAlert;
            result.Physician = ReportHelpers.ToOrderPhysicianDto(order);
            result.OtherClientName = order.PatientClient.OtherName;
            result.OtherClientAddress = string.Concat(
                order.PatientClient.OtherAddress,
                StringLookup.Get(2632),
                ReportExtension.GetAddressLine2(order.PatientClient.OtherZipCode, order.PatientClient.OtherZipCodeExtra));
            // A diagnosis can list several orders, and every diagnosis naming this order
            // contributes its code. Codes A and B become A, then the looked-up separator, then B.
            // With no match the result is an empty string.
            result.Diagnoses = diagnoses.Any(d => d.OrderIds.Contains(order.Id))
                ? string.Join(StringLookup.Get(2770), diagnoses.Where(d => d.OrderIds.Contains(order.Id)).Select(d => d.Code).ToArray())
                : string.Empty;
            result.Signed = GetSigned(order.Id);
            result.AOEs = aoeLoader.FilterById(order.Id);
            return result;
        }

        /// <summary>
        /// Returns null when the id is missing. When the service has no signature record, it
        /// returns a view model with a null flag, an empty signer and a null date.
        /// </summary>
        private SignedViewModel GetSigned(int? orderId)
        {
            if (!orderId.HasValue)
            {
                return null;
            }

            using (OrderServices orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
            {
                OrderSignedDTO signed = orderServices.GetOrderSigned(orderId.Value);
                if (signed == null)
                {
                    return new SignedViewModel(null, string.Empty, null);
                }
                return new SignedViewModel(signed.Signed, signed.SignedBy, signed.SignedDate);
            }
        }
    }
}
