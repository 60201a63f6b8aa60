using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    /// <summary>
    /// DAO class for Invoice Insurance
    /// </summary>
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Builds travel-fee charges for each invoice from the given fee-to-order links and appends
        /// them to the invoice DTOs.
        /// </summary>
        public void AddTravelFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices,
            IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            // The fee rows are loaded once into an array so every invoice in the loop reuses them
            // instead of querying again.
            var travelFeesIds = travelFees.Select(t => t.TravelFeeId);
            var travelFeesData = _context.GetRepository<BillingTravelFee>().GetById(travelFeesIds, false, 1000).ToArray();

            foreach (var invoice in invoices)
            {
                // This projection is lazy, so it is re-run for every invoice. Units come from the
                // matching travelFees entry, and SingleOrDefault throws if two entries share a
                // TravelFeeId.
                var fees = travelFeesData.Select(t => new
                { 
                    Name = t.Name,
                    Id = t.Id,
                    Price = t.CptCode?.Price ?? decimal.Zero,
                    Code = t.CptCode?.Code ?? string.Empty,
                    CptCodeId = t.CptCode?.Id,
                    Units = travelFees.SingleOrDefault(tr => tr.TravelFeeId == t.Id).BillingUnits
                });

                foreach (var fee in fees)
                {
                    // A fee whose id already appears in the invoice charges is skipped, so calling
                    // this twice on the same invoices adds each travel fee only once.
                    if (!invoice.Charges.Any(t => t.ChargeId == fee.Id))
                    {
                        // The charge is only added to the in-memory DTO with Adding set. Nothing
                        // is written to the database here. OrderId takes the invoice id and Parent
                        // links back to the invoice.
                        var charge = new ChargeInsuranceDTO()
                        {
                            Adding = true,
                            Price = fee.Price,
                            ChargeId = fee.Id,
                            ChargeType = BillingCharge.TravelFee,
                            NumberOfUnits = fee.Units,
                            Active = true,
                            Charge = fee.Name,
                            ChargeStatus = BillingChargeStatus.ReadyToReview,
                            CptCode = fee.Code,
                            CptCodeId = fee.CptCodeId,
                            OrderId = invoice.Id,
                            Parent = invoice,
                            Amount = fee.Price
                        };

                        // Charges.Add mutates the caller's invoice objects, so the caller sees the
                        // new charges without any return value.
                        invoice.Charges.Add(charge);
                    }
                }
            }
        }

        /// <summary>
        /// Sets one status on every invoice found for the ids and saves them together.
        /// </summary>
        public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
        {
            var invoices = _context.GetRepository<BillingInvoiceInsurance>().GetById(invoiceIds, false, 1000);

            foreach (var invoice in invoices)
            {
                invoice.Status = status;
                // Each loaded invoice is marked for update before the single bulk commit.
                _context.Update(invoice);
            }

            // One commit after the loop writes all changes together. An empty id list changes
            // nothing.
            _context.BulkCommit();
        }

        /// <summary>
        /// Get all invoices ids by invoice statuses
        /// </summary>
        /// <param name="status">An array of BillingInvoiceStatus</param>
        /// <returns>An IEnumerable of id type int</returns>
        public IEnumerable<int> GetInvoicesIdsByStatus(BillingInvoiceStatus[] status)
        {
            // An empty status array matches no invoices and returns no ids.
            return GetIds(t => status.Contains(t.Status));
        }

        /// <summary>
        /// Get the ids with the specified condition in the selector
        /// </summary>
        /// <param name="predicate">The selector of invoices based on a condition</param>
        /// <returns>An IEnumerable of id type int</returns>
        private IEnumerable<int> GetIds(
            System.Linq.Expressions.Expression<Func<BillingInvoiceInsurance, bool>> predicate)
        {
            // The ids are materialized here so the query runs once, not each time the result is
            // enumerated.
            return GetAll()
                .Where(predicate)
                .Select(t => t.Id)
                .ToArray();
        }

        /// <summary>
        /// Loads the invoices chunk by chunk, sets the EDI status on each, and then commits once
        /// for all chunks.
        /// </summary>
        public void SetInvoiceEDIStatus(IEnumerable<int> invoiceIds, BillingInvoiceEDIStatus status)
        {
            // The ids are split into chunks and each chunk is loaded with its own query, so the
            // list passed to GetById stays bounded however many ids arrive.
            foreach (var invoice in invoiceIds.Split()
                         .SelectMany(chunkIds => _context.GetRepository<BillingInvoiceInsurance>().GetById(chunkIds, false, 1000)))
            {
                invoice.EDIStatus = status;
            }
            // The commit runs only after every chunk has been loaded and changed, so all chunks
            // are saved in one call.
            _context.BulkCommit();
        }

        /// <summary>
        /// Get the base information of invoices divide in chunks of 1000
        /// </summary>
        /// <param name="invoiceIds">A list of invoice ids</param>
        /// <returns>A collection of InvoiceBaseEdiDTO</returns>
        public List<InvoiceBaseEdiDTO> GetInvoiceBaseEdiDtoByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Each chunk becomes its own no-tracking query and the results are concatenated. An id
            // with no invoice yields no row rather than an error.
            return invoiceIds.Split()
                .SelectMany(chunkIds => GetAllWithNoTracking().Where(t => chunkIds.Contains(t.Id))
                    .Select(t => new InvoiceBaseEdiDTO
                    {
                        Id = t.Id,
                        Code = t.Code,
                        Bank = t.Bank.Name,
                        Account = t.Account.Name,
                        CheckNumber = t.CheckNumber,
                        PaymentMethod = t.PaymentMethod,
                        CreatedAt = t.CreatedAt,
                        IsCorporate = t.Billing.IsCorporate,
                        IsFacility = t.Billing.IsFacility,
                        IsUB04 = t.Billing.BillType.Format == BillTypeFormat.UB04,
                        IsP = t.Billing.BillType.POS == POS.INN_OtherofficeBuilding,
                        IsI = t.Billing.BillType.TOS == TOS.InsuranceIndemnity,
                        BillingMode = t.Computer.Name,
                        BillingTo = t.Billing.BillTo,
                        BillingFirstName = t.Billing.FirstName,
                        BillingLastName = t.Billing.LastName,
                        BillingCompanyName = t.Billing.CompanyName,
                        BillingCode = t.Billing.Code,
                        BillingGender = t.Billing.Gender,
                        BillingDepartment = t.Billing.Department,
                        BillingDoB = t.Billing.DoB,
                        BillingAddress = t.Billing.Address,
                        BillingAddressExtra = t.Billing.AddressExtra,
                        BillingCity = t.Billing.City.Name,
                        BillingState = t.Billing.State.Name,
                        BillingCountry = t.Billing.Country.Name,
                        BillingZipCode = t.Billing.ZipCode.Code,
                        BillingZipCodeExtra = t.Billing.ZipCodeExtra,
                        BillingContact = t.Billing.Contact,
                        BillingPhone = t.Billing.Phone,
                        BillingPhoneExtra = t.Billing.PhoneExtra,
                        BillingEmail = t.Billing.Email,
                        BillingCountryCode = t.BillingCountryCode,
                        BillingCountryCodeExtra = t.BillingCountryCodeExtra,
                        PatientFirstName = t.Patient.FirstName,
                        PatientLastName = t.Patient.LastName,
                        PatientGender = t.Patient.Gender,
                        PatientAddress = t.Patient.Address,
                        PatientAddressExtra = t.Patient.AddressExtra,
                        PatientCity = t.Patient.City.Name,
                        PatientState = t.Patient.State.Name,
                        PatientCountry = t.Patient.Country.Name,
                        PatientZipCode = t.Patient.ZipCode.Code,
                        PatientZipCodeExtra = t.Patient.ZipCodeExtra,
                        PatientPhone1 = t.Patient.Phone1,
                        PatientPhone1Extra = t.Patient.Phone1Extra,
                        PatientPhone2 = t.Patient.Phone2,
                        PatientPhone2Extra = t.Patient.Phone2Extra,
                        PatientDoB = t.Patient.DoB,
                        PatientCode = t.Patient.Code,
                        PatientPhone1CountryCode = t.Patient.Phone1CountryCode,
                        PatientPhone1ContryCodeExtra = t.Patient.Phone1ContryCodeExtra,
                        PatientPhone2CountryCode = t.Patient.Phone2CountryCode,
                        PatientPhone2ContryCodeExtra = t.Patient.Phone2ContryCodeExtra,
                        PatientSsn = t.Patient.SSN,
                        OrderCode = t.Order.Code,
                        OrderAdmission = t.Order.A,
                        OrderTransfer = t.Order.T,
                        OrderJobId = t.Order.JobId,
                        OrderCollectionDate = t.Order.CollectionDate,
                        OrderCollectionTime = t.Order.CollectionTime,
                        OrderCollectedBy = t.Order.CollectedBy,
                        OrderDate = t.Order.DateCurrent,
                        OrderPregnance = t.Order.Pregnancy,
                        OrderGestationalAge = t.Order.PregnancyGestationalAge,
                        OrderLmp = t.Order.PregnancyLmp,
                        OrderPrimaryCondition = t.Order.PrimaryCondition,
                        OrderSecondaryCondition = t.Order.SecondaryCondition,
                        OrderOtherCondition = t.Order.OtherCondition,
                        OrderPatientSignature = t.Order.PatientSignature,
                        OrderPatientBirthWeight = t.Order.PatientBirthWeight,
                        OrderPatientDischargeDate = t.Order.PatientDischargeDate,
                        OrderPatientMedicalHistory = t.Order.PatientMedicalHistory,
                        OrderPriceCode = t.Order.PriceCode,
                        OrderPriceCodeOverride = t.Order.PriceCodeOverride,
                        OrderPriceFacility = t.Order.PriceFacility,
                        OrderPatientHeight = t.Order.PatientHeight,
                        OrderPatientWeight = t.Order.PatientWeight,
                        OrderRoom = t.Order.PatientRoom,
                        InsurancePlan = t.Order.BillingInformations
                                            .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                            .Billing.InsurancePlan,
                        InsuranceId = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuranceId,
                        InsuranceGroup = t.Order.BillingInformations
                                            .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                            .Billing.InsuranceGroupId,
                        InsuredFirstName = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredFirstName,
                        InsuredLastName = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredLastName,
                        InsuredGender = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuredGender,
                        InsuredRelationship = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredRelationship,
                        InsuredDoB = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuredDoB,
                        InsuredCompanyName = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredCompanyName,
                        InsuredAddress = t.Order.BillingInformations
                                            .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                            .Billing.InsuredAddress,
                        InsuredAddressExtra = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredAddressExtra,
                        InsuredCity = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuredCity.Name,
                        InsuredState = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuredState.Name,
                        InsuredCountry = t.Order.BillingInformations
                                            .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                            .Billing.InsuredCountry.Name,
                        InsuredZipCode = t.Order.BillingInformations
                                            .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                            .Billing.InsuredZipCode.Code,
                        InsuredZipCodeExtra = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredZipCodeExtra,
                        InsuredPhone = t.Order.BillingInformations
                                        .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                        .Billing.InsuredPhone,
                        InsuredPhoneExtra = t.Order.BillingInformations
                                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                                .Billing.InsuredPhoneExtra,
                        WCDiagnosisDate = t.Order.WCDiagnosisDate,
                        WCPriorAuthorizationsNumber = t.Order.WCPriorAuthorizationsNumber,
                        WCNPI = t.Order.WCNPI,
                        WCOther = t.Order.WCOther,
                        WCOtherId = t.Order.WCIdOthers,
                        WCOtherType = t.Order.WCOtherType,
                        WCOtherLastName = t.Order.WCOtherLastName,
                        WCOtherFirstName = t.Order.WCOtherFirstName,
                        WCOtherMiddleIni = t.Order.WCOtherMiddleInitial,
                        WCInjuryDate = t.Order.WCInjuryDate,
                        WCInjuryType = t.Order.WCInjuryType,
                        WCInjuryFacilityType = t.Order.WCInjuryFacilityType,
                        WCInjuryFacilityName = t.Order.WCInjuryFacilityName,
                        WCInjuryPurposeVisit = t.Order.WCInjuryPurposeVisit,
                        WCInjuryAdditionalClaims = t.Order.WCInjuryAdditionalClaims,
                        WCInjuryNatureDate = t.Order.WCInjuryNatureDate,
                        WCInjuryNatureNumber = t.Order.WCInjuryNatureNumber,
                        WCInjuryNatureHospitalized = t.Order.WCInjuryNatureHospitalized,
                        WCInjuryNatureInjuryCause = t.Order.WCInjuryNatureInjuryCause,
                        WCInjuryNatureObjectWhich = t.Order.WCInjuryNatureObjectWhich,
                        WCInjuryNatureDescription = t.Order.WCInjuryNatureDescription,
                        WCInjuryWorkRelated = t.Order.WCInjuryWorkRelated,
                        WCInjuryAutoAccident = t.Order.WCInjuryAutoAccident,
                        WCInjuryOtherAccident = t.Order.WCInjuryOtherAccident,
                        WCInjuryAutoAccidentState = t.Order.WCInjuryAutoAccidentState,
                        HeaderOriginalReferenceNumber = t.Order.HeaderOriginalReferenceNumber,
                        HeaderPayerContactFunctionCode = t.Order.HeaderPayerContactFunctionCode,
                        HeaderPayerContactName = t.Order.HeaderPayerContactName,
                        HeaderPayerContactPhone = t.Order.HeaderPayerContactPhone,
                        HeaderPayerContactFax = t.Order.HeaderPayerContactFax,
                        HeaderPayerContactEmail = t.Order.HeaderPayerContactEmail,
                        HeaderSubscriberEmail = t.Order.HeaderSubscriberEmail,
                        HeaderCompanyCode = t.Order.HeaderCompanyCode,
                        HeaderCompanyName = t.Order.HeaderCompanyName,
                        HeaderCompanyPhone = t.Order.HeaderCompanyPhone,
                        HeaderCompanyPhoneCountryCode = t.Order.HeaderCompanyPhoneCountryCode,
                        HeaderCompanyFax = t.Order.HeaderCompanyFax,
                        HeaderCompanyFaxCountryCode = t.Order.HeaderCompanyFaxCountryCode,
                        HeaderCompanyEmail = t.Order.HeaderCompanyEmail,
                        HeaderCompanyAddress = t.Order.HeaderCompanyAddress,
                        HeaderCompanyCity = t.Order.HeaderCompanyCity.Name,
                        HeaderCompanyState = t.Order.HeaderCompanyState.Name,
                        HeaderCompanyCountry = t.Order.HeaderCompanyCountry.Name,
                        HeaderCompanyZipCode = t.Order.HeaderCompanyZipCode.Code,
                        HeaderCompanyZipCodeExtra = t.Order.HeaderCompanyZipCodeExtra,
                        HeaderReferringPhysicianLastName = t.Order.HeaderReferringPhysicianLastName,
                        HeaderReferringPhysicianFirstName = t.Order.HeaderReferringPhysicianFirstName,
                        HeaderReferringPhysicianNumber = t.Order.HeaderReferringPhysicianNumber,
                        HeaderReferringPhysicianLicenceNumber = t.Order.HeaderReferringPhysicianLicenceNumber,
                        HeaderReferringPhysicianIdQualifier = t.Order.HeaderReferringPhysicianIdQualifier,
                        InvoiceCharges = t.Charges
                            .Select(y => new InvoiceChargeEdiDTO
                            {
                                Id = y.Id,
                                ItemCode = y.ChargeType == BillingCharge.Any ?
                                    y.CptCode.Code :
                                   (y.ChargeType == BillingCharge.Test ?
                                   y.Test.Code : y.ChargeType == BillingCharge.TravelFee ?
                                        y.TravelFee.BillingCode : string.Empty),
                                Price = y.Price,
                                ContractPercentage = y.ContractPercentage,
                                Discount = y.Discount,
                                Modifier1 = y.Modifier1,
                                Modifier2 = y.Modifier2,
                                Modifier3 = y.Modifier3,
                                Modifier4 = y.Modifier4,
                                ModifierPrice1 = y.ModifierPrice1,
                                ModifierPrice2 = y.ModifierPrice2,
                                ModifierPrice3 = y.ModifierPrice3,
                                ModifierPrice4 = y.ModifierPrice4,
                                ModifierDescription1 = y.ModifierDescription1,
                                ModifierDescription2 = y.ModifierDescription2,
                                ModifierDescription3 = y.ModifierDescription3,
                                ModifierDescription4 = y.ModifierDescription4,
                                NumberOfUnits = y.NumberOfUnits,
                                NumberOfUnitsImported = y.NumberOfUnitsImported,
                                Charge = y.ChargeType == BillingCharge.Any ?
                                    y.CptCode.AdministrativeCode :
                                    (y.ChargeType == BillingCharge.Test ?
                                    y.Test.AdditionalCode : y.ChargeType == BillingCharge.TravelFee ? y.TravelFee.AdditionalCode : string.Empty),
                                OrderDate = y.OrderDate,
                                ServicePeriodFrom = y.ServicePeriodFrom,
                                ServicePeriodUntil = y.ServicePeriodUntil,
                                EmergencyIndicator = y.EmergencyIndicator,
                                DiagnosisCodePointer = y.DiagnosisCodePointer,
                                OrderNumber = y.OrderNumber,
                                Comment = y.Comment,
                                PosService = y.PosService,
                                New = y.New
                            }),
                        InvoiceDiagnosis = t.Order.OrderDiagnoses
                            .Where(y => y.Position > 0 && y.Position <= 12 && !y.Deleted && y.Active)
                            .Select(y => new OrderDiagnosisEdiDTO
                            {
                                Id = y.Id,
                                OrderId = y.OrderId,
                                CodeId = y.CodeId,
                                Position = y.Position,
                                Deleted = y.Deleted,
                                Active = y.Active,
                                AddedBy = y.AddedBy,
                                AddedAt = y.AddedAt,
                                DeletedBy = y.DeletedBy,
                                DeletedAt = y.DeletedAt,
                                Code = y.Code.Code
                            })
                    })).ToList();
        }

        /// <summary>
        /// Matches invoices by their own Code, chunked like the id lookups. DoB and Gender are the
        /// insured's values from the first-position, active and not deleted billing information.
        /// They come back null when the order has none, because the projection is translated to
        /// SQL.
        /// </summary>
        public List<InvoiceExtraEdiDTO> GetInvoiceExtraEdiDtoByOrderCodes(IEnumerable<string> codes)
        {
            // Each chunk of codes runs its own query, and the per-chunk results are flattened into
            // one list.
            return codes.Split()
                .SelectMany(orderCodes =>
                    GetAllWithNoTracking()
                        .Where(t => orderCodes.Contains(t.Code))
                        .Select(t => new InvoiceExtraEdiDTO
                        {
                            OrderId = t.Order.Id,
                            OrderCode = t.Order.Code,
                            DoB = t.Order.BillingInformations
                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                .Billing.InsuredDoB,
                            Gender = t.Order.BillingInformations
                                .FirstOrDefault(x => x.Position == BillingInformationPosition.First && x.Active && !x.Deleted)
                                .Billing.InsuredGender
                        })).ToList();
        }

        /// <summary>
        /// Get an IList of InvoiceInsuranceDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the insurance invoices</param>
        /// <returns>An IList of type InvoiceInsuranceDTO</returns>
        public IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds)
        {
            // This reads the orders view without chunking, so all order ids go into a single
            // Contains query. Id and OrderId both hold the view's order id, and IsRequisition is
            // always false.
            var invoices = _context.GetRepository<vwBillingOrders>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .Select(t => new InvoiceInsuranceDTO
                {
                    Id = t.Id,
                    OrderId = t.Id,
                    BillingStatus = t.OrderBillingStatus,
                    Code = t.OrderCode,
                    BillingInfoType = t.OrderBillTo,
                    PatientLastName = t.PatientLastName,
                    PatientFirstName = t.PatientFirstName,
                    PatientDoB = t.PatientDoB,
                    PatientClient = t.Client,
                    PatientRoom = t.Room,
                    OrderDateCurrent = t.OrderDate,
                    CollectionDate = t.OrderCollectionDate,
                    Active = t.Active,
                    IsRequisition = false,
                    Tests = t.TestNames,
                    PatientID = t.PatientId,
                    Physicians = t.OrderingPhysicians,
                    OrderStatus = t.OrderStatus,
                    ClientId = t.ClientId,
                    JobStatus = t.OrderStatusJob,
                    PatientUnit = t.Unit,
                    PatientGender = t.PatientGender,
                    PatientPhone = t.PatientPhone,
                    InjuryDate = t.InjuryDate,
                    PatientCode = t.PatientCode,
                    ZipCodeExtra = t.PatientZipCodeExtra,
                    ZipCode = t.PatientZipCode,
                    BillingMode = t.BillingSystemStatus,
                    Employer = t.CollectedBy
                }).ToList();

            // The list is already materialized, so the caller gets a detached snapshot of the view
            // rows.
            return invoices;
        }

        /// <summary>
        /// Get an IList of BasicBillingInfoDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the billing information</param>
        /// <returns>An IList of type BasicBillingInfoDTO</returns>
        public IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds)
        {
            // Only active, first-position billing information is read, so an order without one is
            // absent from the result. BillTo is always Institution regardless of the stored
            // bill-to.
            List<BasicBillingInfoDTO> orderBillingInformation = _context.GetRepository<M2MOrderBillingInformation>()
                .GetActives()
                .Where(t => orderIds.Contains(t.OrderId))
                .Where(t => t.Position == BillingInformationPosition.First)
                .Select(t => new BasicBillingInfoDTO
                {
                    OrderId = t.OrderId,
                    BillTo = BillingType.Institution,
                    BillType = new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO
                    {
                        Id = t.Billing.BillTypeId,
                        Name = t.Billing.BillType.Name
                    },
                    BillTypeFormat = t.Billing.BillType.Format,
                    BillTypePos = t.Billing.BillType.POS,
                    BillTypeTos = t.Billing.BillType.TOS,
                    Payer = t.Billing.PayerId != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO
                    {
                        Id = t.Billing.Payer.Id,
                        Name = t.Billing.Payer.Name
                    } : null,
                    requiredInfoId = t.Billing.PayerId != null ? t.Billing.Payer.RequiredInfoId : t.Billing.BillType.RequiredInfoId,
                    PayerIsRequired = t.Billing.BillType.MultiplePayer,
                    InsurancedID = t.Billing.InsuranceId,
                    InsuranceGroup = t.Billing.InstanceGroupId,
                    InsuredGender = t.Billing.InsuredGender,
                    RelationshipToInsured = t.Billing.InsuredRelationship,
                    InsurancPlan = t.Billing.InsurancePlan,
                    BillTypeMultiPayer = t.Billing.BillType.MultiplePayer,
                    InsuranceAddress = t.Billing.InsuredAddress,
                    InsuranceCity = t.Billing.InsuredCity.Name,
                    InsuranceState = t.Billing.InsuredState.Name,
                    InsuranceZipCode = t.Billing.InsuredZipCode.Code,
                    InsuranceZipCodeExtra = t.Billing.InsuredZipCodeExtra
                }).ToList();

            // Distinct, non-null required-info ids let all RequiredInfo rows load in one query
            // instead of one per order.
            var requiredInfoIds = orderBillingInformation.Select(t => t.requiredInfoId).Distinct().Where(t => t.HasValue).ToArray();

            var requiredInfo = _context.GetRepository<RequiredInfo>().GetAll(false)
                .Where(t => requiredInfoIds.Contains(t.Id)).ToList();

            foreach (var item in orderBillingInformation)
            {
                // An order whose required info is missing or not set gets an empty RequiredInfo,
                // so requiredInfo is never null for callers.
                var reqInfo = requiredInfo.SingleOrDefault(t => t.Id == item.requiredInfoId) ?? new RequiredInfo();
                item.requiredInfo = reqInfo;
            }


            return orderBillingInformation;
        }


        /// <summary>
        /// Get an IList of OrderingPhysicianDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the ordering phisicians</param>
        /// <returns>An IList of type OrderingPhysicianDTO</returns>
        public IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds)
        {
            // Yields one row per physician on each order, and orders with no physicians add no
            // rows. Name is built as "LastName, FirstName", for example "Smith, Ann".
            var physicians = _context.GetRepository<Order>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .SelectMany(o => o.Physicians.Select(p =>
                    new OrderingPhysicianDTO
                    {
                        OrderId = o.Id,
                        Id = p.Id,
                        Code = p.Code,
                        Name = p.LastName + ", " + p.FirstName
                    })).ToList();

            return physicians;
        }

        /// <summary>
        /// Get an IList of CaseOrderDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the cases</param>
        /// <returns>An IList of type CaseOrderDTO</returns>
        public IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds)
        {
            // Only cases with HoldBilling set are returned, so the result lists the orders whose
            // billing is on hold, one row per holding case.
            var cases = _context.GetRepository<Order>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .SelectMany(o => o.Cases.Where(x => x.HoldBilling), (o, x) => new CaseOrderDTO
                {
                    Id = x.Id,
                    CaseCode = x.Code,
                    OrderId = o.Id
                })
                .ToList();

            return cases;
        }

        /// <summary>
        /// Get the charge list of the orderIds
        /// </summary>
        /// <param name="orderIds">An IEnumerable of the order ids</param>
        /// <param name="reCalculate">Indicate if the charges will be recalculate based on the contract</param>
        /// <returns>An IList of type ChargeInsuranceDTO</returns>
        public IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            // The ids are materialized once so the recalculation and the read below do not
            // enumerate the caller's sequence twice.
            var idsArray = orderIds as int[] ?? orderIds.ToArray();

            if (reCalculate)
            {
                // Recalculation runs before the read so the returned charges reflect the
                // regenerated ones.
                _daoCharge.CreateChargesBySp(idsArray.ToList());
            }

            // False selects the normal ordering. GetInsuranceChargesManualMode passes true for
            // manual mode.
            return GetCharges1(idsArray, false);
        }

        /// <summary>
        /// Get the charge list of the orderIds order by manual mode
        /// </summary>
        /// <param name="orderIds">An IEnumerable of the order ids</param>
        /// <param name="reCalculate">Indicate if the charges will be recalculate based on the contract</param>
        /// <returns>An IList of type ChargeInsuranceDTO</returns>
        public IList<ChargeInsuranceDTO> GetInsuranceChargesManualMode(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            // The ids are materialized once here for the same reason as in GetInsuranceCharges.
            var idsArray = orderIds as int[] ?? orderIds.ToArray();

            if (reCalculate)
            {
                // When requested, charges are regenerated first so the manual-mode read sees them.
                _daoCharge.CreateChargesBySp(idsArray.ToList());
            }

            // True is the only difference from GetInsuranceCharges and selects the manual-mode
            // ordering.
            return GetCharges1(idsArray, true);
        }
    }
}
