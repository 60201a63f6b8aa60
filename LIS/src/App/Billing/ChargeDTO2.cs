/*
 * Describes one billable charge line of the kind an InvoiceDTO holds in its Charges collection:
 * procedure code, up to four diagnosis and modifier values, pricing, status and type. Every
 * property is a plain backing field with no validation or derivation, except ChargeStatusText and
 * ChargeTypeText, which format the current enum values through EnumHelper on each read. Amount is
 * the only value InvoiceDTO reads when it builds SubTotal, so it must be set directly. Nothing
 * here computes it from UnitPrice and NumberOfUnits.
 */
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects;

using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;


namespace App.Billing
{
    internal class ChargeDTO2 : LISDTO
    {
        #region Constructor
        public ChargeDTO2()
            : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Back-reference to the owning invoice. Setting it does not add this charge to that
        /// invoice's Charges, so whoever builds the objects must keep both sides in step.
        /// </summary>
        private InvoiceDTO parent;
        public InvoiceDTO Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        private string charge;
        public string Charge
        {
            get { return charge; }
            set { charge = value; }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string cptCode;
        public string CptCode
        {
            get { return cptCode; }
            set { cptCode = value; }
        }

        /// <summary>
        /// Nullable, unlike the other id fields, so null can mark a charge with no resolved CPT id
        /// while CptCode still holds text. The two values are not kept in sync here.
        /// </summary>
        private int? cptCodeId;
        public int? CptCodeId
        {
            get { return cptCodeId; }
            set { cptCodeId = value; }
        }

        private int orderingPhysician;
        public int OrderingPhysician
        {
            get { return orderingPhysician; }
            set { orderingPhysician = value; }
        }

        /// <summary>
        /// Diagnoses1 to Diagnoses4 are non-nullable ints, so an unset slot reads as 0 rather than
        /// null. The diagnosisList property at the end is a separate list and is not derived from
        /// these four.
        /// </summary>
        private int diagnoses1;
        public int Diagnoses1
        {
            get { return diagnoses1; }
            set { diagnoses1 = value; }
        }

        private int diagnoses2;
        public int Diagnoses2
        {
            get { return diagnoses2; }
            set { diagnoses2 = value; }
        }

        private int diagnoses3;
        public int Diagnoses3
        {
            get { return diagnoses3; }
            set { diagnoses3 = value; }
        }

        private int diagnoses4;
        public int Diagnoses4
        {
            get { return diagnoses4; }
            set { diagnoses4 = value; }
        }

        /// <summary>
        /// Modifier1 to Modifier4 default to 0 when unset. The string Modifier below is stored
        /// independently and is not built from them.
        /// </summary>
        private int modifier1;
        public int Modifier1
        {
            get { return modifier1; }
            set { modifier1 = value; }
        }

        private int modifier2;
        public int Modifier2
        {
            get { return modifier2; }
            set { modifier2 = value; }
        }

        private int modifier3;
        public int Modifier3
        {
            get { return modifier3; }
            set { modifier3 = value; }
        }

        private int modifier4;
        public int Modifier4
        {
            get { return modifier4; }
            set { modifier4 = value; }
        }

        private string modifier;
        public string Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        private string pos;
        public string Pos
        {
            get { return pos; }
            set { pos = value; }
        }

        /// <summary>
        /// Price is decimal, while Paid, UnitPrice and Amount are float. Combining Price with any
        /// of them needs an explicit cast, because C# does not implicitly convert between decimal
        /// and float.
        /// </summary>
        private decimal price;
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        private float paid;
        public float Paid
        {
            get { return paid; }
            set { paid = value; }
        }

        private float unitPrice;
        public float UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; }
        }
        private int numberOfUnits;
        public int NumberOfUnits
        {
            get { return numberOfUnits; }
            set { numberOfUnits = value; }
        }

        /// <summary>
        /// InvoiceDTO.SubTotal sums only this field. For example, a charge with UnitPrice 5 and
        /// NumberOfUnits 3 contributes 0 to the subtotal until Amount is set to 15.
        /// </summary>
        private float amount;
        public float Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        private string addressPatient;
        public string AddressPatient
        {
            get { return addressPatient; }
            set { addressPatient = value; }
        }

        private string missingInfo;
        public string MIssingInfo
        {
            get { return missingInfo; }
            set { missingInfo = value; }
        }

        private string orderNumber;
        public string OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        private BillingCharge chargeType;
        public BillingCharge ChargeType
        {
            get { return chargeType; }
            set { chargeType = value; }
        }

        private int chargeId;
        public int ChargeId
        {
            get { return chargeId; }
            set { chargeId = value; }
        }

        private BillingChargeStatus chargeStatus;
        public BillingChargeStatus ChargeStatus
        {
            get { return chargeStatus; }
            set { chargeStatus = value; }
        }

        /// <summary>
        /// Has no setter and is recomputed from ChargeStatus on every read, so the text always
        /// follows the current enum value.
        /// </summary>
        public string ChargeStatusText
        {
            get { return EnumHelper.ValueToString(this.ChargeStatus, true); }
        }

        /// <summary>
        /// Derived the same way from ChargeType, with nothing cached.
        /// </summary>
        public string ChargeTypeText
        {
            get { return EnumHelper.ValueToString(this.ChargeType, true); }
        }
        #endregion

        /// <summary>
        /// Auto-property that stays null until assigned. Its lowercase name is used as it stands.
        /// </summary>
        public IList<DiagnosisControlModel> diagnosisList { get; set; }
    }
}
