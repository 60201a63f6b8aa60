/*
 * Keeps the many-to-many links between billing payers and one requisition's tests, and reads them
 * back as flat DTO rows. The update first detaches every payer from the requisition tests named in
 * the input, then reattaches each listed payer to its own tests, and saves everything with one
 * commit. The read returns one DTO for each link between a payer and a requested test. Both
 * methods work through the _context that DAO holds, built from a connection string or from an
 * existing EfUnitOfWork.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAORequisitionTestPayer : DAO<BillingPayer>, IDAORequisitionTestPayer
    {
        public DAORequisitionTestPayer(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }

        public DAORequisitionTestPayer(EfUnitOfWork context) : base(context)
        {

        }


        /// <summary>
        /// Mise à jour des tests facturables des payeurs
        /// </summary>
        /// <param name="requisitionId"></param>
        /// <param name="param">Payeurs ayant une requisition_test non vide</param>
        public void UpdateRequisitionTestPayer(int requisitionId, IEnumerable<RequisitionTestBillingInfoDTO> param)
        {
            // Materializes the input once, so the later queries and per-payer filters don't
            // enumerate the caller's sequence again.
            List<RequisitionTestBillingInfoDTO> dtoParams = param.ToList();
            if (!dtoParams.Any())
            {
                // Empty input returns before any query or commit, so existing links stay as they
                // are.
                return;
            }
            IEnumerable<int> payerIds = dtoParams.Select(x => x.PayerId);
            IEnumerable<int> testIds = dtoParams.Select(x => x.TestId);
            // Only this requisition's tests whose TestId appears in the input are loaded, and only
            // these links are replaced.
            List<RequisitionTest> requisitionTests = _context.GetRepository<RequisitionTest>().GetAll().Where(x => requisitionId == x.RequisitionId && testIds.Contains(x.TestId)).ToList();
            List<int> m2mRequisitionTestsIds = requisitionTests.Select(x => x.Id).ToList();

            //desassociation de tous les billblingpayer des m2m
            foreach (var tmpPayer in GetAll().Include(x => x.RequisitionTests).Where(x => x.RequisitionTests.Any(ot => m2mRequisitionTestsIds.Contains(ot.Id))).ToList())
            {
                // Picks the ids of this payer's links that fall in the replaced set, so the
                // payer's other links are kept.
                var payertmp = tmpPayer.RequisitionTests.Where(x => m2mRequisitionTestsIds.Contains(x.Id)).Select(x => x.Id);
                var m2m = _context.GetRepository<RequisitionTest>().GetById(payertmp);
                foreach (RequisitionTest ot in m2m) tmpPayer.RequisitionTests.Remove(ot);
                _context.Update(tmpPayer);
            }

            //Reassociation
            foreach (var payer in GetAll().Where(x => payerIds.Contains(x.Id)).ToList())
            {
                //ajoute les test des payeurs
                var dtoTests = dtoParams.Where(x => x.PayerId == payer.Id).Select(x => x.TestId);
                // A payer gets only the tests listed for it that exist on the requisition. For
                // example, payer 7 with tests 3 and 5, on a requisition holding only test 3, is
                // linked to test 3 alone.
                foreach (var m2m in requisitionTests.Where(x => dtoTests.Contains(x.TestId) && x.RequisitionId == requisitionId))
                {
                    payer.RequisitionTests.Add(m2m);
                }
                _context.Update(payer);
            }
            // The removals and additions are saved together here, and nothing is saved before this
            // call.
            _context.BulkCommit();
        }

        public IEnumerable<RequisitionTestBillingInfoDTO> GetRequisitionTestPayerInfo(int requisitionId, IEnumerable<int> testIds)
        {
            // The same filter appears twice. The outer one picks payers with at least one matching
            // link, and the inner one keeps only those matching links.
            var query = _context.GetRepository<BillingPayer>().GetAll().Where(p => p.RequisitionTests.Any(ot => ot.RequisitionId == requisitionId && testIds.Contains(ot.TestId)))
                .Select(x => new
                {
                    x.Id,
                    RequisitionTests = x.RequisitionTests.Where(ot => ot.RequisitionId == requisitionId && testIds.Contains(ot.TestId)).Select(ot => new
                    {
                        ot.RequisitionId,
                        ot.TestId
                    })
                });
            var result = new List<RequisitionTestBillingInfoDTO>();
            foreach (var item in query)
            {
                foreach (var i in item.RequisitionTests)
                {
                    // A payer linked to two requested tests yields two rows, and RequisitionId is
                    // taken from the argument.
                    result.Add(new RequisitionTestBillingInfoDTO()
                    {
                        RequisitionId = requisitionId, PayerId = item.Id, TestId = i.TestId
                    });
                }
            }
            return result;
        }
    }
}
