/*
 * Holds one billing charge row for the invoice preview: its current editable values, a set of
 * related record ids, and a parallel set of Source values. The three change flags compare current
 * values with their Source counterparts, so the Source values must be filled with the loaded
 * baseline before any edits for the flags to mean anything. Amount is derived from Price and
 * NumberOfUnits on each read rather than stored.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class ChargeViewModel : LISDTO
    {
        private string _description;
        private string _cptCode;
        /// <summary>
        /// The four diagnosis values default to 0, and HasDiagnosisChange compares each with its
        /// Source copy rather than with the Diagnosis list.
        /// </summary>
        private int _diagnosis1;
        private int _diagnosis2;
        private int _diagnosis3;
        private int _diagnosis4;
        private int? _permittedDiagnosisRuleId;
        private string _modifier;
        /// <summary>
        /// The nullable Modifier1 to Modifier4 values are kept apart from the Modifier string, and
        /// HasModifiersChange looks only at the string.
        /// </summary>
        private int? _modifier1;
        private int? _modifier2;
        private int? _modifier3;
        private int? _modifier4;
        private string _pos;
        /// <summary>
        /// Paid and UnitPrice are float while Price is decimal, and Amount reads Price, not
        /// UnitPrice.
        /// </summary>
        private float _paid;
        private float _unitPrice;
        private int _numberOfUnits;
        private BillingChargeStatus _status;
        private decimal _price;
        private BillingCharge _type;
        private List<DiagnosisViewModel> _diagnosis;
        private string _addressPatient;
        private string _missingInfo;
        private string _orderNumber;
        private int _orderId;
        private int? _orderingPhysicianId;
        private int? _cptCodeId;
        /// <summary>
        /// Has no initializer, so InternalComments is null until assigned.
        /// </summary>
        private ICollection<ChargeInternalCommentDTO> _internalComments;
        private int _testId;
        private int _billingRuleId;
        private int _organismId;
        private int _procedureId;
        private int _sensitivityId;
        private int _additionalFeeId;
        private int _travelFeeId;
        /// <summary>
        /// The Source fields hold the baseline copies of status, price, units, diagnoses, rule id
        /// and modifier that the change flags compare against. They change only through their
        /// setters.
        /// </summary>
        private BillingChargeStatus _statusSource;
        private decimal _priceSource;
        private int _numberOfUnitsSource;
        private int _diagnosis1Source;
        private int _diagnosis2Source;
        private int _diagnosis3Source;
        private int _diagnosis4Source;
        private int? _permittedDiagnosisRuleIdSource;
        private string _modifierSource;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChargeViewModel()
        {

        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string CptCode
        {
            get { return _cptCode; }
            set { _cptCode = value; }
        }
        public int Diagnosis1
        {
            get { return _diagnosis1; }
            set { _diagnosis1 = value; }
        }
        public int Diagnosis2
        {
            get { return _diagnosis2; }
            set { _diagnosis2 = value; }
        }
        public int Diagnosis3
        {
            get { return _diagnosis3; }
            set { _diagnosis3 = value; }
        }
        public int Diagnosis4
        {
            get { return _diagnosis4; }
            set { _diagnosis4 = value; }
        }

        public int? PermittedDiagnosisRuleId
        {
            get { return _permittedDiagnosisRuleId; }
            set { _permittedDiagnosisRuleId = value; }
        }

        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        public int? Modifier1
        {
            get { return _modifier1; }
            set { _modifier1 = value; }
        }
        public int? Modifier2
        {
            get { return _modifier2; }
            set { _modifier2 = value; }
        }
        public int? Modifier3
        {
            get { return _modifier3; }
            set { _modifier3 = value; }
        }
        public int? Modifier4
        {
            get { return _modifier4; }
            set { _modifier4 = value; }
        }        
        public string Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        public float Paid
        {
            get { return _paid; }
            set { _paid = value; }
        }
        public float UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        public int NumberOfUnits
        {
            get { return _numberOfUnits; }
            set { _numberOfUnits = value; }
        }
        /// <summary>
        /// Setting Status to ToDelete makes Amount drop to 0 while Price and NumberOfUnits keep
        /// their values. It still counts as a charge change when StatusSource differs.
        /// </summary>
        public BillingChargeStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
            }
        }

        public decimal Price
        {
            get { return _price; }
            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// Virtual, so a derived view model can override how the charge type is read or stored.
        /// </summary>
        public virtual BillingCharge Type
        {
            get { return _type; }
            set
            {
                _type = value;               
            }
        }

        /// <summary>
        /// This list is separate from Diagnosis1 to Diagnosis4, no change flag here looks at it,
        /// and it stays null until assigned.
        /// </summary>
        public List<DiagnosisViewModel> Diagnosis
        {
            get { return _diagnosis; }
            set { _diagnosis = value; }
        }
        /// <summary>
        /// Computed on each read with no backing field. Price is converted to float and multiplied
        /// by NumberOfUnits, so Price 12.50 with 3 units gives 37.5, and any charge marked ToDelete
        /// gives 0. The float conversion can lose precision for large or finely fractional prices.
        /// </summary>
        public float Amount
        {
            get
            {
                if (Status != BillingChargeStatus.ToDelete)
                    return ((float)this.Price * this.NumberOfUnits);
                return 0;
            }            
        }

        public string AddressPatient
        {
            get { return _addressPatient; }
            set { _addressPatient = value; }
        }

        public string MissingInfo
        {
            get { return _missingInfo; }
            set { _missingInfo = value; }
        }

        public string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public int? OrderingPhysicianId
        {
            get { return _orderingPhysicianId; }
            set { _orderingPhysicianId = value; }
        }

        public int? CptCodeId
        {
            get { return _cptCodeId; }
            set { _cptCodeId = value; }
        }

        public ICollection<ChargeInternalCommentDTO> InternalComments
        {
            get { return _internalComments; }
            set { _internalComments = value; }
        }

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public int BillingRuleId
        {
            get { return _billingRuleId; }
            set { _billingRuleId = value; }
        }

        public int OrganismId
        {
            get { return _organismId; }
            set { _organismId = value; }
        }

        public int ProcedureId
        {
            get { return _procedureId; }
            set { _procedureId = value; }
        }

        public int SensitivityId
        {
            get { return _sensitivityId; }
            set { _sensitivityId = value; }
        }

        public int AdditionalFeeId
        {
            get { return _additionalFeeId; }
            set { _additionalFeeId = value; }
        }

        public int TravelFeeId
        {
            get { return _travelFeeId; }
            set { _travelFeeId = value; }
        }


        public BillingChargeStatus StatusSource
        {
            get { return _statusSource; }
            set { _statusSource = value; }
        }

        public decimal PriceSource
        {
            get { return _priceSource; }
            set { _priceSource = value; }
        }

        public int NumberOfUnitsSource
        {
            get { return _numberOfUnitsSource; }
            set { _numberOfUnitsSource = value; }
        }

        public int Diagnosis1Source
        {
            get { return _diagnosis1Source; }
            set { _diagnosis1Source = value; }
        }

        public int Diagnosis2Source
        {
            get { return _diagnosis2Source; }
            set { _diagnosis2Source = value; }
        }

        public int Diagnosis3Source
        {
            get { return _diagnosis3Source; }
            set { _diagnosis3Source = value; }
        }

        public int Diagnosis4Source
        {
            get { return _diagnosis4Source; }
            set { _diagnosis4Source = value; }
        }

        public int? PermittedDiagnosisRuleIdSource
        {
            get { return _permittedDiagnosisRuleIdSource; }
            set { _permittedDiagnosisRuleIdSource = value; }
        }

        public string ModifierSource
        {
            get { return _modifierSource; }
            set { _modifierSource = value; }
        }

        /// <summary>
        /// True when the status, price or unit count differs from its Source copy. Decimal Equals
        /// compares by value, so a Price of 10.00 against a PriceSource of 10 is no change, while 3
        /// units against a source of 2 is a change.
        /// </summary>
        public bool HasChargeChange => !Status.Equals(StatusSource) || !Price.Equals(PriceSource) || !NumberOfUnits.Equals(NumberOfUnitsSource);
        /// <summary>
        /// An empty or null Modifier always reports no change, even when ModifierSource holds a
        /// value. Otherwise the comparison is ordinal and case-sensitive, so "ab" against "AB"
        /// counts as a change.
        /// </summary>
        public bool HasModifiersChange => !string.IsNullOrEmpty(Modifier) && !Modifier.Equals(ModifierSource);
        /// <summary>
        /// Compares the four diagnosis values and the rule id with their Source copies. The
        /// nullable rule ids count as equal when both are null, and null against 5 is a change.
        /// </summary>
        public bool HasDiagnosisChange => !Diagnosis1.Equals(Diagnosis1Source) || !Diagnosis2.Equals(Diagnosis2Source) || !Diagnosis3.Equals(Diagnosis3Source) || !Diagnosis4.Equals(Diagnosis4Source) || !PermittedDiagnosisRuleId.Equals(PermittedDiagnosisRuleIdSource);

        /// <summary>
        /// Not part of any change flag, so editing the bill mode alone leaves all three flags
        /// false.
        /// </summary>
        public BillingChargeBillMode BillMode { get; set; }
    }
}
