/*
 * Data access for patient invoices: inserting an invoice and attaching the selected case charges
 * to it, paged and filtered queries over invoices, orders, charges and accessions, and cascading
 * deletes for third-party billing data. Insert saves the invoice first and then hands its
 * held-back charges to the attach step, which clones stored charges onto the invoice data and
 * saves again. Grid queries build a SQL projection and finish the DTO mapping in memory after
 * AsEnumerable, where string joins and date formats run. Paging in FindAll and
 * FindAllWithInvoiceData orders by newest creation date and accepts take or skip, never both. The
 * delete methods mix immediate batch deletes with tracked changes committed through SaveChanges on
 * the shared Context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using Z.EntityFramework.Extensions;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// Inserts a new active patient invoice stamped with the current user and UTC time,
        /// attaches its charges in a second step, and returns the same entity instance after it has
        /// been saved.
        /// </summary>
        public override BillingInvoicePatient Insert(BillingInvoicePatient entity)
        {
            // A null entity is rejected through ErrorHelper before anything is read from it.
            ErrorHelper.ThrowIfNull("entity", entity);

            // Entity-level validation runs before any field is changed or the entity is added to
            // the context.
            entity.Validate();

            // UI has validated before

            var now = DateTime.UtcNow;

            // The charges are held in a local and cleared from the invoice data so the first save
            // inserts the invoice without them; they are attached afterwards, once the invoice
            // exists in the database.
            var charges = entity.InvoiceData.Charges;
            entity.InvoiceData.Charges = null;

            // Created and updated stamps share one captured UTC instant, so a fresh invoice shows
            // identical created and updated values.
            entity.Active = true;
            entity.CreatedBy = UserName;
            entity.CreatedDate = now;
            entity.UpdatedBy = entity.CreatedBy;
            entity.UpdatedDate = entity.CreatedDate;

            // When an order is linked, its modified stamp gets the same instant, so the order's
            // audit fields record the invoice creation.
            if (entity.Order != null)
            {
                entity.Order.ModifiedBy = UserName;
                entity.Order.ModifiedDate = now;
            }

            // Adding and saving here makes the invoice persist before charges are attached; the
            // attach step ends with a save of its own.
            Context.BillingInvoicePatients.Add(entity);

            SaveChanges();

            //ATTACH CHARGES TO THIS NEW INVOICE
            AttachCharges(charges, entity.InvoiceData);

            if (entity.Order != null)
            {
                // After both saves the order is set back to Unchanged, so later SaveChanges calls
                // on this shared context do not write it again.
                Context.Entry(entity.Order).State = System.Data.Entity.EntityState.Unchanged;
            }

            return entity;
        }

        /// <summary>
        /// It is used in the grid
        /// </summary>
        public virtual InvoiceClientPatientDTO FindInvoiceById(int invoiceId)
        {
            // Returns the grid row for one active invoice, or null when no active invoice has this
            // id. Only the invoice and its order are projected in SQL; after AsEnumerable the
            // mapping runs in memory on the loaded order, so the C# null checks apply there and
            // OrderDate is formatted with the "g" pattern. Id holds the order's id while InvoiceId
            // holds the invoice's. Tests prefer a non-empty short name: short names "" and "BMP"
            // with names "CBC" and "Basic" give "CBC; BMP".
            return Context.BillingInvoicePatients
                .Where(t => t.Id == invoiceId && t.Active)
                .Select(t => new
                {
                    invoice = t,
                    order = t.InvoiceData.Order
                })
                .AsEnumerable()
                .Select(t => new InvoiceClientPatientDTO
                {
                    InvoiceId = t.invoice.Id,
                    Id = t.order.Id,
                    Code = t.order.CodeValue,
                    PatientCode = t.order.Patient.Code,
                    PatientLastName = t.order.PatientLastName,
                    PatientFirstName = t.order.PatientFirstName,
                    PatientClient = t.order.PatientClient?.Name,
                    ClientCode = t.order.PatientClient != null ? t.order.PatientClient.Code : string.Empty,
                    PatientPhone = t.order.Patient != null ? t.order.Patient.Phone : string.Empty,
                    Address = t.order.PatientAddress,
                    City = t.order.PatientCityId.HasValue ? t.order.PatientCity.Name : string.Empty,
                    State = t.order.PatientStateId.HasValue ? t.order.PatientState.Name : string.Empty, //optional patient State
                    ZipCode = t.order.PatientZipCodeId.HasValue ? t.order.PatientZipCode.Code : string.Empty,
                    BillingMode = t.order.BillingSystemStatus,
                    PatientRoom = t.order.PatientRoomId.HasValue ? t.order.PatientRoom.Unit != null ? t.order.PatientRoom.Unit.Code : string.Empty : string.Empty,
                    OrderDate = t.order.OrderDate.ToString("g"),
                    Active = t.order.Active,
                    IsRequisition = false,
                    Tests = string.Join("; ",
                        t.order.Tests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)),
                    PatientID = t.order.PatientId,
                    Physicians = t.order.Physicians != null && t.order.Physicians.Any()
                                    ? string.Join("; ", t.order.Physicians.Select(x => x.ToString()))
                                    : string.Empty,
                    ClientId = t.order.PatientClientId,
                    JobStatus = t.order.OrderStatusJob.ToString().ToUpper(),
                    OrderBillingStatus = t.order.BillingStatus,
                    BillingInfoType = t.order.BillingInfoType,
                    PatientDoB = t.order.Patient.BirthDate,
                    OrderCollectionDate = t.order.CollectionDate,
                    Status = t.order.Status
                }).FirstOrDefault();
        }

        /// <summary>
        /// Builds, without executing, a query over patient invoices, active or not; Client is
        /// always included, and the invoice data with its charges and transactions only when
        /// includeInvoiceData is set.
        /// </summary>
        public override IQueryable<BillingInvoicePatient> FindAll(
            int? id = null,
            int[] ids = null,
            // For Invoivces
            bool includeInvoiceData = false,
            bool includeAccessions = false,
            // other
            bool includeB2BInformation = false,
            int[] exceptIds = null,
            int? take = null,
            int? skip = null)
        {
            // Supplying both take and skip throws, because each selects a different paging mode
            // below.
            if (take.HasValue && skip.HasValue)
            {
                throw new InvalidOperationException("'take' and 'skip' parameters cannot have a value at the same time");
            }

            IQueryable<BillingInvoicePatient> query = Context.BillingInvoicePatients;

            query = query.Include(t => t.Client);

            if (includeInvoiceData)
            {
                query = query.Include(t => t.InvoiceData)
                     .Include(t => t.InvoiceData.Charges);

                query = query.Include(t => t.InvoiceData.Transactions);
            }

            // A single id takes precedence: when id has a value, the ids array is ignored.
            if (id.HasValue)
            {
                query = query.Where(t => t.Id == id);
            }
            else if (ids != null)
            {
                query = query.Where(t => ids.Contains(t.Id));
            }

            // Exclusions apply on top of either id filter, so an id present in both ids and
            // exceptIds is dropped.
            if (exceptIds != null)
            {
                query = query.Where(t => exceptIds.Contains(t.Id) == false);
            }

            // skip is the end offset of the wanted page, not the number of rows to skip: newest
            // first, it skips skip minus DIV_ITEM_COUNT rows and takes DIV_ITEM_COUNT. With skip
            // equal to twice DIV_ITEM_COUNT, the second page is returned.
            if (skip.HasValue)
            {
                query = query.OrderByDescending(t => t.CreatedDate)
                    .Skip(skip.Value - DIV_ITEM_COUNT)
                    .Take(DIV_ITEM_COUNT);
            }
            else if (take.HasValue)
            {
                // take alone returns the newest take invoices by creation date.
                query = query.OrderByDescending(t => t.CreatedDate).Take(take.Value);
            }

            return query;
        }

        /// <summary>
        /// Produces grid rows for active patient invoices whose order date falls in 2015 or later,
        /// optionally filtered and sorted. Filtering and sorting run in SQL; the final DTO mapping
        /// runs in memory when the result is enumerated, and the returned IQueryable wraps that
        /// in-memory sequence, so operators a caller adds afterwards run in memory rather than in
        /// the database.
        /// </summary>
        public IQueryable<InvoiceClientPatientDTO> FindInvoicesByGridFilters(GridFilterOptions parameters)
        {
            var orderListQuery = (from i in Context.BillingInvoicePatients
                                  where i.Active
                                  select new
                                  {
                                      // Order and client fields are read through navigations; in
                                      // this SQL projection a missing Patient or PatientClient
                                      // yields null values rather than an exception.
                                      i.Id,
                                      i.Order.CodeValue,
                                      InvoiceType = BillingType.PATIENT,
                                      PatientCode = i.Order.Patient.Code,
                                      PatientLastName = i.Order.PatientLastName,
                                      PatientFirstName = i.Order.PatientFirstName,
                                      PatientClient = i.Order.PatientClient.Name,
                                      ClientCode = i.Order.PatientClient.Code,
                                      PatientPhone = i.Order.Patient.Phone,
                                      i.Order.BillingSystemStatus,
                                      PatientRoom = i.Order.PatientRoom.Unit.Code,
                                      i.Order.OrderDate,
                                      i.Order.Active,
                                      Tests = i.Order.Tests.Select(m => new
                                      {
                                          m.Test.ShortName,
                                          m.Test.Name
                                      }),
                                      i.Order.PatientId,
                                      i.Order.Physicians,
                                      ClientId = i.Order.PatientClientId,
                                      i.Order.OrderStatusJob,
                                      i.Order.BillingInfos,
                                      i.Order.BillingStatus,
                                      OrderRequisitionStatus = OrderRequisitionStatus.SAVED,
                                      i.Order.Cases,
                                      i.Order.BillingInfoType,
                                      BirthDate = i.Order.Patient.BirthDate,
                                      CollectionDate = i.Order.CollectionDate,
                                      OrderStatus = i.Order.Status,
                                      ClientAddress = i.Order.PatientClient.Address,
                                      ClientCityName = i.Order.PatientClient.City.Name,
                                      ClientState = i.Order.PatientClient.State.Name,
                                      ClientZipCode = i.Order.PatientClient.ZipCode.Code,
                                      ClientPhone = i.Order.PatientClient.Phone,
                                      ClientFax = i.Order.PatientClient.Fax,
                                      ClientEmail = i.Order.PatientClient.Email
                                  }).Where(t => SqlFunctions.DatePart("year", t.OrderDate) >= 2015);

            // The filter text is matched as a substring against order code, patient code, both
            // patient names and the client name; a null or empty filter leaves the query
            // unfiltered.
            if (string.IsNullOrEmpty(parameters.FilterCriteria) == false)
            {
                orderListQuery = orderListQuery.Where(
                    t => t.CodeValue.Contains(parameters.FilterCriteria) ||
                    t.PatientCode.Contains(parameters.FilterCriteria) ||
                    t.PatientFirstName.Contains(parameters.FilterCriteria) ||
                    t.PatientLastName.Contains(parameters.FilterCriteria) ||
                    t.PatientClient.Contains(parameters.FilterCriteria));
            }

            // Sorting is applied only when OrderBy is non-empty, using the field name and
            // direction from the grid options; otherwise rows keep the database's order.
            if (string.IsNullOrEmpty(parameters.OrderBy) == false)
            {
                orderListQuery = orderListQuery.OrderBy(parameters.OrderByField, parameters.OrderByDescending);
            }

            // This anonymous shape is what the database returns; the DTO mapping that follows runs
            // in memory over it, joining tests with "; " while preferring a non-empty short name,
            // joining physicians by their ToString, listing case codes in CasesWithHoldBilling
            // (empty when there are none) and formatting OrderDate with "g".
            var invoiceOrders = orderListQuery.Select(t => new
            {
                t.Id,
                t.CodeValue,
                t.InvoiceType,
                t.PatientCode,
                t.PatientLastName,
                t.PatientFirstName,
                t.PatientClient,
                t.ClientCode,
                t.PatientPhone,
                t.BillingSystemStatus,
                t.PatientRoom,
                t.OrderDate,
                t.Active,
                t.Tests,
                t.PatientId,
                t.Physicians,
                t.ClientId,
                t.OrderStatusJob,
                t.OrderStatus,
                t.BillingInfos,
                t.BillingStatus,
                t.OrderRequisitionStatus,
                t.Cases,
                t.BillingInfoType,
                t.BirthDate,
                t.CollectionDate,
                t.ClientAddress,
                t.ClientCityName,
                t.ClientState,
                t.ClientZipCode,
                t.ClientPhone,
                t.ClientFax,
                t.ClientEmail
            });

            // order not sent
            IQueryable<InvoiceClientPatientDTO> filteredQuery =
            Enumerable.Select(invoiceOrders.AsEnumerable(), t => new InvoiceClientPatientDTO
            {
                Id = t.Id,
                Code = t.CodeValue,
                PatientCode = t.PatientCode,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                PatientClient = t.PatientClient,
                ClientCode = t.ClientCode,
                PatientPhone = t.PatientPhone,
                BillingMode = t.BillingSystemStatus,
                PatientRoom = t.PatientRoom,
                OrderDate = t.OrderDate.ToString("g"),
                Active = t.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                PatientID = t.PatientId,
                Physicians = string.Join("; ", t.Physicians.Select(x => x.ToString())),
                ClientId = t.ClientId,
                JobStatus = t.OrderStatusJob.ToString().ToUpper(),
                CasesWithHoldBilling = t.Cases.Any() ? string.Join("; ", t.Cases.Select(x => x.Code)) : string.Empty,
                ClientAddress = t.ClientAddress,
                ClientCityName = t.ClientCityName,
                ClientState = t.ClientState,
                ClientZipCode = t.ClientZipCode,
                ClientPhone = t.ClientPhone,
                ClientFax = t.ClientFax,
                ClientEmail = t.ClientEmail,
                OrderBillingStatus = t.BillingStatus,
                BillingInfoType = t.BillingInfoType,
                PatientDoB = t.BirthDate,
                OrderCollectionDate = t.CollectionDate,
                Status = t.OrderStatus
            }).AsQueryable();

            //DTO Mapping
            return filteredQuery;
        }

        /// <summary>
        /// Clones stored charges named in chargesSource onto invoiceData, taking parent, units and
        /// price overrides from the matching source item, and saves once at the end.
        /// </summary>
        private void AttachCharges(
            IEnumerable<ChargeClientPatientDTO> chargesSource, BillingInvoiceData invoiceData,
            BillingAditionalFee additionalFeeModel = null)
        {
            // A null source throws ArgumentNullException and missing invoice data throws
            // NullReferenceException, both before any query runs.
            if (chargesSource == null)
            {
                throw new ArgumentNullException(nameof(chargesSource));
            }

            if (invoiceData == null)
            {
                throw new NullReferenceException("Billing invoiceData needs to be set");
            }

            // All referenced charges load in one query by id; an id in the source that matches no
            // stored charge produces no clone, since the loop walks the loaded charges rather than
            // the source.
            var ids = chargesSource.Select(t => t.ChargeId).ToList();
            List<BillingCaseCharge> charges = Context.BillingCaseCharges.Where(t => ids.Contains(t.Id)).ToList();

            foreach (var charge in charges)
            {
                // The source item must match on charge, case and CPT code ids together; its Parent
                // supplies the parent type and value the clone gets.
                var sourceCharge = chargesSource.FirstOrDefault(t => t.ChargeId == charge.Id && t.CaseId == charge.CaseId && t.CptCodeId == charge.CptCodeId);

                var id = charge.Id;
                // The clone keeps the original charge's Id through the initializer passed to
                // Clone.
                var newCharge = charge.Clone(com => com.Id = id);

                // NOTE: a mode real state is Invoice but it is going to be set InvoicePatient
                newCharge.ParentType = sourceCharge.Parent.ParentType;
                newCharge.ParentValue = sourceCharge.Parent.ParentValue;

                var chargeWithManualInvoicePrice = chargesSource.FirstOrDefault(x => x.ChargeId == invoiceData.Id);
                newCharge.CaseBasePrice = chargeWithManualInvoicePrice == null ? charge.CaseBasePrice : chargeWithManualInvoicePrice.CasePrice;

                // A zero in the source means no override: source Units 0 with stored Units 3 keeps
                // 3, while a source Price of 25 replaces a stored price of 10.
                newCharge.Units = sourceCharge.Units == 0 ? charge.Units : sourceCharge.Units;
                newCharge.Price = sourceCharge.Price == 0 ? charge.Price : sourceCharge.Price;
                // CptCodeFee is cleared on the clone, so it carries no fee reference from the
                // original.
                newCharge.CptCodeFee = null;

                // Added to the invoice data's charge collection, the clone is written by the final
                // SaveChanges.
                invoiceData.Charges.Add(newCharge);

                // Special prices are cloned one by one into a fresh list, so the clone's prices
                // are separate entities from the original's.
                if (charge.SpecialPrices.Any())
                {
                    newCharge.SpecialPrices = new List<BillingCaseChargePrice>();
                    foreach (var specialPrice in charge.SpecialPrices)
                    {
                        newCharge.SpecialPrices.Add(specialPrice.Clone());
                    }
                }

                // With an additional fee, one fee-CPT link row is added per CPT code of the fee,
                // each carrying the fee id, quantity and price and pointing at the new clone
                // through its Clone navigation.
                if (additionalFeeModel != null)
                {
                    foreach (var cptcode in additionalFeeModel.CptCodes)
                    {
                        var m2m = new M2MBillingAditionalFeeCptCode
                        {
                            BillingAditionalFeeId = additionalFeeModel.Id,
                            CptCodeId = cptcode.CptCodeId,
                            Quantity = cptcode.Quantity,
                            Price = cptcode.Price,
                            Clone = newCharge
                        };

                        Context.M2MBillingAditionalFeeCptCodes.Add(m2m);
                    }
                }

                // Detaching the loaded original stops the context from tracking it alongside its
                // clone, which carries the same Id.
                Context.Entry(charge).State = System.Data.Entity.EntityState.Detached;
            }

            // One save writes every clone, special price and fee link together.
            SaveChanges();
        }

        //Moved from Glossary to Billing as there's no relation in both areas ons
        public List<BillingRangeFeeCptCode> FindCptCodesByRangeId(int rangeId)
        {
            // Returns the active CPT code rows of one fee range with CptCode loaded eagerly;
            // ToList runs the query immediately, and a range with no rows yields an empty list.
            return Context.BillingRangeCptCodes.Where(t => t.BillingRangeFeeId.Equals(rangeId) && t.Active)
                .Include(x => x.CptCode)
                .ToList();
        }

        /// <summary>
        /// Returns the new, active main charges for one order that pass the patient billing-type
        /// filter, joined to their cases. The SQL part projects raw values; date formatting and
        /// status mapping run in memory after ToList.
        /// </summary>
        public List<CaseChargeInvoiceJoin> FindMainCharges(int orderId)
        {
            var resultCharge = (from c in Context.BillingCaseCharges
                                join ca in Context.Cases on c.CaseId equals ca.Id
                                where c.Active && c.Parent.ParentType == BillingParentType.MAIN && c.InvoiceData.Order.Id == orderId && c.ChargeState == BillingCaseChargeState.NEW && BillingTypeStatusHelper.FilterByBillingType(BillingType.PATIENT, c.InvoiceData.Order.Client.ClientType, c.InvoiceData.Order.Client.ClientCategory)
                                select new
                                {
                                    // CptDescription falls back from the CPT description to the
                                    // case service code and then to an empty string; Ordered and
                                    // Created fall back to a default DateTime when the order is
                                    // missing or the SQL year name is null.
                                    Active = c.Active,
                                    TransactionId = c.InvoiceData.Order.Id,
                                    ChargeId = c.Id,
                                    CptDescription = c.CptCode == null ? (c.CaseService != null ? c.CaseService.Code : "") : c.CptCode.Description,
                                    Ordered = (c.InvoiceData.Order != null && SqlFunctions.DateName("year", c.InvoiceData.Order.OrderDate) != null) ? c.InvoiceData.Order.OrderDate : new DateTime(),
                                    Created = (c.InvoiceData.Order.CreatedDate != null && SqlFunctions.DateName("year", c.InvoiceData.Order.CreatedDate) != null) ? c.InvoiceData.Order.CreatedDate : new DateTime(),
                                    StatusID = c.InvoiceData.Order.Id,
                                    CaseId = c.CaseId,
                                    AccessionNumber = c.Case.AccessionNumber,
                                    HasBeenPosted = c.HasBeenPosted,
                                    c.CptCodeFee.CptCodeId,
                                    CasePrice = c.CaseBasePrice,
                                    InvoiceType = c.InvoiceType,
                                    Created2 = c.InvoiceData.Order.CreatedDate
                                });

            // The query runs here; the mapping below formats Ordered and Created with the short
            // date pattern "d", sets Units to 1 and Price to the case base price, and uses the
            // order id as TransactionId, StatusID and ParentId.
            var charges = resultCharge.ToList();
            return charges.Select(t => new CaseChargeInvoiceJoin()
            {
                Charge = new ChargeClientPatientDTO
                {
                    Active = t.Active,
                    TransactionId = t.TransactionId,
                    ChargeId = t.ChargeId,
                    CptDescription = t.CptDescription,
                    Ordered = t.Ordered.ToString("d"),
                    Created = t.Created.ToString("d"),
                    StatusID = t.StatusID,
                    CaseId = t.CaseId,
                    ParentId = t.TransactionId,
                    AccessionNumber = t.AccessionNumber?.ToString() ?? String.Empty,
                    Type = t.StatusID == (int)LISConstants.TRANSACTION_STATUS.AC_NEW ? LISConstants.TRANSACTION_STATUS_DESC.AC_NEW : string.Empty,
                    HasBeenPosted = t.HasBeenPosted,
                    Status = t.StatusID != (int)LISConstants.TRANSACTION_STATUS.AC_POSTED ? t.StatusID : (int)LISConstants.TRANSACTION_STATUS.OP_POSTED,
                    StatusName = (t.StatusID != (int)LISConstants.TRANSACTION_STATUS.AC_POSTED) ? Enum.GetName(typeof(LISConstants.TRANSACTION_STATUS), t.StatusID) : (LISConstants.TRANSACTION_STATUS_DESC.OP_POSTED),
                    CptCodeId = t.CptCodeId,
                    CasePrice = t.CasePrice,
                    InvoiceType = t.InvoiceType,
                    Created2 = t.Created2,
                    Units = 1,
                    Price = t.CasePrice
                },
                CaseId = t.CaseId,
                AccessionNumber = t.AccessionNumber,
                AccessionCreated = t.Created,
                HasBeenPosted = t.HasBeenPosted
            }).ToList();
        }

        /// <summary>
        /// Finds accession cases whose code contains filterCriteria, one row per pairing of an
        /// order test with a case of the same order, newest accession ids first and capped at
        /// DIV_ITEM_COUNT rows.
        /// </summary>
        public IQueryable<AccessionResult> GetAccessions(string filterCriteria)
        {
            // Kept cases must be active on active orders, accessioned by test or by kit with a
            // billed price, billed as patient, volume client or unset, and past
            // SAMPLE_ALIQUOT_COLLECTED.
            var query = (from mao in Context.M2MOrderTests
                         join o in Context.Orders on mao.OrderId equals o.Id
                         join c in Context.Cases on o.Id equals c.OrderId
                         where o.Active && c.Active && (c.AccessionMode == AccessionMode.CASE_BY_TEST ||
                              (c.AccessionMode == AccessionMode.CASE_BY_KIT && c.BilledPrice != null)) &&
                              (c.BillingType == null || c.BillingType == BillingType.PATIENT || c.BillingType == BillingType.VOLUME_CLIENT) // Patient or Client Invoice
                         && AccessionStatusRules.Beyond(c.CaseStatusId, AccessionStatus.SAMPLE_ALIQUOT_COLLECTED)
                         && c.Code.Contains(filterCriteria)

                         // Accession
                         select new AccessionResult
                         {
                             // ClientId is -1 when the order has no patient client.
                             AccessionId = c.Id,
                             OrderTransactionId = o.Id,
                             OrderCode = o.CodeValue,
                             PatientId = o.PatientId,
                             PatientLastName = o.PatientLastName,
                             PatientFirstName = o.PatientFirstName,
                             ShippingLocation = c.ShippingLocation.Name,
                             ClientId = (o.PatientClientId.HasValue) ? o.PatientClientId.Value : -1,

                             // Test
                             M2MOrderTestId = mao.Id,
                             TestId = mao.TestId,
                             TestCode = mao.Test.Name,
                         });

            // The cap applies after sorting, so only the newest matches are returned.
            query = query.OrderByDescending(t => t.AccessionId).Take(DIV_ITEM_COUNT);

            return query;
        }

        /// <summary>
        /// Uses the same paging and id rules as FindAll (skip is the page's end offset, id wins
        /// over ids, exceptIds apply last), but always includes Client and the order's tests with
        /// their outsources; no active filter is applied.
        /// </summary>
        public IQueryable<BillingInvoicePatient> FindAllWithInvoiceData(int? id = null, int[] ids = null, int[] exceptIds = null, int? take = null, int? skip = null)
        {
            if (take.HasValue && skip.HasValue)
            {
                throw new InvalidOperationException("'take' and 'skip' parameters cannot have a value at the same time");
            }

            var query = Context.BillingInvoicePatients
                .Include(t => t.Client)
                .Include(t => t.Order.Tests.Select(t2 => t2.Outsources));

            if (id != null)
            {
                query = query.Where(t => t.Id == id);
            }
            else if (ids != null)
            {
                query = query.Where(t => ids.Contains(t.Id));
            }

            if (exceptIds != null)
            {
                query = query.Where(t => exceptIds.Contains(t.Id) == false);
            }

            if (skip != null)
            {
                query = query.OrderByDescending(t => t.CreatedDate).Skip(skip.Value - DIV_ITEM_COUNT).Take(DIV_ITEM_COUNT);
            }
            else if (take != null)
            {
                query = query.OrderByDescending(t => t.CreatedDate).Take(take.Value);
            }

            return query;
        }

        /// <summary>
        /// Delegates to FindInvoicesByGridFilters with the same options.
        /// </summary>
        public IQueryable<InvoiceClientPatientDTO> FindInvoiceItems(GridFilterOptions parameters)
        {
            IQueryable<InvoiceClientPatientDTO> query;

            query = FindInvoicesByGridFilters(parameters);

            return query;
        }

        /// <summary>
        /// Removes additional-fee and travel-fee order links for one charge; these batch deletes
        /// run in the database immediately, without waiting for SaveChanges.
        /// </summary>
        public void DeleteFeeByChargeId(int chargeId)
        {
            Context.M2MBillingAditionalFeeOrders.Where(x => x.ChargeId == chargeId).Delete();
            Context.M2MBillingTravelFeeOrders.Where(x => x.ChargeId == chargeId).Delete();
        }

        /// <summary>
        /// Removes third-party billing data for one 3P invoice id: hard-deletes details, data rows
        /// and related charges, then soft-deletes the 3P invoice and its data record.
        /// </summary>
        public void DeleteFrom3PBillingById(int Id)
        {
            // Details go before their data rows because this filter reaches them through
            // D3PBillingData; with the data rows deleted first, it would match nothing.
            Context.D3PBillingDetails.Where(d => d.D3PBillingData.BillingInvoiceData3PId == Id).Delete();
            Context.D3PBillingDatas.Where(d => d.BillingInvoiceData3PId == Id).Delete();
            DeleteChargeFeeByBillingId(Id);
            ExtendedDeleteByInvoice3P(Id);
            // This save commits remaining tracked changes; the batch deletes above have already
            // run in the database.
            Context.SaveChanges();
        }

        /// <summary>
        /// Soft-deletes the 3P invoice with this id and then its Data3P record, saving after each
        /// flag; an unknown id changes nothing.
        /// </summary>
        public void ExtendedDeleteByInvoice3P(int Id)
        {
            var invoices = Context.Invoice3Ps.Where(t => t.Id == Id).ToList();
            foreach (var invoice in invoices)
            {
                invoice.Active = false;
                Context.SaveChanges();
                invoice.Data3P.Active = false;
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// For each invoice data linked to this 3P billing id, deletes its case charges, and when a
        /// charge points at a clone, the clone row as well.
        /// </summary>
        public void DeleteChargeFeeByBillingId(int BillingId)
        {
            var billingdata = Context.BillingInvoiceData.Where(d => d.InvoiceData3PId == BillingId).ToList();
            foreach (var billdata in billingdata)
            {
                var billingCaseCharges = Context.BillingCaseCharges.Where(d => d.InvoiceDataId == billdata.Id).ToList();
                foreach (var billingCaseCharge in billingCaseCharges)
                {
                    // A charge with a clone first has its clone reference cleared and saved, so
                    // the row no longer points at the clone; then all charges of that invoice data
                    // and the former clone are batch-deleted.
                    if (billingCaseCharge.Clone != null && billingCaseCharge.CloneId != null)
                    {
                        billingCaseCharge.Clone = null;
                        int? cloneid = billingCaseCharge.CloneId;
                        billingCaseCharge.CloneId = null;
                        Context.SaveChanges();
                        Context.BillingCaseCharges.Where(x => x.InvoiceDataId == billdata.Id).Delete();
                        Context.BillingCaseCharges.Where(x => x.Id == cloneid).Delete();
                    }
                    else
                    {
                        Context.BillingCaseCharges.Where(x => x.Id == billingCaseCharge.Id).Delete();
                    }
                }
            }
            // Final save for tracked changes; the batch deletes above have already run.
            Context.SaveChanges();
        }
    }
}
