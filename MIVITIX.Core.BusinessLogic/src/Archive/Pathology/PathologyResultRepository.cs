/*
 * Reads archived pathology data for report templates: comments, templates, test results, pathology
 * parts, previous results for a patient's tests, and the order header fields. Every method goes
 * through the one unit of work given to the constructor, fetching a repository per entity type and
 * turning the entities into view models, anonymous objects or strings. The two previous-result
 * queries both pick up to four rows newest first and hand them to GetPreviousResult, which spreads
 * them over four numbered slots. Dispose clears the stored unit of work, so calls are only
 * meaningful before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class PathologyResultRepository : IDisposable
    {
        /// <summary>
        /// Shared by every query method; Dispose sets it to null.
        /// </summary>
        private IUnitOfWork _context;

        public PathologyResultRepository(IUnitOfWork context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns the comment text for a primary key, preferring the formatted description and
        /// falling back to the plain one when the formatted text is null or empty.
        /// </summary>
        public string GetCommentById(int id)
        {
            var comment = _context.GetRepository<Comment>().GetById(id);
            // A missing comment and an inactive one both give an empty string, so callers cannot
            // tell them apart.
            if (comment == null ||
                !comment.Active)
            {
                return string.Empty;
            }

            return !string.IsNullOrEmpty(comment.DescriptionFormated)
                ? comment.DescriptionFormated
                : comment.Description;
        }

        /// <summary>
        /// Unlike the lookup by id, the active filter is applied in the query and only the two text
        /// columns are fetched; if several active comments share a code, whichever FirstOrDefault
        /// returns wins.
        /// </summary>
        public string GetCommentByCode(string code)
        {
            var comment = _context.GetRepository<Comment>()
                .GetActives()
                .Where(c => c.Code == code)
                .Select(c => new {c.Description, c.DescriptionFormated})
                .FirstOrDefault();

            if (comment == null)
            {
                return string.Empty;
            }

            return !string.IsNullOrEmpty(comment.DescriptionFormated)
                ? comment.DescriptionFormated
                : comment.Description;
        }

        /// <summary>
        /// Searches every template, active or not, and returns null when no name matches;
        /// GetTemplateNamesList, by contrast, lists active templates only.
        /// </summary>
        public PathologyTemplates GetTemplate(string templateName)
        {
            var templateentity =
                _context.GetRepository<PathologyTemplates>().GetAll().FirstOrDefault(t => t.Name == templateName);

            return templateentity;
        }

        /// <summary>
        /// Returns an untyped list of anonymous rows (Title, Result, Flag, MeasuringUnit,
        /// ReferenceRange) for the order's tests; a null code collection means all tests of the
        /// order.
        /// </summary>
        public IList GEtResults(ICollection<string> codes, int orderid)
        {
            var results = _context.GetRepository<M2MOrderTest>().GetAll()
                .Where(o => o.OrderId == orderid);
            results = results.Where(test => true);
            if (codes != null)
            {
                results = results.Where(t => codes.Contains(t.Test.Code));
            }

            // The rows are materialised first, so the test-type filter and the projection that
            // calls ResultFormatted and GetFlag run in memory; only Result, ReadOnly and
            // Microbiology tests are kept.
            return results
                .ToList()
                .Where(t => (t.Test.Type == TestType.Result || t.Test.Type == TestType.ReadOnly) || t.Test.Type == TestType.Microbiology)
                .Select(t => new
                {
                    Title = t.Test.ShortName,
                    Result = t.ResultFormatted(),
                    Flag = t.GetFlag(),
                    MeasuringUnit = t.MeasuringUnit,
                    ReferenceRange = t.ReferenceRange
                }).ToList();
        }

        /// <summary>
        /// A test id of 0 gives null rather than an empty list, so callers must check for null.
        /// </summary>
        public IEnumerable<PathologyPartViewModel> GetParts(int testid)
        {
            if (testid == 0)
            {
                return null;
            }

            // Images are eagerly included so each PathologyPartViewModel can be built from the
            // part alone.
            var parts = _context.GetRepository<PathologyPart>()
                .GetAll()
                .Include(t => t.Images).Where(t => t.M2MOrderTestId == testid);

            return parts.ToList().Select(t => new PathologyPartViewModel(t)).ToList();
        }

        public IEnumerable<string> GetTemplateNamesList()
        {
            return _context.GetRepository<PathologyTemplates>()
                .GetActives()
                .Select(t => t.Name).ToList();
        }

        /// <summary>
        /// Builds one previous-result row per test of the order, in the order the query returns
        /// them.
        /// </summary>
        public IList<PreviousResultViewModel> GetPreviousInOrderResult(int orderid)
        {
            var resultList = new List<PreviousResultViewModel>();
            var results = _context.GetRepository<M2MOrderTest>().GetAll().Where(o => o.OrderId == orderid)
                .Select(t => t);

            foreach (var result in results)
            {
                // Same patient, same test, and a row id no larger than the current one, newest
                // first, so the current row itself always fills slot 1. Example: rows 12, 30 and
                // 45 with current row 45 give slot 1 = 45, slot 2 = 30, slot 3 = 12, slot 4 empty.
                var previousresults
                    = _context.GetRepository<M2MOrderTest>().GetAll()
                        .Where(t => t.Order.PatientId == result.Order.PatientId && t.TestId == result.TestId &&
                                    t.Id <= result.Id)
                        .OrderByDescending(t => t.Id).Take(4).ToList();
                var previousresult = GetPreviousResult(previousresults);

                resultList.Add(previousresult);
            }

            return resultList;
        }

        /// <summary>
        /// Fills slots by position: the first row also sets the test id, code and name, and rows 2
        /// to 4 only add a date and a result. Rows past the fourth are ignored, and an empty input
        /// gives a blank view model.
        /// </summary>
        private PreviousResultViewModel GetPreviousResult(IEnumerable<M2MOrderTest> previousResults)
        {
            var previousresult = new PreviousResultViewModel();
            var count = 1;
            foreach (var result in previousResults)
            {
                switch (count)
                {
                    case 1:
                        previousresult.TestId = result.TestId;
                        previousresult.TestCode = result.Test.Code;
                        previousresult.TestName = result.Test.ShortName;
                        // The collection date is used when present; otherwise the order date
                        // stands in.
                        previousresult.PreviousCollectionDate1 = !result.Order.CollectionDate.HasValue
                            ? result.Order.OrderDate.ToShortDateString()
                            : result.Order.CollectionDate.ToShortDate();
                        previousresult.PreviousResult1 = result.ResultFormatted();
                        break;
                    case 2:
                        previousresult.PreviousCollectionDate2 = !result.Order.CollectionDate.HasValue
                            ? result.Order.OrderDate.ToShortDateString()
                            : result.Order.CollectionDate.ToShortDate();
                        previousresult.PreviousResult2 = result.ResultFormatted();
                        break;
                    case 3:
                        previousresult.PreviousCollectionDate3 = !result.Order.CollectionDate.HasValue
                            ? result.Order.OrderDate.ToShortDateString()
                            : result.Order.CollectionDate.ToShortDate();
                        previousresult.PreviousResult3 = result.ResultFormatted();
                        break;
                    case 4:
                        previousresult.PreviousCollectionDate4 = !result.Order.CollectionDate.HasValue
                            ? result.Order.OrderDate.ToShortDateString()
                            : result.Order.CollectionDate.ToShortDate();
                        previousresult.PreviousResult4 = result.ResultFormatted();
                        break;
                }

                count++;
            }

            return previousresult;
        }

        /// <summary>
        /// Returns one row per code in the order given, so a code with no history still yields a
        /// blank entry and the list stays aligned with codes.
        /// </summary>
        public IList<PreviousResultViewModel> GetPreviousByTestResult(string[] codes, int orderId)
        {
            var resultList = new List<PreviousResultViewModel>();
            // First throws an InvalidOperationException when the order id does not exist.
            int patientid = _context.GetRepository<Order>().GetAll().First(o => o.Id == orderId).PatientId;

            foreach (var code in codes)
            {
                // Here the cutoff is on the order id (this order and lower ids), while sorting is
                // by row id; unlike GetPreviousInOrderResult, the slot 1 row need not belong to
                // this order.
                var previousresults
                    = _context.GetRepository<M2MOrderTest>().GetAll()
                        .Where(t => t.Order.PatientId == patientid && t.Test.Code == code &&
                                    t.OrderId <= orderId)
                        .OrderByDescending(t => t.Id).Take(4).ToList();

                var previousresult = GetPreviousResult(previousresults);

                resultList.Add(previousresult);
            }

            return resultList;
        }

        /// <summary>
        /// Gathers header fields for a template from the order and one of its tests; null is
        /// returned only when the order is missing.
        /// </summary>
        public PathologyTemplateFieldViewModel GetCurrentOrder(int orderid, int testid)
        {
            var order = _context.GetRepository<Order>().GetAll().FirstOrDefault(o => o.Id == orderid);
            if (order == null)
            {
                return null;
            }

            // testid is matched against the order-test row id; when it is not found, Status,
            // TestName and TestCode stay null while the order fields are still filled.
            var mtest = order.Tests.FirstOrDefault(t => t.Id == testid);

            var orderfields = new PathologyTemplateFieldViewModel
            {
                ClientCode = order.ClientCode(),
                ClientName = order.ClientName(),
                ClientAddress = order.ClientAddress(),
                PatientCode = order.PatientCode(),
                PatientName = order.PatientName(),
                PatientAddress = order.PatientFullAddress(),
                PatientPhone = order.PatientPhone(),
                PatientAge = order.Patient.Age()?.Years.ToString(),
                PatientGender = order.PatientGender,
                PatientRoomAndBed = order.PatientRoomAndBed(),
                PatientBirthDate = order.Patient.BirthDate,
                PatientUnit = order.UnitName(),
                OrderDateTime = order.OrderDate,
                CollectionDateTime = order.CollectionDate,
                ReceivedDateTime = order.ReceivedDate,
                OrderingPhysician = order.OrderingPhysicians(),
                OrderPriority = order.Priority,
                ReportComments = order.ReportComment,
                Medications = order.Medications.Select(t => t.Medication.Name).ToList(),
                SpecimenCollected = order.Specimens.Select(m => m.Name()).ToList(),
                CollectionSites = order.CollectionSites.Select(m => m.Name).ToList(),
                Status = mtest?.Status.ToString(),
                TestName = mtest?.Test.ShortName,
                TestCode = mtest?.Test.Code,
                CaseID = order.CaseID()
            };
            return orderfields;
        }

        /// <summary>
        /// Only clears the field; the unit of work itself is left to whoever passed it in.
        /// </summary>
        public void Dispose()
        {
            if (_context != null)
            {
                _context = null;
            }
        }
    }
}
