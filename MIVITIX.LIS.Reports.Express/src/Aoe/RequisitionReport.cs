/*
 * Builds report rows from order-entry data: one row per requisition for the requisition report,
 * and one row per sent-out test for the send-out report. RequisitionReport fetches diagnoses for
 * all requisitions in one service call and builds bill, test and AOE lookups over the whole set up
 * front. It then fills each requisition's view model from those lookups by requisition id. The
 * signature is read per requisition from the unit of work. SendOutManager flattens orders into
 * test rows, and both classes hand their rows out as a non-generic IList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using MIVITIX.LIS.Reports.Express.ViewModels.SendOut;

namespace Aoe
{
    internal class RequisitionReport
    {
        private readonly IList<RequistionResultViewModel> results;

        /// <summary>
        /// The requisitions sequence is enumerated several times (for ids, for the helpers and for
        /// the final projection), so it must yield the same items on each pass.
        /// </summary>
        public RequisitionReport(IEnumerable<Requisition> requisitions, IUnitOfWork unitOfWork)
        {
            var diagnoses = new List<DiagnosisDTO>();
            // The diagnosis service is disposed once the single batch call for all requisition ids
            // returns, before any view model is built.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<DiagnosisService>())
            {
                diagnoses.AddRange(service.GetDiagnosisDtoByRequisitions(
                    requisitions.Select(r => r.Id)
                        .ToList()));
            }

            var billInfo = new BillInfoManager(requisitions.ToList());
            var testLookup =
                new RequisitionTestBuilder(requisitions, unitOfWork);
            var aoeLookup = new AoeAnswerList(requisitions);
            // The rows are materialised immediately, so every lookup and repository read runs here
            // rather than when ToList is called.
            results = requisitions.Select(requisition =>
            {
                var viewModel = new RequistionResultViewModel
                {
                    Client = ClientInfoManager.Get(requisition),
                    Patient = PatientInfoManager.Get(requisition),
                    Requisition = RequisitionInfoManager.Get(requisition),
                    tests = testLookup.GetTestsForRequisition(
                        requisition.Id)
                };
                viewModel.bills = billInfo.Get(requisition.Id);
                // Requisition comments "A" and specimen comments "B" give "A", a newline, then
                // "B". When the requisition comments are empty, only "B" is kept, with no leading
                // newline.
                viewModel.RequisitionComments = requisition.RequisitionComments +
                                          (string.IsNullOrEmpty(requisition.RequisitionComments)
                                              ? string.Empty
                                              : System.Environment.NewLine) +
                                          requisition.SpecimenComments;
                viewModel.OrderEntryAlert = requisition.OrderEntryAlert;
                viewModel.Physician = ReportHelpers.ToRequisitionPhysicianDto(requisition);
                viewModel.OtherClientName = requisition.PatientClient.OtherName;
                viewModel.OtherClientAddress = requisition.PatientClient.OtherAddress + StringLookup.c1beb605988bdf374c10e177a7f260637(2632) + requisition.PatientClient
                    .OtherZipCode.GetAddressLine2(requisition.PatientClient.OtherZipCodeExtra);
                // This does one repository query per requisition, using the same unit of work
                // passed to the constructor.
                viewModel.Signed = GetSignedViewModel(
                    requisition.Id, unitOfWork);
                // A diagnosis can list several requisition ids, so one diagnosis row may appear on
                // several requisitions. When no diagnosis matches, the result is an empty string.
                viewModel.Diagnoses = diagnoses.Any(d =>
                    d.RequisitionsIds.Contains(requisition.Id))
                    ? string.Join(StringLookup.c1beb605988bdf374c10e177a7f260637(2770),
                        diagnoses.Where(d => d.RequisitionsIds.Contains(requisition.Id))
                            .Select(diagnosis => diagnosis.Code).ToArray())
                    : string.Empty;
                viewModel.AOEs = aoeLookup.GetAoesById(
                    requisition.Id);
                return viewModel;
            }).ToList();
        }

        public IList ToList()
        {
            // The cast returns the list built in the constructor itself, typed as a non-generic
            // IList.
            return (IList)results;
        }

        public SignedViewModel GetSignedViewModel(int requisitionId, IUnitOfWork unitOfWork)
        {
            // Only active signature images are considered. If several match, the first returned is
            // used.
            RequisitionSignatureImage signature =
                unitOfWork.GetRepository<RequisitionSignatureImage>().GetActives().FirstOrDefault(s => s.RequisitionId == requisitionId);
            // With no signature, the model gets a null image, an empty user name and a null signed
            // date.
            return signature == null
                ? new SignedViewModel(null, string.Empty, null)
                : new SignedViewModel(signature.SignatureImage.ImageSignature, signature.SignatureImage.UserName, signature.SignedDateTime);
        }
    }
}

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    /// <summary>
    /// Produces one row per qualifying test across all the given orders, with the patient taken
    /// from each test's own order.
    /// </summary>
    public class SendOutManager
    {
        private readonly IList<SendOutViewModel> results;

        public SendOutManager(IEnumerable<Order> items)
        {
            // Cancelled tests, micro tests and tests without a reference lab are excluded, so
            // every row has a lab name and code.
            results = items.SelectMany(order => order.NotCancelledTests())
                .Where(test => test.Test.Type != TestType.Micro &&
                               test.Test.ReferenceLab != null)
                .Select(test => new SendOutViewModel
                {
                    Patient = PatientInfoManager.Get(test.Order),
                    TestCode = test.Test.Code,
                    TestName = test.Test.ShortName,
                    ReferenceLab = test.Test.ReferenceLab.Name,
                    ReferenceCode = test.Test.ReferenceLab.Code
                }).ToList();
        }

        public IList ToList()
        {
            // The cast returns the list built in the constructor, typed as a non-generic IList.
            return (IList)results;
        }
    }
}
