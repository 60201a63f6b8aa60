/*
 * Holds a client account: identity and contact fields, two addresses, billing and type settings,
 * and report flags. It also keeps an optional physician and bill-to client, business hours, and
 * many collections that link rules, units, tests, patients, orders and billing data to it. The
 * primary address requires a ZipCodeId, while the other address is built from nullable country,
 * state, city and ZIP keys. Salesmen and employees are reached through link entities, and tests
 * appear in three separate collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients
{
    public class Client : LISEntity, ICoded, IDocumentable
    {
        /// <summary>
        /// Creates BusinessHours here, so a newly built client starts with a TimeRange instead of
        /// null.
        /// </summary>
        public Client() : base()
        {
            BusinessHours = new TimeRange();
        }
        #region Client Properties
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(50)]
        public string Name { get; set; }
        [MaxLength(100)]
        public string Address { get; set; }
        [MaxLength(50)]
        public string OtherName { get; set; }
        [MaxLength(100)]
        public string OtherAddress { get; set; }
        [MaxLength(21)]
        public string Phone { get; set; }
        [MaxLength(21)]
        public string Fax { get; set; }
        [MaxLength(50)]
        public string Email { get; set; }
        /// <summary>
        /// Rating and NumberOfBeds are plain ints, so an unset value is 0 rather than null.
        /// </summary>
        public int Rating { get; set; }
        public int NumberOfBeds { get; set; }
        /// <summary>
        /// At most nine characters here, while Laboratory allows 50 for FederalId.
        /// </summary>
        [MaxLength(9)]
        public string FederalId { get; set; }
        [MaxLength(15)]
        public string UnknownStateId { get; set; }
        [MaxLength(255)]
        public string WebSite { get; set; }
        /// <summary>
        /// NPI here allows 40 characters, against 50 on Laboratory.
        /// </summary>
        [MaxLength(40)]
        public string NPI { get; set; }
        public bool PhlebotomyService { get; set; }
        public float PerDiemRate { get; set; }
        public bool WebAccess { get; set; }
        public string RequisitionsComment { get; set; }
        public string OrderEntryAlert { get; set; }
        public string StatementsComment { get; set; }
        public string InvoicesComment { get; set; }
        public string OtherComment { get; set; }
        // result

        public bool ResultFlag { get; set; }
        /// <summary>
        /// Each of these report flags is stored independently, and none of them depends on
        /// ResultFlag in this class.
        /// </summary>
        public bool EpidemiologyByCultureTypeSummary { get; set; }
        public bool BacterialIncidenceByOrganism { get; set; }
        public bool OrganismsSensitiveToAntibiotics { get; set; }
        public bool OrganismsResistantToAntibiotics { get; set; }
        public bool MultiDrugResistantOrganisms { get; set; }
        public bool IncidenceOfInfectionByOrganism { get; set; }
        public bool MicrobiologySummary { get; set; }
        public bool BacterialIncidence { get; set; }
        public bool BacterialIncidenceSummary { get; set; }
        public bool EpidemiologyByCultureType { get; set; }
        public bool InfectionRate { get; set; }

        /// <summary>
        /// DefaultBillTo and Type are non-nullable enums, so a client with neither set takes each
        /// enum's zero value.
        /// </summary>
        public BillingType DefaultBillTo { get; set; }
        public ClientType Type { get; set; }
        public bool Blocked { get; set; }
        /// <summary>
        /// Unlike the other address, the primary ZipCodeId is a plain int, so it cannot be null.
        /// The primary address also has no separate country, state or city key.
        /// </summary>
        public int ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        [MaxLength(4)]
        public string ZipCodeExtra{ get; set; }
        /// <summary>
        /// The other address is fully optional: each key is nullable and set independently.
        /// </summary>
        public int? OtherCountryId { get; set; }
        public virtual Country OtherCountry { get; set; }
        public int? OtherStateId { get; set; }
        public virtual State OtherState { get; set; }
        public int? OtherCityId { get; set; }
        public virtual City OtherCity { get; set; }
        public int? OtherZipCodeId { get; set; }
        public virtual ZipCode OtherZipCode { get; set; }
        [MaxLength(4)]
        public string OtherZipCodeExtra { get; set; }
        public int? PhysicianId { get; set; }
        public virtual Physician Physician { get; set; }
        /// <summary>
        /// BillTo points to another Client row, making Client reference itself; a null BillToId
        /// leaves it unset.
        /// </summary>
        public int? BillToId { get; set; }
        public virtual Client BillTo { get; set; }
        public TimeRange BusinessHours { get; set; }
        public override string ToString() => Name;
        #endregion

        #region Entity Properties
        public virtual ICollection<ReportRule> ReportRules { get; set; }
        public virtual ICollection<CancellationRule> CancellationRules { get; set; }
        public virtual ICollection<Unit> Units { get; set; }
        public virtual ICollection<Destination> Destinations { get; set; }
        /// <summary>
        /// CommonlyUsedTests, ConfidentialTests and ResultEntryTests all hold Test but are separate
        /// relationships, so the same test can appear in any of them.
        /// </summary>
        public virtual ICollection<OrderEntry.Tests.Test> CommonlyUsedTests { get; set; }

        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Physician> Physicians { get; set; }
        /// <summary>
        /// Holds link rows rather than Salesman objects, and each row carries the commission for
        /// this client.
        /// </summary>
        public virtual ICollection<M2MClientSalesman> Salesmen { get; set; }
        /// <summary>
        /// Archive.PricingRule and BillingPriceRule are distinct types, held here and in PriceRules
        /// as separate collections.
        /// </summary>
        public virtual ICollection<Archive.PricingRule> PricingRules { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<CallRule> CallRules { get; set; }

        public virtual ICollection<M2MClientIntegrationPeer> IntegrationPeers { get; set; }
        public virtual ICollection<ClientBillingComment> BillingComments { get; set; }
        public virtual ICollection<PatientBill> PatientBills { get; set; }
        /// <summary>
        /// Employees are reached through M2MClientEmployee link rows rather than directly.
        /// </summary>
        public virtual ICollection<M2MClientEmployee> Employees { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<Test> ConfidentialTests { get; set; }

        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<Test> ResultEntryTests { get; set; }
        public virtual ICollection<BillingPriceRule> PriceRules { get; set; }
        #endregion
    }
}
