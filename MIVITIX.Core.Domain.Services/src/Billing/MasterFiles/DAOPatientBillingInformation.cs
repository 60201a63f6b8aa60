/*
 * Keeps patient billing (insurance) records and their links to orders and requisitions in the data
 * store, and turns them into DTOs. Write methods change tracked entities from the context's
 * repositories and then persist them: some call BulkCommit once after the loop, others call Update
 * per row. Rows whose InsuredDifferentThanPatient is false describe the patient as the insured, so
 * several methods copy patient identity or address into just those rows. Read methods return
 * composable queries built from the static projection lambdas in the Projections region. Billing
 * rows are ranked per patient by BillingOrder, and order or requisition links are ranked by
 * Position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;
    public class DAOPatientBillingInformation : DAO<PatientBillingInformation>, IDAOPatientBillingInformation
    {
        /// <summary>
        /// Passes the connection string and SQL configuration to the base DAO, which provides
        /// _context and the GetAll, GetActives, GetById, Insert and Update helpers used below.
        /// </summary>
        public DAOPatientBillingInformation(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        /// <summary>
        /// Copies the insured identity, contact and address fields from the DTO into every billing
        /// row of dto.PatientId where the patient is the insured. Rows with a separate insured
        /// person are left alone. The loop makes no per-row Update call; the single BulkCommit
        /// after it persists the changes made to the queried entities.
        /// </summary>
        public void UpdateBillingInformationByPatientInfo(PatientBillingInformationDTO dto)
        {
            foreach (var billingInformation in _context.GetRepository<PatientBillingInformation>().GetAll(false)
                         .Where(t => t.PatientId == dto.PatientId && !t.InsuredDifferentThanPatient))
            {
                billingInformation.InsuredFirstName = dto.InsuredFirstName;
                billingInformation.InsuredLastName = dto.InsuredLastName;
                billingInformation.InsuredMiddleName = dto.InsuredMiddleName;
                billingInformation.InsuredGender = dto.InsuredGender;
                billingInformation.InsuredPhone = dto.InsuredPhone;
                billingInformation.InsuredAddress = dto.InsuredAddress;
                billingInformation.InsuredZipCodeExtra = dto.InsuredZipCodeExtra;
                billingInformation.InsuredZipCodeId = dto.InsuredZipCodeId;
                billingInformation.InsuredCityId = dto.InsuredCityId;
                billingInformation.InsuredStateId = dto.InsuredStateId;
                billingInformation.InsuredCountryId = dto.InsuredCountryId;
                billingInformation.InsuredBirthDate = dto.InsuredBirthDate;
            }

            // One commit after the loop, so all matched rows are saved together instead of one
            // round trip per row.
            _context.BulkCommit(true);

        }

        /// <summary>
        /// For each given patient, copies that patient's own address fields into the billing rows
        /// where the patient is the insured, so two patients in one call each get their own
        /// address.
        /// </summary>
        public void UpdateBillingInformationMultipleAddressSamePatient(IEnumerable<int> patientIds)
        {
            // The ids are queried in chunks from Split(1000) and the results are concatenated.
            // Only the address columns and Id are projected, so the full patient entities are not
            // loaded.
            var patients = patientIds.Split(1000)
                .SelectMany(chunk => _context.GetRepository<Patient>().GetAll(false).Where(t => chunk.Contains(t.Id))
                    .Select(t => new
                    {
                        Id = t.Id,
                        t.Address,
                        t.ZipCodeExtra,
                        t.ZipCodeId,
                        t.CityId,
                        t.StateId,
                        t.CountryId
                    })).ToList();


            // Loads the billing rows for the same id chunks, limited to rows where the insured is
            // the patient.
            var billingInformations = patientIds.Split(1000)
                .SelectMany(chunk => _context.GetRepository<PatientBillingInformation>().GetAll(false)
                    .Where(t =>
                        chunk.Contains(t.PatientId) && t.InsuredDifferentThanPatient == false))
                .ToList();

            // With no matching billing rows nothing is changed and no commit is made.
            if (!billingInformations.Any())
                return;

            foreach (var billingInformation in billingInformations)
            {
                // Looks up the patient in the in-memory list loaded above. A billing row whose
                // patient was not found keeps its current address.
                var patient = patients.SingleOrDefault(t => t.Id == billingInformation.PatientId);
                if (patient != null)
                {
                    billingInformation.InsuredAddress = patient.Address;
                    billingInformation.InsuredZipCodeExtra = patient.ZipCodeExtra;
                    billingInformation.InsuredZipCodeId = patient.ZipCodeId;
                    billingInformation.InsuredCityId = patient.CityId;
                    billingInformation.InsuredStateId = patient.StateId;
                    billingInformation.InsuredCountryId = patient.CountryId;
                }
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Overwrites the bill type, insurance and insured address fields of the row whose Id is
        /// dto.Id. It returns false and writes nothing when no such row exists, and true after
        /// Update. Payer, patient and insured name fields are not touched.
        /// </summary>
        public bool UpdateFromIxtevo(PatientBillingInformationLpDTO dto)
        {
            var billingInformation = GetById(dto.Id);
            if (billingInformation == null)
                return false;
            billingInformation.BillTypeId = dto.BillTypeId;
            billingInformation.InsuranceId = dto.InsuranceId;
            billingInformation.InsurancePlan = dto.InsurancePlan;
            // The DTO's InsuranceGroupId is stored in the entity's InstanceGroupId column; the
            // Ixtevo projection maps it back the same way.
            billingInformation.InstanceGroupId = dto.InsuranceGroupId;
            billingInformation.InsuredAddress = dto.InsuredAddress;
            billingInformation.InsuredCountryId = dto.InsuredCountryId;
            billingInformation.InsuredCityId = dto.InsuredCityId;
            billingInformation.InsuredStateId = dto.InsuredStateId;
            billingInformation.InsuredZipCodeId = dto.InsuredZipCodeId;
            billingInformation.InsuredZipCodeExtra = dto.InsuredZipCodeExtra;

            Update(billingInformation);

            return true;
        }

        /// <summary>
        /// Writes one shared address to the patient-is-insured billing rows of all given patients.
        /// Optional arguments left out arrive as null and overwrite the stored values; for example,
        /// passing only address and zipCodeId sets the extra zip, city, state and country to null.
        /// </summary>
        public void UpdateBillingInformationMultipleAddress(IEnumerable<int> patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null)
        {
            foreach (var billingInformation in _context.GetRepository<PatientBillingInformation>().GetAll(false)
                         .Where(t =>
                             patientIds.Contains(t.PatientId) && t.InsuredDifferentThanPatient == false))
            {
                billingInformation.InsuredAddress = address;
                billingInformation.InsuredZipCodeExtra = zipCodeExtra;
                billingInformation.InsuredZipCodeId = zipCodeId;
                billingInformation.InsuredCityId = cityId;
                billingInformation.InsuredStateId = stateId;
                billingInformation.InsuredCountryId = countryId;

                // Each row is marked updated on the context and then persisted by the single
                // commit after the loop.
                _context.Update(billingInformation);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Sets BillingOrder on two rows: currID gets newValue and oldId gets value. Called with
        /// the two rows' positions exchanged, it swaps them; for example, rows at 1 and 2 with
        /// newValue 2 and value 1 trade places.
        /// </summary>
        public void UpdatePositionPatientBillingInformation(int currID, int newValue, int oldId, int value)
        {
            var billing = GetById(currID);

            billing.BillingOrder = newValue;
            Update(billing);


            var billingInformation = GetById(oldId);

            billingInformation.BillingOrder = value;
            this.Update(billingInformation);
        }

        /// <summary>
        /// Recomputes Active for all billing rows of one patient and updates only rows whose stored
        /// flag differs. ActiveStatus can return true only when the stored Active is already true,
        /// so this pass only switches rows from active to inactive.
        /// </summary>
        public void UpdateStatusBillingInformation(int patientId)
        {
            // ToArray loads the rows first, so ActiveStatus, a private C# method that reads
            // navigation properties, runs in memory and not in the query.
            var billingInformations = GetAll(false).Where(bi => bi.PatientId == patientId).ToArray().Where(bi => ActiveStatus(bi) != bi.Active);

            foreach (var bi in billingInformations)
            {
                bi.Active = ActiveStatus(bi);
                Update(bi);
            }
        }

        /// <summary>
        /// Renumbers one patient's billing rows from 1 with no gaps: active rows first, each group
        /// in its current BillingOrder. For example, active rows at orders 2 and 5 plus an inactive
        /// row at 1 become 1, 2 and 3.
        /// </summary>
        public void ArrangePositionBillingInformation(int patientId)
        {
            var position = 1;

            // ThenByDescending on the bool puts true (active) before false. ToList ends the query
            // before the rows are changed and updated.
            foreach (var bill in GetAll(false).Where(bill => bill.PatientId == patientId).OrderBy(bill => bill.PatientId).ThenByDescending(bill => bill.Active).ThenBy(bill => bill.BillingOrder).ToList())
            {
                bill.BillingOrder = position;
                Update(bill);
                position++;
            }
        }

        /// <summary>
        /// Returns how many of the patient's rows have the given Active flag. After
        /// ArrangePositionBillingInformation the k active rows hold orders 1 to k, so for active
        /// rows this count equals their highest order.
        /// </summary>
        public int GetMaxBillingOrder(int patientId, bool IsActive)
        {
            return GetAll(false).Where(t => t.PatientId == patientId && t.Active == IsActive).Count();
        }

        /// <summary>
        /// Applies the list projection to the active rows; the result is still a query, so callers
        /// can filter or page before it runs.
        /// </summary>
        public IQueryable<PatientBillingInformationDTO> GetActivesBillingInfo()
        {
            return Projection().Invoke(GetActives());
        }

        public IQueryable<PatientBillingInformationDTO> GetAllBillingInfo()
        {
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// Returns at most the first three active rows of the patient by BillingOrder, projected
        /// with the insured details used by ProjectionPatientBillingInformation.
        /// </summary>
        public IQueryable<PatientBillingInformationDTO> GetAllBillingInfoByPatient(int PatientId)
        {

            var firstActiveEntries = GetActives().Where(x => x.PatientId == PatientId).OrderBy(x => x.BillingOrder).Take(3);


            return ProjectionPatientBillingInformation().Invoke(firstActiveEntries);

        }

        /// <summary>
        /// Returns the billing ids linked to an order, in link Position order, for active links
        /// only.
        /// </summary>
        public IList<int> GetBillingInfoByOrder(int orderId)
        {
            return _context.GetRepository<M2MOrderBillingInformation>().GetActives().Where(x => x.OrderId == orderId).OrderBy(x => x.Position).Select(x => x.BillingId).ToList();
        }

        /// <summary>
        /// Projects the order's active links, ordered by Position, to DTOs that carry payer and
        /// bill type details through the Billing navigation.
        /// </summary>
        public IList<M2MBillingInformationOrderDTO> GetBillingInfoByOrderDto(int orderId)
        {
            var repo = _context.GetRepository<M2MOrderBillingInformation>();

            return ProjectionM2MBillingInformationOrderDTO().Invoke(repo.GetActives().Where(x => x.OrderId == orderId).OrderBy(x => x.Position)).ToList();
        }

        public IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(int orderId)
        {
            return _context.GetRepository<M2MOrderBillingInformation>().GetActives()
                .Where(x => x.OrderId == orderId).OrderBy(x => x.Position);
        }

        /// <summary>
        /// Same filter for several orders at once. The ordering is by Position across all the given
        /// orders, not grouped by order.
        /// </summary>
        public IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<M2MOrderBillingInformation>().GetActives()
                .Where(x => orderIds.Contains(x.OrderId)).OrderBy(x => x.Position);
        }

        public IQueryable<M2MRequisitionBillingInformation> GetBillingInfoEntityByRequisition(IEnumerable<int> requisitionIds)
        {
            return _context.GetRepository<M2MRequisitionBillingInformation>().GetActives()
                .Where(x => requisitionIds.Contains(x.RequisitionId)).OrderBy(x => x.Position);
        }

        /// <summary>
        /// Requisition counterparts of the order lookups above, with the same Position ordering and
        /// active-link filter.
        /// </summary>
        public IList<int> GetBillingInfoByRequisition(int requisitionId)
        {
            return _context.GetRepository<M2MRequisitionBillingInformation>().GetActives()
            .Where(x => x.RequisitionId == requisitionId).OrderBy(x => x.Position).Select(x => x.BillingId).ToList();
        }

        public IList<M2MBillingInformationRequisitionDTO> GetBillingInfoByRequisitionDto(int requisitionId)
        {
            var repo = _context.GetRepository<M2MRequisitionBillingInformation>();

            return ProjectionM2MBillingInformationRequisitionDTO().Invoke(repo.GetActives()
                .Where(x => x.RequisitionId == requisitionId).OrderBy(x => x.Position))
                .ToList();
        }

        public IQueryable<M2MRequisitionBillingInformation> GetBillingInfoEntityByRequisition(int requisitionId)
        {
            return _context.GetRepository<M2MRequisitionBillingInformation>().GetActives()
            .Where(x => x.RequisitionId == requisitionId).OrderBy(x => x.Position);
        }

        /// <summary>
        /// Returns the first row matching patient, payer and bill type, projected for Ixtevo, or
        /// null when none matches.
        /// </summary>
        public PatientBillingInformationLpDTO GetBillingInformationForIxtevoBy(int patientId, int payerId, int billTypeId)
        {
            return ProjectionPatientBillingInformationForIxtevo().Invoke(GetAll(true).Where(
                x => x.PatientId == patientId && x.PayerId == payerId && x.BillTypeId == billTypeId)).FirstOrDefault();
        }

        /// <summary>
        /// Makes the stored order links match the given list. Existing links whose billing id is
        /// not in m2m are deleted, existing ones are updated, new ones are inserted, and each
        /// link's Position is its zero-based index in m2m. For example, stored links to billings 7
        /// and 9 with m2m [9, 4] delete 7, set 9 to Position 0 and insert 4 at Position 1.
        /// </summary>
        public void UpdateOrder(int orderId, IList<M2MBillingInformationOrderDTO> m2m)
        {
            var repo = _context.GetRepository<M2MOrderBillingInformation>();


            // Loads all links of the order, including inactive ones, so a listed billing id that
            // already has an inactive link is updated rather than inserted again.
            var query = repo.GetAll(false).Where(x => x.OrderId == orderId).ToList();

            foreach (var next in query.Where(x => !(m2m.Select(c => c.BillingInformationId).Contains(x.BillingId))).ToList())
                repo.Delete(next);

            if (m2m == null)
                return;

            foreach (var temp in m2m)
            {
                // Matches against the list loaded before the deletes. SingleOrDefault throws if
                // the order holds two links to the same billing id.
                var m2MBillingInformationOrder = query.Where(x => x.BillingId == temp.BillingInformationId).SingleOrDefault();

                if (m2MBillingInformationOrder == null)
                {
                    var order = new M2MOrderBillingInformation()
                    {
                        OrderId = orderId,
                        BillingId = temp.BillingInformationId,
                        Position = m2m.IndexOf(temp),
                        Active = temp.Active
                    };

                    repo.Insert(order);
                }
                else
                {
                    m2MBillingInformationOrder.Position = m2m.IndexOf(temp);
                    m2MBillingInformationOrder.Active = temp.Active;
                    repo.Update(m2MBillingInformationOrder);
                }
            }

            // Deletes, inserts and updates are all persisted by this one commit.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Same reconciliation as UpdateOrder, applied to the requisition links.
        /// </summary>
        public void UpdateRequisition(int requisitionId, IList<M2MBillingInformationRequisitionDTO> m2m)
        {
            var repo = _context.GetRepository<M2MRequisitionBillingInformation>();

            var query = repo.GetAll(false).Where(x => x.RequisitionId == requisitionId).ToList();
            foreach (var next in query.Where(x => !(m2m.Select(c => c.BillingInformationId).Contains(x.BillingId))).ToList())
                repo.Delete(next);

            if (m2m == null)
                return;

            foreach (var temp in m2m)
            {
                var m2MBillingInformationRequisition = query.Where(x => x.BillingId == temp.BillingInformationId).SingleOrDefault();

                if (m2MBillingInformationRequisition == null)
                {
                    var requisition = new M2MRequisitionBillingInformation()
                    {
                        RequisitionId = requisitionId,
                        BillingId = temp.BillingInformationId,
                        Position = m2m.IndexOf(temp),
                        Active = temp.Active
                    };

                    repo.Insert(requisition);
                }
                else
                {
                    m2MBillingInformationRequisition.Position = m2m.IndexOf(temp);
                    m2MBillingInformationRequisition.Active = temp.Active;
                    repo.Update(m2MBillingInformationRequisition);
                }
            }

            _context.BulkCommit(true);
        }

        #region Projections

        /// <summary>
        /// Builds a query-to-query function instead of mapping loaded objects, so the Select stays
        /// an expression the query provider can translate, and callers apply it with Invoke on any
        /// filtered query.
        /// </summary>
        public static Func<IQueryable<PatientBillingInformation>, IQueryable<PatientBillingInformationDTO>> Projection()
        {
            return t => t
                .Select(l => new PatientBillingInformationDTO
                {
                    Id = l.Id,
                    BillingOrder = l.BillingOrder,
                    BillTypeName = l.BillType.Name,
                    BillTypeId = l.BillTypeId,
                    PayerName = l.Payer != null ? l.Payer.Name : "",
                    PayerId = l.PayerId,
                    ABNCheck = l.Payer != null && l.Payer.ABNCheck,
                    InsuranceId = l.InsuranceId,
                    PatientId = l.PatientId,
                    StarDate = l.StarDate,
                    EndDate = l.EndDate,
                    Active = l.Active,
                    PayerOrderEntryAlert = l.Payer.OrderEntryAlert
                });
        }

        /// <summary>
        /// Richer projection for patient screens. InsuredRelationShip is the literal SELF whenever
        /// the patient is the insured, whatever relationship text is stored. Missing city, state,
        /// zip or country give empty strings, with state shown as its USPCode and country as its
        /// ISOCode.
        /// </summary>
        public static Func<IQueryable<PatientBillingInformation>, IQueryable<PatientBillingInformationDTO>> ProjectionPatientBillingInformation()
        {
            return t => t
                .Select(l => new PatientBillingInformationDTO
                {
                    Id = l.Id,
                    BillTypeName = l.BillType.Name,
                    PayerName = l.Payer != null ? l.Payer.Name : "",
                    InsuranceId = l.InsuranceId,
                    InsuranceGroupId = l.InstanceGroupId,
                    InsuredFirstName = l.InsuredFirstName,
                    InsuredLastName = l.InsuredLastName,
                    InsuredRelationShip = l.InsuredDifferentThanPatient ? l.InsuredRelationship : "SELF",
                    InsuredBirthDate = l.InsuredBirthDate,
                    InsuredAddress = l.InsuredAddress,
                    InsuredCity = l.InsuredCity != null ? l.InsuredCity.Name : string.Empty,
                    InsuredState = l.InsuredState != null ? l.InsuredState.USPCode : string.Empty,
                    InsuredZipCode = l.InsuredZipCode != null ? l.InsuredZipCode.Code : string.Empty,
                    InsuredZipCodeExtra = l.InsuredZipCodeExtra,
                    PatientId = l.PatientId,
                    StarDate = l.StarDate,
                    EndDate = l.EndDate,
                    Active = l.Active,
                    HasPayerRequiredOrderDate = l.Payer != null &&
                                                l.Payer.RequiredInfo != null &&
                                                l.Payer.RequiredInfo.OrderDate,
                    InsuredCountry = l.InsuredCountry != null ? l.InsuredCountry.ISOCode : string.Empty
                });
        }

        /// <summary>
        /// Carries the raw foreign key ids and flags, not display names, in the shape read and
        /// written by UpdateFromIxtevo and InsertFromIxtevo.
        /// </summary>
        public static Func<IQueryable<PatientBillingInformation>, IQueryable<PatientBillingInformationLpDTO>> ProjectionPatientBillingInformationForIxtevo()
        {
            return t => t
                .Select(l => new PatientBillingInformationLpDTO
                {
                    Id = l.Id,
                    BillTypeId = l.BillTypeId,
                    PayerId = l.PayerId,
                    PatientId = l.PatientId,
                    BillingOrder = l.BillingOrder,
                    InsuranceId = l.InsuranceId,
                    InsurancePlan = l.InsurancePlan,
                    InsuranceGroupId = l.InstanceGroupId,
                    InsuredFirstName = l.InsuredFirstName,
                    InsuredLastName = l.InsuredLastName,
                    InsuredRelationship = l.InsuredRelationship,
                    InsuredBirthDate = l.InsuredBirthDate,
                    InsuredGender = l.InsuredGender,
                    InsuredDifferentThanPatient = l.InsuredDifferentThanPatient,
                    InsuredAddress = l.InsuredAddress,
                    InsuredCountryId = l.InsuredCountryId,
                    InsuredCityId = l.InsuredCityId,
                    InsuredStateId = l.InsuredStateId,
                    InsuredZipCodeId = l.InsuredZipCodeId,
                    InsuredZipCodeExtra = l.InsuredZipCodeExtra,
                    Active = l.Active
                });
        }

        /// <summary>
        /// Link projection that reaches through Billing for bill type and payer; ABNCheck is false
        /// when the billing row has no payer.
        /// </summary>
        public static Func<IQueryable<M2MRequisitionBillingInformation>, IQueryable<M2MBillingInformationRequisitionDTO>> ProjectionM2MBillingInformationRequisitionDTO()
        {
            return t => t
                .Select(l => new M2MBillingInformationRequisitionDTO
                {
                    Id = l.Id,
                    BillingInformationId = l.BillingId,
                    BillTypeId = l.Billing.BillTypeId,
                    PayerId = l.Billing.PayerId,
                    ABNCheck = l.Billing.Payer != null && l.Billing.Payer.ABNCheck,
                    Position = l.Position,
                    RequisitionId = l.RequisitionId,
                    Active = l.Active
                });
        }

        public static Func<IQueryable<M2MOrderBillingInformation>, IQueryable<M2MBillingInformationOrderDTO>> ProjectionM2MBillingInformationOrderDTO()
        {
            return t => t
                .Select(l => new M2MBillingInformationOrderDTO
                {
                    Id = l.Id,
                    BillingInformationId = l.BillingId,
                    BillTypeId = l.Billing.BillTypeId,
                    PayerId = l.Billing.PayerId,
                    ABNCheck = l.Billing.Payer != null && l.Billing.Payer.ABNCheck,
                    Position = l.Position,
                    OrderId = l.OrderId,
                    Active = l.Active
                });
        }
        #endregion

        /// <summary>
        /// Exposes the base query for callers that need the entity type instead of a DTO.
        /// </summary>
        public IQueryable<PatientBillingInformation> GetAllEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Adds a billing row from an Ixtevo DTO and returns the result of Insert. It is placed
        /// after all of the patient's rows: with 2 existing rows its BillingOrder is 3. Rows are
        /// counted with GetAll(true), the same form GetBillingInformationForIxtevoBy reads.
        /// </summary>
        public int InsertFromIxtevo(PatientBillingInformationLpDTO dto)
        {
            var nextBillingOrder = GetAll(true).Count(x => x.PatientId == dto.PatientId) + 1;
            PatientBillingInformation billingEntity = new PatientBillingInformation
            {
                PatientId = dto.PatientId,
                PayerId = dto.PayerId,
                BillTypeId = dto.BillTypeId,
                InsuranceId = dto.InsuranceId,
                InsurancePlan = dto.InsurancePlan,
                InstanceGroupId = dto.InsuranceGroupId,
                BillingOrder = nextBillingOrder,
                InsuredFirstName = dto.InsuredFirstName,
                InsuredLastName = dto.InsuredLastName,
                InsuredBirthDate = dto.InsuredBirthDate?.Date,
                InsuredGender = dto.InsuredGender,
                InsuredRelationship = dto.InsuredRelationship,
                InsuredDifferentThanPatient = dto.InsuredDifferentThanPatient,
                InsuredCountryId = dto.InsuredCountryId,
                InsuredStateId = dto.InsuredStateId,
                InsuredCityId = dto.InsuredCityId,
                InsuredZipCodeId = dto.InsuredZipCodeId,
                InsuredZipCodeExtra = dto.InsuredZipCodeExtra,
                InsuredAddress = dto.InsuredAddress
            };
            return Insert(billingEntity);
        }

        /// <summary>
        /// Computes whether a row should be active now; the result is never true unless the stored
        /// Active is true. A date window with both bounds is checked inclusively, and a single
        /// bound is checked on its own side. After the dates, a bill type that is inactive and not
        /// multi-payer makes the row inactive, and for a multi-payer bill type an inactive payer
        /// makes it inactive.
        /// </summary>
        private bool ActiveStatus(PatientBillingInformation billingInformation)
        {
            var status = billingInformation.Active;
            var now = DateTime.Now;
            // Both dates set: outside the start to end range, so the row is inactive.
            if (billingInformation.StarDate.HasValue)
                if (billingInformation.EndDate.HasValue)
                    if (now < billingInformation.StarDate.Value || now > billingInformation.EndDate.Value)
                        return false;
            // Start date only: the row is not active before its start.
            if (billingInformation.StarDate.HasValue)
                if (!billingInformation.EndDate.HasValue)
                    if (now < billingInformation.StarDate.Value)
                        return false;
            // End date only: the row is not active after its end.
            if (billingInformation.EndDate.HasValue)
                if (!billingInformation.StarDate.HasValue)
                    if (now > billingInformation.EndDate.Value)
                        return false;

            // The else belongs to the inner if, so the payer check runs only when BillType is
            // present and the first test fails. With no BillType loaded, only the date checks
            // apply.
            if (billingInformation.BillType != null)
                if (!billingInformation.BillType.MultiplePayer && !billingInformation.BillType.Active)
                    status = false;
                else if (billingInformation.Payer != null && billingInformation.BillType.MultiplePayer && !billingInformation.Payer.Active) status = false;

            return status;
        }

        /// <summary>
        /// Returns active billing rows for many patients whose start-to-end window contains the
        /// current time, with missing bounds treated as open. Ids are queried in chunks from
        /// Split(1000), and each chunk is ordered by BillingOrder, so the order holds only within a
        /// chunk. The result is materialized with ToList.
        /// </summary>
        public IEnumerable<PatientBillingInformationDTO> GetPatientBillingInformationDtoByPatients(IEnumerable<int> patientIds)
        {
            return patientIds.Split(1000)
                .SelectMany(chunkIds =>
                    _context.GetRepository<PatientBillingInformation>().GetActives()
                        .Where(x => chunkIds.Contains(x.PatientId))
                        .Where(b => (b.StarDate == null || b.StarDate.Value <= DateTime.Now) && (b.EndDate == null || DateTime.Now <= b.EndDate.Value))
                        .OrderBy(b => b.BillingOrder)
                        .Select(b => new PatientBillingInformationDTO()
                        {
                            PatientId = b.PatientId,
                            BillingOrder = b.BillingOrder,
                            InsuranceGroupId = b.InstanceGroupId,
                            PayerClearingHouseCode = b.Payer != null ? b.Payer.ClearingHouseCode : null,
                            InsuranceId = b.InsuranceId,
                            PayerName = b.Payer != null ? b.Payer.Name : string.Empty,
                            InsuredRelationShip = b.InsuredDifferentThanPatient ? b.InsuredRelationship : "SELF",
                            InsuredFirstName = b.InsuredFirstName,
                            InsuredLastName = b.InsuredLastName,
                            HasPayerRequiredOrderDate = b.Payer != null && b.Payer.RequiredInfo != null && b.Payer.RequiredInfo.OrderDate,

                            InsuredCountry = b.InsuredCountry != null ? b.InsuredCountry.ISOCode : string.Empty,
                            InsuredState = b.InsuredState != null ? b.InsuredState.USPCode : string.Empty,
                            InsuredCity = b.InsuredCity != null ? b.InsuredCity.Name : string.Empty,
                            InsuredZipCode = b.InsuredZipCode != null ? b.InsuredZipCode.Code : string.Empty,
                            InsuredZipCodeExtra = b.InsuredZipCodeExtra,
                            InsuredAddress = b.InsuredAddress
                        }))
                .ToList();
        }
    }
}
