/*
 * Copies the billing and insured-party fields of an archived invoice order into a flat object with
 * settable properties. The bill type and payer references are reduced to their names. Each Has
 * property then reports whether its field holds a value, so callers can test presence without null
 * checks of their own.
 */
using System;

namespace App.Billing
{

    class InvoiceBillingSnapshot
    {
        /// <summary>
        /// Leaves every string and nullable field null, so each Has flag reads false until the
        /// caller sets the matching property.
        /// </summary>
        public InvoiceBillingSnapshot()
        {
        }

        /// <summary>
        /// Reads the order once: strings and nullable values are copied by value, so later changes
        /// to the order do not reach this snapshot.
        /// </summary>
        public InvoiceBillingSnapshot(MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceOrder invoiceOrder)
        {
            // A missing bill type or payer becomes an empty string rather than a dereference of
            // null. HasBillType and HasPayer read false in that case, and also when the referenced
            // name is itself null or empty.
            BillType = invoiceOrder.BillType != null ? invoiceOrder.BillType.Name : "";
            Payer = invoiceOrder.Payer != null ? invoiceOrder.Payer.Name : "";
            // The remaining fields are copied without checks, so a null on the order stays null
            // here.
            InsuranceId = invoiceOrder.InsuranceId;
            InsurancePlan = invoiceOrder.InsurancePlan;
            InsuranceGroupId = invoiceOrder.InsuranceGroupId;
            InsuredGender = invoiceOrder.InsuredGender;
            InsuredFirstName = invoiceOrder.InsuredFirstName;
            InsuredLastName = invoiceOrder.InsuredLastName;
            InsuredMiddleName = invoiceOrder.InsuredMiddleName;
            InsuredAddress = invoiceOrder.InsuredAddress;
            InsuredZipCodeId = invoiceOrder.InsuredZipCodeId;
            InsuredZipCodeExtra = invoiceOrder.InsuredZipCodeExtra;
            InsuredCityId = invoiceOrder.InsuredCityId;
            InsuredStateId = invoiceOrder.InsuredStateId;
            InsuredCountryId = invoiceOrder.InsuredCountryId;
            InsuredBirthDate = invoiceOrder.InsuredBirthDate;
            InsuredRelationship = invoiceOrder.InsuredRelationship;
            InsuredPhone = invoiceOrder.InsuredPhone;
            PrimaryPhysicianId = invoiceOrder.PrimaryPhysicianId;
            CollectionDate = invoiceOrder.CollectionDate;
            BillingSatatus = invoiceOrder.Status;
        }
        public string BillType { get; set; }

        public string Payer { get; set; }
        public string InsuranceId { get; set; }
        public string InsurancePlan { get; set; }
        public string InsuranceGroupId { get; set; }
        public string InsuredGender { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredMiddleName { get; set; }
        public string InsuredAddress { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public string InsuredZipCodeExtra { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredStateId { get; set; }

        public int? InsuredCountryId { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public string InsuredRelationship { get; set; }
        public string InsuredPhone { get; set; }
        public int? PrimaryPhysicianId { get; set; }
        public DateTime? CollectionDate { get; set; }

        /// <summary>
        /// Takes the order's Status. It has no Has counterpart: as a non-nullable enum it always
        /// holds a value.
        /// </summary>
        public MIVITIX.Core.Shared.Enums.InvoiceBillingStatus BillingSatatus { get; set; }
        /// <summary>
        /// Null and "" both count as absent, but whitespace-only text such as " " counts as
        /// present.
        /// </summary>
        public bool HasBillType => !string.IsNullOrEmpty(BillType);
        public bool HasPayer => !string.IsNullOrEmpty(Payer);
        public bool HasInsuranceId => !string.IsNullOrEmpty(InsuranceId);
        public bool HasInsurancePlan => !string.IsNullOrEmpty(InsurancePlan);
        public bool HasInsuranceGroupId => !string.IsNullOrEmpty(InsuranceGroupId);
        public bool HasInsuredGender => !string.IsNullOrEmpty(InsuredGender);
        public bool HasInsuredFirstName => !string.IsNullOrEmpty(InsuredFirstName);
        public bool HasInsuredLastName => !string.IsNullOrEmpty(InsuredLastName);
        public bool HasInsuredMiddleName => !string.IsNullOrEmpty(InsuredMiddleName);
        public bool HasInsuredAddress => !string.IsNullOrEmpty(InsuredAddress);
        /// <summary>
        /// Nullable IDs and dates count as present whenever they are set, even to 0 or
        /// DateTime.MinValue.
        /// </summary>
        public bool HasInsuredZipCodeId => InsuredZipCodeId.HasValue;
        public bool HasInsuredZipCodeExtra => !string.IsNullOrEmpty(InsuredZipCodeExtra);
        public bool HasInsuredCityId => InsuredCityId.HasValue;
        public bool HasInsuredStateId => InsuredStateId.HasValue;

        public bool HasInsuredCountryId => InsuredCountryId.HasValue;
        public bool HasInsuredBirthDate => InsuredBirthDate.HasValue;
        public bool HasInsuredRelationship => !string.IsNullOrEmpty(InsuredRelationship);
        public bool HasInsuredPhone => !string.IsNullOrEmpty(InsuredPhone);
        public bool HasPrimaryPhysicianId => PrimaryPhysicianId.HasValue;
        public bool HasCollectionDate => CollectionDate.HasValue;

    }
}
