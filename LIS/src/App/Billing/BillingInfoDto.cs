/*
 * Holds one invoice's billing data for editing: the insured person, plan and address fields, a
 * rendering provider, service facility settings and the orders. It also keeps baseline copies so
 * it can tell what was edited. The caller loads the values, then calls UpdateCheckSum and sets the
 * Source properties so the current state becomes the baseline. After edits, HasAnyChanges combines
 * four separate checks: a checksum over the insured and plan fields, the first order's collection
 * date, the rendering provider's own flag, and a direct comparison of the service facility values
 * with their Source copies.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LIS.Express.ViewModels.Transactions.Insurance;
namespace App.Billing
{
    internal class BillingInfoDto : LISDTO
    {
        private int invoiceId;
        private int orderId;
        /// <summary>
        /// Baseline for the first order's collection date; IsOrderCollectionDateChanged compares it
        /// against FirstOrderCollectionDate.
        /// </summary>
        private System.Nullable<System.DateTime> orderCollectionDateSource;
        private int patientId;
        private string billType;
        private string payer;
        private string insuranceId;
        private string insurancePlan;
        private string instanceGroupId;
        private string insuredLastName;
        private string insuredFirstName;
        private string insuredMiddleName;
        private string insuredGender;
        private string insuredRelationship;
        private string insuredAddress;
        private string insuredZipCodeExtra;
        private System.Nullable<int> insuredCityId;
        private System.Nullable<int> insuredStateId;
        private System.Nullable<int> insuredZipCodeId;
        private System.Nullable<int> insuredCountryId;
        private string insuredPhone;
        private System.Nullable<System.DateTime> insuredBirthDate;
        private InsuranceRequiredInfo requiredInfo;
        private RenderingProvider renderingProvider;
        private System.Nullable<int> serviceFacilityPhysicianId;
        private System.Nullable<int> serviceFacilityLabId;
        private decimal referenceLabCost;
        /// <summary>
        /// These three Source fields are the baseline copies of the service facility physician, lab
        /// and reference lab cost that HasServiceFacilityChanges compares against; nothing in this
        /// class fills them, so the loader must set them.
        /// </summary>
        private System.Nullable<int> serviceFacilityPhysicianIdSource;
        private System.Nullable<int> serviceFacilityLabIdSource;
        private decimal referenceLabCostSource;
        /// <summary>
        /// Only the first element is read or written through FirstOrderCollectionDate; the list may
        /// be null or empty.
        /// </summary>
        private System.Collections.Generic.IList<LIS.Express.ViewModels.Transactions.Insurance.QuickEditOrderDTO> orders;
        /// <summary>
        /// Stored checksum baseline, reached only through billingInfoCheckSum; it stays null until
        /// UpdateCheckSum runs.
        /// </summary>
        private string checkSum;
        public BillingInfoDto() { }
        public int InvoiceId
        {
            get
            {
                return invoiceId;
            }

            set
            {
                invoiceId = value;
            }
        }
        public int OrderId
        {
            get
            {
                return orderId;
            }

            set
            {
                orderId = value;
            }
        }
        public System.Nullable<System.DateTime> OrderCollectionDateSource
        {
            get
            {
                return orderCollectionDateSource;
            }

            set
            {
                orderCollectionDateSource = value;
            }
        }
        public int PatientId
        {
            get
            {
                return patientId;
            }

            set
            {
                patientId = value;
            }
        }
        public string BillType
        {
            get
            {
                return billType;
            }

            set
            {
                billType = value;
            }
        }
        public string Payer
        {
            get
            {
                return payer;
            }

            set
            {
                payer = value;
            }
        }
        public string InsuranceId
        {
            get
            {
                return insuranceId;
            }

            set
            {
                insuranceId = value;
            }
        }
        public string InsurancePlan
        {
            get
            {
                return insurancePlan;
            }

            set
            {
                insurancePlan = value;
            }
        }
        public string InstanceGroupId
        {
            get
            {
                return instanceGroupId;
            }

            set
            {
                instanceGroupId = value;
            }
        }
        public string InsuredLastName
        {
            get
            {
                return insuredLastName;
            }

            set
            {
                insuredLastName = value;
            }
        }
        public string InsuredFirstName
        {
            get
            {
                return insuredFirstName;
            }

            set
            {
                insuredFirstName = value;
            }
        }
        public string InsuredMiddleName
        {
            get
            {
                return insuredMiddleName;
            }

            set
            {
                insuredMiddleName = value;
            }
        }
        public string InsuredGender
        {
            get
            {
                return insuredGender;
            }

            set
            {
                insuredGender = value;
            }
        }
        public string InsuredRelationship
        {
            get
            {
                return insuredRelationship;
            }

            set
            {
                insuredRelationship = value;
            }
        }
        public string InsuredAddress
        {
            get
            {
                return insuredAddress;
            }

            set
            {
                insuredAddress = value;
            }
        }
        public string InsuredZipCodeExtra
        {
            get
            {
                return insuredZipCodeExtra;
            }

            set
            {
                insuredZipCodeExtra = value;
            }
        }
        public System.Nullable<int> InsuredCityId
        {
            get
            {
                return insuredCityId;
            }

            set
            {
                insuredCityId = value;
            }
        }
        public System.Nullable<int> InsuredStateId
        {
            get
            {
                return insuredStateId;
            }

            set
            {
                insuredStateId = value;
            }
        }
        public System.Nullable<int> InsuredZipCodeId
        {
            get
            {
                return insuredZipCodeId;
            }

            set
            {
                insuredZipCodeId = value;
            }
        }
        public System.Nullable<int> InsuredCountryId
        {
            get
            {
                return insuredCountryId;
            }

            set
            {
                insuredCountryId = value;
            }
        }
        public string InsuredPhone
        {
            get
            {
                return insuredPhone;
            }

            set
            {
                insuredPhone = value;
            }
        }
        public System.Nullable<System.DateTime> InsuredBirthDate
        {
            get
            {
                return insuredBirthDate;
            }

            set
            {
                insuredBirthDate = value;
            }
        }
        public InsuranceRequiredInfo RequiredInfo
        {
            get
            {
                return requiredInfo;
            }

            set
            {
                requiredInfo = value;
            }
        }
        public RenderingProvider RenderingProvider
        {
            get
            {
                return renderingProvider;
            }

            set
            {
                renderingProvider = value;
            }
        }
        public System.Nullable<int> ServiceFacilityPhysicianId
        {
            get
            {
                return serviceFacilityPhysicianId;
            }

            set
            {
                serviceFacilityPhysicianId = value;
            }
        }
        public System.Nullable<int> ServiceFacilityLabId
        {
            get
            {
                return serviceFacilityLabId;
            }

            set
            {
                serviceFacilityLabId = value;
            }
        }
        public decimal ReferenceLabCost
        {
            get
            {
                return referenceLabCost;
            }

            set
            {
                referenceLabCost = value;
            }
        }
        public System.Nullable<int> ServiceFacilityPhysicianIdSource
        {
            get
            {
                return serviceFacilityPhysicianIdSource;
            }

            set
            {
                serviceFacilityPhysicianIdSource = value;
            }
        }
        public System.Nullable<int> ServiceFacilityLabIdSource
        {
            get
            {
                return serviceFacilityLabIdSource;
            }

            set
            {
                serviceFacilityLabIdSource = value;
            }
        }
        public decimal ReferenceLabCostSource
        {
            get
            {
                return referenceLabCostSource;
            }

            set
            {
                referenceLabCostSource = value;
            }
        }
        public System.Collections.Generic.IList<LIS.Express.ViewModels.Transactions.Insurance.QuickEditOrderDTO> Orders
        {
            get
            {
                return orders;
            }

            set
            {
                orders = value;
            }
        }
        /// <summary>
        /// Uses lifted nullable comparison, so null against null counts as unchanged, while null
        /// against 5 counts as changed. Decimal equality ignores trailing zeros, so a cost of 10.0
        /// against a source of 10.00 is not a change.
        /// </summary>
        public bool HasServiceFacilityChanges
        {
            get
            {
                return ServiceFacilityPhysicianId != ServiceFacilityPhysicianIdSource
                    || ServiceFacilityLabId != ServiceFacilityLabIdSource
                    || ReferenceLabCost != ReferenceLabCostSource;
            }
        }
        /// <summary>
        /// Recomputes the checksum on every read and compares it with the stored baseline. The
        /// result is only meaningful after UpdateCheckSum has stored a baseline for the loaded
        /// values.
        /// </summary>
        internal bool IsBillingInfoChanged
        {
            get
            {
                return billingInfoCheckSum != CalculateCheckSum();
            }
        }
        /// <summary>
        /// If Orders is null or empty, FirstOrderCollectionDate is null, so this reports a change
        /// whenever the source date has a value. Two null dates compare equal.
        /// </summary>
        internal bool IsOrderCollectionDateChanged
        {
            get
            {
                return OrderCollectionDateSource != FirstOrderCollectionDate;
            }
        }
        /// <summary>
        /// The terms are evaluated left to right with short-circuiting, so the checksum is computed
        /// first and the later checks run only when it matches. The null check keeps a missing
        /// rendering provider from throwing and counts it as no change.
        /// </summary>
        internal bool HasAnyChanges
        {
            get
            {
                return IsBillingInfoChanged
                    || IsOrderCollectionDateChanged
                    || (RenderingProvider != null && RenderingProvider.RenderingProviderChanged)
                    || HasServiceFacilityChanges;
            }
        }
        /// <summary>
        /// Private wrapper so the stored checksum is written only by UpdateCheckSum and read only
        /// by IsBillingInfoChanged.
        /// </summary>
        private string billingInfoCheckSum
        {
            get
            {
                return checkSum;
            }

            set
            {
                checkSum = value;
            }
        }
        /// <summary>
        /// Takes the collection date from the first order only, not from all orders. It returns
        /// null when Orders is null or has no elements.
        /// </summary>
        public System.Nullable<System.DateTime> FirstOrderCollectionDate
        {
            get
            {
                QuickEditOrderDTO firstOrder = Orders?.FirstOrDefault();
                if (firstOrder == null)
                {
                    return null;
                }
                return firstOrder.OrderCollectionDate;
            }

            // When there is no first order the assigned value is silently dropped, so reading the
            // property straight afterwards still returns null.
            set
            {
                QuickEditOrderDTO firstOrder = Orders?.FirstOrDefault();
                if (firstOrder != null)
                {
                    firstOrder.OrderCollectionDate = value;
                }
            }
        }
        /// <summary>
        /// Builds the baseline and the current value for IsBillingInfoChanged from the
        /// insured-person and plan fields only. Payer, BillType, PatientId,
        /// orders and service facility fields are not included, so editing them never flips
        /// IsBillingInfoChanged. Any new billing field must be appended here, or its edits will go
        /// unnoticed.
        /// </summary>
        private string CalculateCheckSum()
        {
            StringBuilder builder = new StringBuilder();
            // The nullable int IDs go through the object overload of Append, so a null ID adds no
            // characters, and a set ID adds its decimal text.
            builder.Append(InsuranceId)
                .Append(InsurancePlan)
                .Append(InstanceGroupId)
                .Append(InsuredLastName)
                .Append(InsuredFirstName)
                .Append(InsuredMiddleName)
                .Append(InsuredGender)
                .Append(InsuredRelationship)
                .Append(InsuredAddress)
                .Append(InsuredZipCodeExtra)
                .Append(InsuredCityId)
                .Append(InsuredStateId)
                .Append(InsuredZipCodeId)
                .Append(InsuredCountryId);
            // Regex.Replace throws on a null input, so the phone is normalized only when present.
            // A null and an empty phone both add nothing. The pattern and replacement come from
            // resource strings, so phone values that differ only in what the pattern replaces give
            // the same checksum.
            if (!string.IsNullOrEmpty(InsuredPhone))
            {
                builder.Append(Regex.Replace(InsuredPhone, ResourceStrings.GetString2(145166), ResourceStrings.GetString2(145183)));
            }
            // The date is appended as text through ToString, so the baseline and later checks must
            // run under the same culture to format an unchanged date identically.
            builder.Append(InsuredBirthDate);
            // The concatenated text is reduced to a single value by Checksum.GetCheckSum, which is
            // what gets stored and compared.
            return Checksum.GetCheckSum(builder.ToString());
        }
        /// <summary>
        /// Call after loading or saving so the current field values become the new baseline; until
        /// then IsBillingInfoChanged compares against a null baseline.
        /// </summary>
        internal void UpdateCheckSum() { billingInfoCheckSum = CalculateCheckSum(); }
    }
}
