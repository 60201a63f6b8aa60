/*
 * Checks an order's billing data against a set of required-field rules and collects one
 * RequiredResult for each missing item. The rules come from the BillType or the Payer of the
 * BillingInformation given to the constructor, which also loads the employer and attorney. Analyze
 * picks the rule set, runs the private field checks and turns the outcome into a status color.
 * GetRequiredResultbyOrder clears the shared list and fills the analyzer's state from an order,
 * adding address entries only for responsible-party billing. All public methods write into and
 * hand out the same _missingInfo list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public class BillingRulesAnalyzer
    {
        /// <summary>
        /// Shared result list. Analyze only appends to it, while GetRequiredResultbyOrder clears it
        /// first, so repeated Analyze calls keep the earlier entries.
        /// </summary>
        private readonly List<RequiredResult> _missingInfo;
        private BillingInformation _billingInfo;
        private List<Physician> _physicians;
        private Employer _employer;
        private Attorney _attorney;
        private DateTime? _dtInjury;
        private DateTime? _dtOrder;
        private DateTime? _dtCollection;

        public BillingRulesAnalyzer()
        {
            _missingInfo = new List<RequiredResult>();
        }
        /// <summary>
        /// Loads the employer and attorney by id through the unit of work when ids are given, and
        /// does not keep the context. A null id leaves that field null, which the Employer or
        /// Attorney rule then reports as missing.
        /// </summary>
        public BillingRulesAnalyzer(BillingInformation billingInfo, List<Physician> physicians, DateTime? dtOrder, DateTime? dtCollection, IUnitOfWork context, int? employerId = null, int? attorneyId = null, DateTime? dtInjury = null) : this()
        {
            _billingInfo = billingInfo;
            _physicians = physicians;
            if (employerId != null) _employer = context.GetRepository<Employer>().GetById(employerId.Value);
            if (attorneyId != null) _attorney = context.GetRepository<Attorney>().GetById(attorneyId.Value);
            _dtInjury = dtInjury;
            _dtOrder = dtOrder;
            _dtCollection = dtCollection;
        }

        /// <summary>
        /// Exposes the same list object, so later calls change what a caller already holds.
        /// </summary>
        public IEnumerable<RequiredResult> MissingInfo { get { return _missingInfo; } }

        /// <summary>
        /// Returns Gray when no rule set applies or the billing info is inactive, Salmon when the
        /// list holds any entry, and Green otherwise. Example: a BillType with Multiple_Payor false
        /// supplies its own rules. A BillType with Multiple_Payor true plus a Payer supplies the
        /// Payer's rules. Multiple_Payor true with no Payer, or no billing info at all (as after
        /// the parameterless constructor), gives Gray.
        /// </summary>
        public Color Analyze(Order order = null)
        {
            BillingRequiredInfo rules;
            string billTo = "";
            if (_billingInfo != null && (_billingInfo.BillType != null || _billingInfo.Payer != null))
            {
                if (_billingInfo.BillType != null && !_billingInfo.BillType.Multiple_Payor)
                {
                    rules = _billingInfo.BillType.RequiredInfo;
                    billTo = _billingInfo.BillType.Name;
                }
                else if (_billingInfo.Payer != null)
                {
                    rules = _billingInfo.Payer.RequiredInfo;
                    billTo = _billingInfo.Payer.Name;
                }
                else rules = null;
            }

            else rules = null;

            if (rules == null)
            {
                return Color.Gray;
            }
            else
            {
                if (!_billingInfo.ActiveStatus())
                {
                    // The inactive case records one entry but still returns Gray, not Salmon.
                    _missingInfo.Add(NewRequiredResult(order, "This Billing Information is inactive(" + billTo + ")"));
                    return Color.Gray;
                }
            }
            // Forces the patient address check on by writing to the rules object itself, so the
            // flag stays set on that BillType's or Payer's RequiredInfo after this call.
            rules.PatientAddress = true;
            Analyze(order, rules);
            // The list is not cleared here, so entries left from earlier calls also make the
            // result Salmon.
            return _missingInfo.Any() ? Color.Salmon : Color.Green;
        }

        /// <summary>
        /// Each rule flag adds at most one entry. Checks that read the order are skipped when order
        /// is null, so a null order yields only date, employer, billing, attorney, injury and
        /// physician entries.
        /// </summary>
        private void Analyze(Order order, BillingRequiredInfo rules)
        {

            // Exactly one date is required: the order date when UseOrderDate is set, otherwise the
            // collection date.
            if (rules.UseOrderDate && !_dtOrder.HasValue)
            {
                _missingInfo.Add(NewRequiredResult(order, "Order Date", "Order"));
            }
            else if (!rules.UseOrderDate && !_dtCollection.HasValue)
            {
                _missingInfo.Add(NewRequiredResult(order, "Collection Date", "Order"));
            }
            if (rules.PatientAddress)
            {
                // A null order adds nothing here, because the else branch also needs an order.
                if (order != null
                    && (string.IsNullOrEmpty(order.PatientAddress) || order.PatientCity == null || order.PatientState == null || order.PatientZipCode == null))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Address Patient ", "Patient"));
                }
                else
                {
                    // The four-digit zip extension is checked only once the main address is
                    // complete and order.IsIcd10() returns true, so an incomplete address gives
                    // one entry, not two.
                    if (order != null &&  String.IsNullOrEmpty(order.PatientZipCodeExtra) && order.IsIcd10())
                    {
                        _missingInfo.Add(NewRequiredResult(order, "Missing the last 4 digits in the zipcode", "Patient"));
                    }
                }
            }
            if (rules.PatientBirthdate && order != null)
            {
                if (!order.PatientDOB().HasValue)
                {
                    _missingInfo.Add(NewRequiredResult(order, "Patient's Birthdate ", "Patient"));
                }
            }
            if (rules.PatientGender && order != null)
            {
                if (string.IsNullOrWhiteSpace(order.PatientGender))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Patient's Gender ", "Patient"));
                }
            }
            // The employer and attorney come from the constructor ids or from
            // GetRequiredResultbyOrder, and a null field counts as missing.
            if (rules.PatientEmployer && _employer == null)
            {
                _missingInfo.Add(NewRequiredResult(order, "Patient's Employer ", "Patient"));
            }
            if (rules.PatientPhone && order != null)
            {
                if (string.IsNullOrWhiteSpace(order.PatientPhone()))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Patient's Phone ", "Patient"));
                }
            }
            if (rules.InsuranceName)
            {
                // Insurance name and id are reported when billing info is null, while the insured,
                // group and plan checks below are skipped in that case.
                if (_billingInfo == null || string.IsNullOrWhiteSpace(_billingInfo.BillTypeName()))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Insurance Name ", "Billing"));
                }
            }
            if (rules.InsuredAddress)
            {
                if (_billingInfo != null && string.IsNullOrWhiteSpace(_billingInfo.InsuredAddress))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Insured Address ", "Billing"));
                }
            }
            if (rules.InsuranceId)
            {
                if (_billingInfo == null || string.IsNullOrWhiteSpace(_billingInfo.InsuranceId))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Insurance Id ", "Billing"));
                }
            }
            if (rules.InsuranceGroup)
            {
                if (_billingInfo != null && string.IsNullOrWhiteSpace(_billingInfo.InstanceGroupId))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Instance Group Id ", "Billing"));
                }
            }
            if (rules.InsuredsGender)
            {
                if (_billingInfo != null && string.IsNullOrWhiteSpace(_billingInfo.InsuredGender))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Insured's Gender ", "Billing"));
                }
            }
            if (rules.RelationshipInsured)
            {
                if (_billingInfo != null && string.IsNullOrWhiteSpace(_billingInfo.InsuredRelationship))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Relationship Insured ", "Billing"));
                }
            }
            if (rules.InsurancePlan)
            {
                if (_billingInfo != null && string.IsNullOrWhiteSpace(_billingInfo.InsurancePlan))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Insurance Plan ", "Billing"));
                }
            }
            if (rules.Attorney && _attorney == null)
            {
                _missingInfo.Add(NewRequiredResult(order, "Attorney ", "Attorney"));
            }
            // The address is checked only for an existing attorney. A missing attorney is reported
            // by the Attorney flag alone.
            if (rules.AttorneysAddress && _attorney != null)
            {
                if (string.IsNullOrWhiteSpace(_attorney.Address))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Attorney's Address ", "Attorney"));
                }
            }
            if (rules.DateOfInjury && !_dtInjury.HasValue)
            {
                _missingInfo.Add(NewRequiredResult(order, "Date Of Injury ", "Order"));
            }

            if (rules.Physician)
            {
                // A list holding only nulls counts as empty. For example, [null, null] reports the
                // physician as missing.
                if (_physicians == null || _physicians.Count == 0 || _physicians.All(p => p == null))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Ordering Physician ", "Physician"));
                }
            }
            if (rules.NPI && _physicians != null)
            {
                // One entry covers all physicians: two physicians without an NPI still give a
                // single entry, and null entries are ignored. The UPIN, provider and address
                // checks below follow the same pattern.
                if (_physicians.Any(p => p != null && string.IsNullOrWhiteSpace(p.NPI)))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Ordering Physician's NPI ", "Physician.NPI"));
                }
            }
            if (rules.UPIN && _physicians != null)
            {
                if (_physicians.Any(p => p != null && string.IsNullOrWhiteSpace(p.UPIN)))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Ordering Physician's UPIN ", "Physician.UPIN"));
                }
            }
            if (rules.ProviderID && _physicians != null)
            {
                if (_physicians.Any(p => p != null && string.IsNullOrWhiteSpace(p.Provider)))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Ordering Physician's Provider ", "Physician.Provider"));
                }
            }
            if (rules.PhisiciansAddress && _physicians != null)
            {
                if (_physicians.Any(p => p != null && string.IsNullOrWhiteSpace(p.Address)))
                {
                    _missingInfo.Add(NewRequiredResult(order, "Ordering Physician's Address ", "Physician.Address"));
                }
            }
        }
        /// <summary>
        /// Method to obtain the missing fields of the Order according to its billing type
        /// </summary>
        /// <param name="order">Order to analyze</param>
        /// <returns>List of the missing fields</returns>
        public List<RequiredResult> GetRequiredResultbyOrder(Order order, BillingRequiredInfo rules = null, bool analyzeOnlyFirst = true)
        {
            // Clearing the shared list means every call returns the same object, and its contents
            // change on the next call.
            if (_missingInfo.Any())
                _missingInfo.Clear();
            // Physicians always come from the order, replacing the constructor's list.
            _physicians = order.Physicians.ToList();

            if (order.BillingInfoType == BillingType.Insurance)
            {
                // For insurance billing, this branch only copies the order's employer, attorney
                // and dates into the fields that Analyze reads, and it adds no entries. The
                // constructor's employer or attorney is kept when the order has no id for it.
                if (order.EmployerId != null) _employer = order.Employer;
                if (order.AttorneyId != null) _attorney = order.Attorney;
                _dtInjury = order.InjuryDate;
                _dtOrder = order.OrderDate;
                _dtCollection = order.CollectionDate;
            }
            else if (order.BillingInfoType == BillingType.RP)
            {
                // Takes the lowest-ordered contact and attorney, and checks only one whose Order
                // is 1, trying the contact first. Example: a contact at Order 2 and an attorney at
                // Order 1 checks the attorney's address. When both are at Order 1, only the
                // contact is checked.
                var rP = order.Patient.Contacts.OrderBy(t => t.Order).FirstOrDefault();
                var attorney = order.Patient.Attorney.OrderBy(t => t.Order).FirstOrDefault();
                if (rP != null && rP.Order == 1)
                {
                   
                    var conact = rP.Contact;
                    if (String.IsNullOrEmpty(conact.Address) || conact.City == null || conact.State == null
                                    || conact.ZipCode == null)
                    {
                        _missingInfo.Add(NewRequiredResult(order, "Missing Address for Responsible Party ", "Patient"));
                    }
                }
                else if (attorney != null &&  attorney.Order == 1)
                {
                    var conact = attorney.Attorney;
                    if (String.IsNullOrEmpty(conact.Address) || conact.City == null || conact.State == null
                        || conact.ZipCode == null)
                    {
                        _missingInfo.Add(NewRequiredResult(order, "Missing Address for Responsible Party ", "Patient"));
                    }
                   
                }

                // The patient's own address is the fallback only when the patient has no contacts
                // and no attorneys. A contact at Order 2 with no attorney adds nothing.
                if (rP == null && attorney == null)
                {
                    if (String.IsNullOrEmpty(order.PatientAddress) || order.PatientCity == null ||
                        order.PatientState == null
                        || order.PatientZipCode == null)
                    {
                        _missingInfo.Add(NewRequiredResult(order, "Missing Address Patient ", "Patient"));
                    }
                }

            }
            // Other billing types return the emptied list.
            return _missingInfo;
        }
        /// <summary>
        /// Get missing fields aggregated form the Order Billing Information
        /// </summary>
        /// <param name="order">Order to Analyze</param>
        /// <returns>List of <see cref="MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.RequiredResult">MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.RequiredResult</see>missing fields of the Order Billing Information</returns>
        public IEnumerable<RequiredResult> GetRequiredResultInsurance(Order order)
        {
            return GetRequiredResultbyOrder(order);
        }
        /// <summary>
        /// Get missing fields of the Orders
        /// </summary>
        /// <param name="ids">List of ids of the orders</param>
        /// <param name="context">Instance of the UnitOfWork used in the project</param>
        /// <returns>List Of <see cref="MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.RequiredResult"/> of the Order analyzed</returns>
        public IEnumerable<RequiredResult> GetRequiredResultbyOrderId(int[] ids, IUnitOfWork context)
        {

            var orders = context.GetRepository<Order>().GetById(ids, false, 1000);
            var result = new List<RequiredResult>();
            foreach (var order in orders)
            {
                // AddRange copies the entries out before the next order clears the shared list, so
                // the results from every order survive.
                result.AddRange(GetRequiredResultbyOrder(order));
            }
            return result;
        }

        private static RequiredResult NewRequiredResult(Order order, string requiredField, string type = "")
        {
            // With a null order, only RequiredField and Type are set.
            var result = new RequiredResult();
            if (order != null)
            {
                result.Code = order.CodeValue;
                result.Id = order.Id;
                result.OrderDate = order.OrderDate;
                result.ClientCode = order.ClientCode();
                result.ClientName = order.ClientName();
                result.ClientAddress = order.ClientAddress();
                result.PatientCode = order.PatientCode();
                result.PatientDOB = order.PatientDOB();
                result.PatientFullName = order.PatientFullName();
                // Room and bed are joined with a hyphen, so room 4B and bed 2 give 4B-2. Without a
                // room, both room fields are empty strings.
                result.PatientRoomAndBed = order.PatientRoom != null ? order.PatientRoom.Name + "-" + order.PatientBed : string.Empty;
                result.PatientUnit = order.PatientRoom != null ? order.PatientRoom.Unit.Name : string.Empty;
            }
            result.RequiredField = requiredField;
            result.Type = type;
            return result;
        }
    }
}
