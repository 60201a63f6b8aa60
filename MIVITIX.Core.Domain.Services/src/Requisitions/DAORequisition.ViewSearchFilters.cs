#region <CodeGenerator MetaData>
// <CodeGenerator>

//     <generator>1.1.8.0</generator>

//     <SourceFile>..\Metadata\XmlMetadata\Requisition.cs.xml</SourceFile>

//     <Contract>IDAORequisition</Contract>

//     <Inherits>DAO`1[MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions.Requisition]</Inherits>

//     <Datamodel>Entity Framework</Datamodel>

//     <DbContext>RDDbContext</DbContext>

//     <InheritsConstructors>True</InheritsConstructors>

//     <TrimEntityNamespace>False</TrimEntityNamespace>

//     <AddDtoFromViewProjections>True</AddDtoFromViewProjections>

//     <RegisterFactory>True</RegisterFactory>

// </CodeGenerator>
#endregion

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

using MIVITIX.Core.Projections.OrderEntry.Requisitions;

using System.Data.Entity;

using MIVITIX.Core.Domain.Data.EntityFramework;

using System.Linq;

using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Views;

using MIVITIX.Core.Shared.Enums;

using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;

using MIVITIX.Core.Shared.Enums.ReferenceLab;


namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        /// Selects the ids of requisitions that carry at least one of the given test ids and
        /// returns a predicate on the view that keeps only rows whose Id is among them. The id
        /// query is not run here; it stays an IQueryable captured by the returned lambda and runs
        /// inside whatever query applies the filter. An empty testIds list matches no requisition,
        /// so the filter then keeps no rows.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsTestToFilter(System.Collections.Generic.IEnumerable<int> testIds)
        {
            var query = GetAll().Where(t => t.Tests.Any(x => testIds.Contains(x.TestId))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Same subquery pattern as the test filter, but matched on the ids of the physicians
        /// linked to the requisition.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsPhysiciansToFilter(System.Collections.Generic.IEnumerable<int> physicianIds)
        {
            var query = GetAll().Where(t => t.Physicians.Any(x => physicianIds.Contains(x.Id))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// A requisition matches when any of its tests is defined on an instrument whose name is in
        /// the list. Names are compared by exact equality, not by substring.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsInstrumentToFilter(System.Collections.Generic.IEnumerable<string> instruments)
        {
            var query = GetAll().Where(t => t.Tests.Any(x => x.Test.Instruments.Any(i => instruments.Contains(i.Instrument.Name)))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Matches on the worksheet id of each test's definition, reached through the test rather
        /// than stored on the requisition.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsWorksheetToFilter(System.Collections.Generic.IEnumerable<int> worksheetIds)
        {
            var query = GetAll().Where(t => t.Tests.Any(x => worksheetIds.Contains(x.Test.WorksheetId.Value))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Employees are reached through the patient's client, so a requisition matches when its
        /// client has one of the given employees, not when an employee is recorded on the
        /// requisition.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsEmployeeToFilter(System.Collections.Generic.IEnumerable<int> ids)
        {
            var query = GetAll().Where(t => t.PatientClient.Employees.Any(x => ids.Contains(x.EmployeeId))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Matches when any test on the requisition has one of the given TestType values.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsTestTypeToFilter(System.Collections.Generic.IEnumerable<MIVITIX.Core.Shared.Enums.TestType> testTypes)
        {
            var query = GetAll().Where(t => t.Tests.Any(x => testTypes.Contains(x.Test.Type))).Select(t => t.Id);

            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Turns two code fragments into an Id range on the view. Unlike the other filters, the Min
        /// and Max lookups below run at once, and only their results are captured. Example: if
        /// codeFrom occurs in the codes of ids 40 and 55 and codeTo in those of ids 70 and 90, the
        /// filter is 40 &lt;= Id &lt;= 90. The range follows Id order, not code order.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> GetRequisitionsCodeRangeToFilter(string codeFrom, string codeTo)
        {
            // Declared outside the first branch so the codeTo branch can tell whether a lower
            // bound was set and combine with it rather than replace it.
            int? idFrom = null;
            // Default when neither fragment is given or neither finds a code: the filter keeps
            // only rows whose Id is 0.
            System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.vwRequisitions, bool>> queryRequisitionsByCodeRange = (t => t.Id == 0);
            if (!string.IsNullOrEmpty(codeFrom))
            {
                // Contains makes this a substring match, and the lowest matching Id becomes the
                // lower bound. The cast to int? makes Min return null on no match instead of
                // throwing, which leaves the default filter in place.
                idFrom = _context.GetRepository<Requisition>().GetAll().Where(t => t.CodeValue.Contains(codeFrom)).Min(t => (int?)t.Id);
                if (idFrom.HasValue)
                    queryRequisitionsByCodeRange = (t => t.Id >= idFrom);
            }
            // If codeFrom found nothing but codeTo finds a code, the result is an upper bound
            // alone.
            if (!string.IsNullOrEmpty(codeTo))
            {
                // The highest Id among codes containing codeTo becomes the inclusive upper bound.
                var idTo = _context.GetRepository<Requisition>().GetAll().Where(t => t.CodeValue.Contains(codeTo)).Max(t => (int?)t.Id);
                // With a lower bound already set, the upper bound is joined to it with And;
                // otherwise it replaces the default predicate.
                if (idTo.HasValue)
                    queryRequisitionsByCodeRange = idFrom.HasValue ? queryRequisitionsByCodeRange.And(t => t.Id <= idTo) : queryRequisitionsByCodeRange = (t => t.Id <= idTo);
            }
            // The result is never null: at worst it is the Id == 0 predicate.
            return queryRequisitionsByCodeRange;
        }

        /// <summary>
        /// Hands back the view as a queryable, which the filter expressions above and the
        /// projection below can be composed onto before it runs.
        /// </summary>
        public IQueryable<vwRequisitions> GetAllVwRequisitions()
        {
            return _context.GetRepository<vwRequisitions>().GetAll(false);
        }

        /// <summary>
        /// Returns a function rather than a result, so the caller chooses the source queryable,
        /// already filtered, sorted or paged, and the select is added to that query.
        /// </summary>
        public System.Func<IQueryable<vwRequisitions>, IQueryable<RequisitionViewDTO>> ProjectionRequisitionSearch()
        {
            return requisitions => from t in requisitions
                                   select new RequisitionViewDTO()
                                   {
                                       // Every field is copied one to one from a view column with
                                       // no navigation, so all of them come from the view row.
                                       // Test names, tags, employees and physicians arrive as the
                                       // view's own values rather than as nested lists.
                                       Id = t.Id,
                                       Active = t.Active,
                                       Code = t.Code,
                                       Priority = t.Priority,
                                       OrderDate = t.OrderDate,
                                       CollectionDate = t.CollectionDate,
                                       ReceivedDate = t.ReceivedDate,
                                       BillTo = t.BillTo,
                                       Status = t.Status,
                                       RequisitionStatusJob = t.RequisitionStatusJob,
                                       PatientId = t.PatientId,
                                       PatientLastName = t.PatientLastName,
                                       PatientMiddleName = t.PatientMiddleName,
                                       PatientFirstName = t.PatientFirstName,
                                       PatientBirthDate = t.PatientBirthDate,
                                       PatientAddress = t.PatientAddress,
                                       PatientCityId = t.PatientCityId,
                                       PatientCity = t.PatientCity,
                                       PatientStateId = t.PatientStateId,
                                       PatientState = t.PatientState,
                                       PatientZipCodeId = t.PatientZipCodeId,
                                       PatientZipCode = t.PatientZipCode,
                                       PatientZipCodeExtra = t.PatientZipCodeExtra,
                                       PatientGender = t.PatientGender,
                                       Bed = t.Bed,
                                       Room = t.Room,
                                       ClientId = t.ClientId,
                                       Client = t.Client,
                                       UnitId = t.UnitId,
                                       Unit = t.Unit,
                                       TestNames = t.TestNames,
                                       Tags = t.Tags,
                                       CollectedById = t.CollectedById,
                                       CollectedBy = t.CollectedBy,
                                       Fasting = t.Fasting,
                                       CancellationReasons = t.CancellationReasons,
                                       Employees = t.Employees,
                                       RequisitionPhysicians = t.RequisitionPhysicians,
                                       PatientCode = t.PatientCode,
                                       EligibilityCheckStatus = t.EligibilityCheckStatus
                                   };
        }

        /// <summary>
        /// Builds the search DTO from Requisition entities rather than from the view, following
        /// navigation properties and producing nested collections for tests and cancellation
        /// reasons.
        /// </summary>
        public IEnumerable<RequisitionSearchDTO> GetRequisitionSearchById(IEnumerable<int> ids)
        {
            // Same batching as GetOrderSearchById: the ids are read in chunks of 1000.
            return from x in base.GetById(ids, false, 1000)
                   select new RequisitionSearchDTO
                   {
                       // Code comes from CodeValue. The patient names are read from the
                       // requisition's own fields, while the birth date comes from the linked
                       // Patient and the unit code from the room's Unit.
                       Id = x.Id,
                       Active = x.Active,
                       Code = x.CodeValue,
                       Priority = x.Priority,
                       CollectionDate = x.CollectionDate,
                       LastName = x.PatientLastName,
                       FirstName = x.PatientFirstName,
                       BirthDate = x.Patient.BirthDate,
                       Client = x.PatientClient.Name,
                       PatientId = x.PatientId,
                       Unit = x.PatientRoom.Unit.Code,
                       Room = x.PatientRoom.Name,
                       Bed = x.PatientBed,
                       Tests = from t in x.Tests
                               select new RequisitionTestSearchDTO
                               {
                                   // Level and Status belong to the requisition's test entry,
                                   // while the names, code and type come from the shared Test
                                   // definition. TypeEnum carries the TestType that the test type
                                   // filter also uses.
                                   Id = t.Id,
                                   Active = t.Active,
                                   ShortName = t.Test.ShortName,
                                   Level = t.Level,
                                   Name = t.Test.Name,
                                   Code = t.Test.Code,
                                   TypeEnum = t.Test.Type,
                                   TestStatus = t.Status
                               },
                       Status = x.Status,
                       RequisitionStatusJob = x.RequisitionStatusJob,
                       CollectedByFirstName = x.CollectedBy.FirstName,
                       CollectedByLastName = x.CollectedBy.LastName,
                       ExternalCollectedBy = x.ExternalCollectedBy,
                       BillingInfoType = x.BillingInfoType,
                       CancellationReasons = from c in x.CancellationReasons
                                             select new CancellationReasonDTO
                                             {
                                                 // Each cancellation reason is reduced to its Id and
                                                 // Name.
                                                 Id = c.Id,
                                                 Name = c.Name
                                             }
                   };
        }
    }
}
