/*
 * Builds a billing report of orders that lack the information needed to bill them. GetItems turns
 * the report settings into one filtered order query and hands that same deferred query to seven
 * checker methods. Each enabled check runs its own database query, which yields an order id paired
 * with a label naming the missing field. The ids of flagged orders then select rows from a shared
 * order projection, and each row is joined in memory to its labels. Every query goes through the
 * one unit of work created in the constructor, so the instance must not be used after Dispose.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.MissingInformation
{
    public partial class DAOMissingInformation : IDisposable, IDAOMissingInformation
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// Unit of work owned by this instance: it is created once in the constructor, read by
        /// every query method, and released in Dispose.
        /// </summary>
        protected EfUnitOfWork _context;

        /// <summary>
        /// When configuration is null, the context keeps whatever proxy, change-detection and
        /// lazy-loading settings EfUnitOfWork starts with; otherwise the three settings are copied
        /// from it before any query can run.
        /// </summary>
        public DAOMissingInformation(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(connectionString);

            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        #region IDisposable implementation
        public void Dispose()
        {
            // The null-conditional call lets Dispose run even when _context is null; the field is
            // not cleared, so a second Dispose call reaches the context again.
            _context?.Dispose();
        }
        #endregion
        
        /// <summary>
        /// Returns one DTO per order that failed at least one enabled check. RequiredInfo holds
        /// that order's labels in the order the checkers are called: patient address, patient,
        /// insurance, physician, order dates, diagnosis, price. An order with every checked field
        /// present is left out entirely.
        /// </summary>
        public IEnumerable<MissingInformationRequiredInfoDTO> GetItems(MissingInformationConfigDTO config)
        {
            //Exclude orders that already has been excluded from billing (BillingState.Excluded)
            var excludeBillingState = new[] {
                BillingStatus.Excluded, //Excluded = 16,
                BillingStatus.Excluded,
            };

            // Base filter shared by every checker: orders not entered in error, not in an excluded
            // billing status, and whose patient client is in config.Clients. The lambda captures
            // config, so the translated query reads its values when it runs.
            Expression<Func<Order, bool>> filter = t =>
                t.Status != OrderStatus.EnteredInError
                && !excludeBillingState.Contains(t.BillingStatus)
                && config.Clients.Contains(t.PatientClientId);

            // Each date bound is inclusive and is applied only when set; with only StartDate
            // given, every later order passes.
            if (config.StartDate.HasValue)
                filter = ExpressionCombiner.And(filter, o => o.OrderDate >= config.StartDate.Value);
            if (config.EndDate.HasValue)
                filter = ExpressionCombiner.And(filter, o => o.OrderDate <= config.EndDate.Value);
            // An order passes when its patient client has any unit whose id is in config.Units; a
            // null or empty list adds no condition.
            if (config.Units != null && config.Units.Any())/// filtro de unidade das orders.
                filter = ExpressionCombiner.And(filter, o => o.PatientClient.Units.Any(u => config.Units.Contains(u.Id)));

            // Bill type filtering applies only for a positive id. PayerId is checked only inside
            // this block, so a payer given without a bill type is ignored.
            if (config.BillTypeId.HasValue && config.BillTypeId.Value > 0)
            {
                // billing stays an unexecuted query, so the combined filter embeds it as a
                // subquery on order ids instead of loading billing rows into memory.
                var billing = _context
                    .GetRepository<M2MOrderBillingInformation>()
                    .GetAll(noTracking: false)
                    .Where(t => t.Billing.BillTypeId == config.BillTypeId);

                if (config.PayerId.HasValue && config.PayerId.Value > 0)
                    billing = billing.Where(t => t.Billing.PayerId != null && t.Billing.PayerId == config.PayerId);

                // An order passes when any of its billing links matches, so an order with two
                // billings of different bill types is kept if either one matches.
                filter = ExpressionCombiner.And(filter, t => billing.Select(b => b.OrderId).Contains(t.Id));
            }

            // Still deferred: every checker below adds its own conditions to this query and runs
            // it separately, so the base filter is evaluated once per enabled check.
            var orders = _context.GetRepository<Order>().GetActives().Where(filter);

            // An order can appear many times in results, once for each missing field, and for
            // prices once per zero-priced charge.
            var results = new List<RequiredInfo>();
            results.AddRange(GetPatientAddressRequiredResult(config, orders));
            results.AddRange(GetPatientRequiredResults(config, orders));
            results.AddRange(GetInsuranceRequiredResults(config, orders));
            results.AddRange(GetPhysicianRequiredResults(config, orders));
            results.AddRange(GetOrderRequiredResult(config, orders));
            results.AddRange(GetDiagnosisRequiredResult(config, orders));
            results.AddRange(GetPriceRequiredResult(config, orders));            
            
            //Get all orders that has at least one required info missing

            var ids = results.GroupBy(t => t.OrderId).Select(t=>t.Key).ToArray();

            // ids is the distinct set of flagged order ids; the projection is narrowed by it in
            // the database and materialized by ToList. GroupJoin then runs in memory against
            // results, and because it is deferred, RequiredInfo is set only as the returned
            // sequence is enumerated; enumerating twice sets it again on the same objects.
            return GetProjection()
                .Where(t => ids.Contains(t.Id))
                .ToList()  
                .GroupJoin(results, o => o.Order.OrderId, r => r.OrderId, (o, r) =>
                {
                    // r holds every RequiredInfo entry for this order in the order results holds
                    // them; since ids came from results, r is never empty here.
                    o.RequiredInfo = r;
                    return o;
                });
        }

        private IQueryable<MissingInformationRequiredInfoDTO> GetProjection()
        {
            // City and State fall back to empty text when the zip code has no city or the city has
            // no state. ZipCode appends the extra part after a hyphen when it is not empty, so
            // 12345 with 6789 becomes 12345-6789. Unit and Room are empty when the order has no
            // room. Patient names and gender come from the order's own copies, while patient code
            // and birth date come from the linked Patient.
            return _context.GetRepository<Order>()
            .GetAll(noTracking: false)
            .Select(
                o => new MissingInformationRequiredInfoDTO
                {
                    Id = o.Id,
                    Client = new ClientDTO
                    {
                        Id = o.PatientClientId,
                        Name = o.PatientClient.Name,
                        Code = o.PatientClient.Code,
                        Address = o.PatientClient.Address,
                        City = o.PatientClient.ZipCode.City != null ? o.PatientClient.ZipCode.City.Name : string.Empty,
                        State = o.PatientClient.ZipCode.City != null && o.PatientClient.ZipCode.City.State != null ? o.PatientClient.ZipCode.City.State.USPCode : string.Empty,
                        ZipCode = o.PatientClient.ZipCodeExtra != "" ? o.PatientClient.ZipCode.Code + "-" + o.PatientClient.ZipCodeExtra : o.PatientClient.ZipCode.Code,
                        Phone = o.PatientClient.Phone,
                        Fax = o.PatientClient.Fax
                    },
                    Patient = new PatientDTO
                    {
                        PatientId = o.PatientId,
                        Code = o.Patient.Code,
                        BirthDate = o.Patient.BirthDate,
                        FirstName = o.PatientFirstName,
                        LastName = o.PatientLastName,
                        Gender = o.PatientGender,
                        Unit = (o.PatientRoom != null) ? o.PatientRoom.Unit.Name : "",
                        Room = (o.PatientRoom != null) ? o.PatientRoom.Name : "",
                        Bed = o.PatientBed
                    },
                    Order = new OrderDTO
                    {
                        OrderId = o.Id,
                        OrderCode = o.CodeValue,
                        OrderDate = o.OrderDate,
                        CollectionDate = o.CollectionDate,
                        ReportedDate = o.ReleasedDate
                    }
                });
        }

        /// <summary>
        /// Unlike the other patient checks, this one applies BillTo directly: with All it checks
        /// every filtered order, otherwise only orders whose BillingInfoType equals BillTo. An
        /// order is flagged when its address text is null or empty or it has no zip code id.
        /// </summary>
        private IEnumerable<RequiredInfo> GetPatientAddressRequiredResult(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            if (config.PatientAddress)
            {
                if(config.BillTo != BillingType.All)
                    orders = orders.Where(o => o.BillingInfoType == config.BillTo);

                results.AddRange(orders
                    .Where(o => o.PatientAddress == null || o.PatientAddress == "" || o.PatientZipCodeId == null)
                    .Select(o => new RequiredInfo
                    {
                        OrderId = o.Id,
                        RequiredField = "Address Patient"
                    }).ToList());
            }

            // Returns an empty list when the flag is off, so GetItems can add the result
            // unconditionally; every checker follows this pattern.
            return results;
        }

        /// <summary>
        /// With the Diagnosis flag, every order that carries no billing diagnosis is reported.
        /// </summary>
        private IEnumerable<RequiredInfo> GetDiagnosisRequiredResult(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            // Unlike the other checkers, this one ignores BillTo, so even with BillTo set to
            // Patient or Insurance the diagnosis check covers every filtered order.
            if (config.Diagnosis)
            {
                results.AddRange(orders
                    .Where(o => !o.BillingDiagnoses.Any())
                    .Select(o => new RequiredInfo
                    {
                        OrderId = o.Id,
                        RequiredField = "Diagnosis"
                    }).ToList());
            }

            return results;
        }

        /// <summary>
        /// Checks the order-level collection and injury dates, where null means missing.
        /// </summary>
        private IEnumerable<RequiredInfo> GetOrderRequiredResult(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            // This guard, repeated in the patient, insurance, physician and price checkers,
            // returns no entries when BillTo is Patient or Insurance. For All or Order, only
            // orders billed as Order are checked. For example, with BillTo = All an order billed
            // to Patient can still be flagged for its address, but never here.
            if (config.BillTo == BillingType.Patient || config.BillTo == BillingType.Insurance)
                return results;

            orders = orders.Where(o => o.BillingInfoType == BillingType.Order);

            if (config.CollectionDate)
            {
                results.AddRange(orders
                    .Where(o => o.CollectionDate == null)
                    .Select(o => new RequiredInfo
                    {
                        OrderId = o.Id,
                        RequiredField = "Collection Date"
                    }).ToList());
            }

            if (config.DateOfInjury)
            {
                results.AddRange(orders
                    .Where(o => o.InjuryDate == null)
                    .Select(o => new RequiredInfo
                    {
                        OrderId = o.Id,
                        RequiredField = "Date Of Injury"
                    }).ToList());
            }

            return results;
        }

        /// <summary>
        /// Birth date and phone are read from the linked Patient record, while gender and employer
        /// come from the order itself. Text fields count as missing when they are null or empty.
        /// </summary>
        private IEnumerable<RequiredInfo> GetPatientRequiredResults(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            if (config.BillTo == BillingType.Patient || config.BillTo == BillingType.Insurance)
                return results;

            orders = orders.Where(o => o.BillingInfoType == BillingType.Order);

            if (config.PatientBirthdate)
            {
                results.AddRange(orders.Where(o => o.Patient.BirthDate == null)
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Patient's Birthdate" 
                    }).ToList());
            }

            if (config.PatientGender)
            {
                results.AddRange(orders.Where(o => o.PatientGender == null || o.PatientGender == "")
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Patient's Gender" 
                    }).ToList());
            }

            if (config.PatientPhone)
            {
                results.AddRange(orders.Where(o => o.Patient.Phone == null || o.Patient.Phone == "")
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id,
                        RequiredField = "Patient's Phone" 
                    }).ToList());
            }

            if (config.PatientEmployer)
            {
                results.AddRange(orders.Where(o => o.EmployerId == null)
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Patient's Employer" 
                    }).ToList());
            }

            return results;
        }

        /// <summary>
        /// Every flag here uses the same test against the order's billing links: an order is
        /// flagged when it has no link at all, or when the link with the lowest Position lacks the
        /// field. For example, with links at positions 1 and 2 where only position 2 has an
        /// insurance id, the order is flagged; if only position 1 has it, the order passes.
        /// </summary>
        private IEnumerable<RequiredInfo> GetInsuranceRequiredResults(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            if (config.BillTo == BillingType.Patient || config.BillTo == BillingType.Insurance)
                return results;

            orders = orders.Where(o => o.BillingInfoType == BillingType.Order);

            // Left as a query, so each GroupJoin below is translated together with the order
            // filter into a single database query per enabled flag.
            var m2mBillings = _context.GetRepository<M2MOrderBillingInformation>().GetAll(noTracking: false);

            if (config.InsuranceId)
            {
                // GroupJoin pairs each order with all its billing links, including none. OrderBy
                // on Position with Take(1).Any tests only the first link, and !Any catches orders
                // that have no link at all.
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsuranceId == null || b.Billing.InsuranceId == ""))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Insurance Id"
                    })
                    .ToList());
            }
            
            if (config.InsurancePlan)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsurancePlan == null || b.Billing.InsurancePlan == ""))
                    .Select(oobb => new RequiredInfo { OrderId = oobb.o.Id, RequiredField = "Insurance Plan" })
                    .ToList());
            }
            
            // Flagged when the first link's insured address text is null or empty, or its insured
            // zip code id is null.
            if (config.InsuredAddress)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsuredAddress == null || b.Billing.InsuredAddress == "" || b.Billing.InsuredZipCodeId == null))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Insured Address"
                    })
                    .ToList());
            }

            // Reads InstanceGroupId from the first link and reports it under the label Insurance
            // Group ID.
            if (config.InsuranceGroup)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InstanceGroupId == null || b.Billing.InstanceGroupId == ""))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Insurance Group ID"
                    })
                    .ToList());
            }

            if (config.InsuredsGender)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsuredGender == null || b.Billing.InsuredGender == ""))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Insured's Gender"
                    })
                    .ToList());
            }

            if (config.RelationshipInsured)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsuredRelationship == null || b.Billing.InsuredRelationship == ""))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Relationship Insured"
                    })
                    .ToList());
            }

            // Only InsuredLastName is tested for the Insured's Name label.
            if (config.InsuranceName)
            {
                results.AddRange(orders
                    .GroupJoin(m2mBillings, o => o.Id, b => b.OrderId, (o, oBillings) => new { o, oBillings })
                    .Where((oOBillings) => !oOBillings.oBillings.Any()
                                || oOBillings.oBillings.OrderBy(b => b.Position)
                                        .Take(1)
                                        .Any(b => b.Billing.InsuredLastName == null || b.Billing.InsuredLastName == ""))
                    .Select(oobb => new RequiredInfo
                    {
                        OrderId = oobb.o.Id,
                        RequiredField = "Insured's Name"
                    })
                    .ToList());
            }

            return results;
        }

        /// <summary>
        /// Checks the order's physicians and attorney. For the address, UPIN, NPI and provider
        /// flags, an order is flagged when it has no physician or when any one of its physicians
        /// lacks the value, so one incomplete physician among several is enough. An order with no
        /// physician is therefore reported under each of those enabled labels as well as under
        /// Ordering Physician.
        /// </summary>
        private IEnumerable<RequiredInfo> GetPhysicianRequiredResults(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            if (config.BillTo == BillingType.Patient || config.BillTo == BillingType.Insurance)
                return results;

            orders = orders.Where(o => o.BillingInfoType == BillingType.Order);

            if (config.OrderingPhysician)
            {
                results.AddRange(orders.Where(o => !o.Physicians.Any())
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Ordering Physician" 
                    }).ToList());
            }

            if (config.PhisiciansAddress)
            {
                // A physician's address counts as missing when the text is null or empty or the
                // zip code id is null.
                results.AddRange(orders
                    .Where(o => !o.Physicians.Any() || (o.Physicians.Any(p => p.Address == null || p.Address == "" || p.ZipCodeId == null)))
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Ordering Physician's Address" 
                    }).ToList());
            }

            if (config.UPIN)
            {
                results.AddRange(orders
                    .Where(o => !o.Physicians.Any() || o.Physicians.Any(p => p.UPIN == null || p.UPIN == ""))
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Ordering Physician's UPIN" 
                    }).ToList());
            }

            if (config.NPI)
            {
                results.AddRange(orders
                    .Where(o => !o.Physicians.Any() || o.Physicians.Any(p => p.NPI == null || p.NPI == ""))
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Ordering Physician's NPI" 
                    }).ToList());
            }

            if (config.ProviderID)
            {
                results.AddRange(orders
                    .Where(o => !o.Physicians.Any() || o.Physicians.Any(p => p.Provider == null || p.Provider == ""))
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Ordering Physician's Provider" 
                    }).ToList());
            }

            // A missing attorney is judged by AttorneyId alone.
            if (config.Attorney)
            {
                results.AddRange(orders.Where(o => o.AttorneyId == null)
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Attorney" 
                    }).ToList());
            }

            if (config.AttorneysAddress)
            {
                // An order without an attorney is also flagged here, so enabling both attorney
                // flags gives such an order two entries.
                results.AddRange(orders
                    .Where(o => o.AttorneyId == null || (o.Attorney != null && (o.Attorney.Address == null || o.Attorney.Address == "" || o.Attorney.ZipCodeId == null)))
                    .Select(o => new RequiredInfo 
                    { 
                        OrderId = o.Id, 
                        RequiredField = "Attorney's Address" 
                    }).ToList());
            }

            return results;
        }

        /// <summary>
        /// Reports each active, not-removed charge of an Order-billed order whose price is exactly
        /// zero, with one entry per charge, so an order with three such charges yields three
        /// labels.
        /// </summary>
        private IEnumerable<RequiredInfo> GetPriceRequiredResult(MissingInformationConfigDTO config, IQueryable<Order> orders)
        {
            List<RequiredInfo> results = new List<RequiredInfo>();

            if (config.BillTo == BillingType.Patient || config.BillTo == BillingType.Insurance)
                return results;

            orders = orders.Where(o => o.BillingInfoType == BillingType.Order);

            // Charges are restricted by a subquery on the already filtered order ids, so the base
            // filter, the date bounds and the BillTo restriction all carry over to them.
            var charges = _context.GetRepository<Charge>().GetActives().Where(t => t.Status != BillingChargeStatus.Removed)
                .Where(t => orders.Select(o => o.Id).Contains(t.OrderId));

            if (config.Price)
            {
                // The label names the charged item by testing the charge's concrete type in a
                // fixed order: test, organism, sensitivity, additional fee, travel fee, procedure.
                // Any other type gives an empty name. For a test charge the label reads Charge:,
                // then the test name, then (Price = 0).
                results.AddRange(charges.Where(o => o.Price == 0)
                    .Select(o => new RequiredInfo
                    {
                        OrderId = o.OrderId,
                        RequiredField = "Charge: " + ((o as TestCharge != null) ? (o as TestCharge).Test.Name :
                                                        (o as OrganismCharge != null) ? (o as OrganismCharge).Organism.Name :
                                                        (o as SensitivityCharge != null) ? (o as SensitivityCharge).Sensitivity.Name :
                                                        (o as AdditionalFeeCharge != null) ? (o as AdditionalFeeCharge).AdditionalFee.Name :
                                                        (o as TravelFeeCharge != null) ? (o as TravelFeeCharge).TravelFee.Name :
                                                        (o as ProcedureCharge != null) ? (o as ProcedureCharge).Procedure.Name : string.Empty) + " (Price = 0)"
                    }).ToList());
            }

            return results;
        }
    }
}
