/*
 * Carries one claim's billing data: patient and insured demographics, remittance totals, location,
 * billing info and the service-line charges, all set by the caller. The computed members read that
 * state on every access and cache nothing. Diagnoses and the physician properties walk Charges, so
 * Charges must be assigned first, and the physician properties also need at least one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Common;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500
{
    public class CMS1500 : LISDTO
    {
        #region Patient
        public int OrderId { get; set; }
        //--Address info
        public string PatientName { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        /// <summary>
        /// Free text, unlike the Gender enum on InsuredGender; IsMale and IsFemale decide how it is
        /// read.
        /// </summary>
        public string PatientGender { get; set; }
        public string PatientAddress_City { get; set; }
        public string PatientAddress_State { get; set; }
        public string PatientAddress_Street { get; set; }
        public string PatientAddress_Zip { get; set; }
        public string PatientAddress_Telephone { get; set; }
        #endregion

        #region Insured
        public string InsuredRelationship { get; set; }
        //--address
        public string InsuredAddress_City { get; set; }
        public string InsuredAddress_State { get; set; }
        public string InsuredAddress_Street { get; set; }
        public string InsuredAddress_Zip { get; set; }
        public string InsuredAddress_Telephone { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public Gender InsuredGender { get; set; }
        public string InsuredEmployerOrSchool { get; set; }
        public string INsuredPlan { get; set; }
        #endregion

        #region RemitStatement data

        public string FederalId { get; set; }

        public string InvoiceCode { get; set; }

        public decimal TotalCharge { get; set; }

        public DateTime Date { get; set; }

        public string PayerName { get; set; }

        public DateTime? CollectionDate { get; set; }
        #endregion

        #region location

        public LocationDTO Location { get; set; }
        #endregion
        #region exportedinformation

        public CMS1500BillingInfo BillingInfo { get; set; }

        public IList<CMS1500ServiceLine> Charges { get; set; }
        /// <summary>
        /// Maps the letters A to L to distinct codes taken from Diagnosis1 to Diagnosis4 of every
        /// charge. Example: line one with codes X and Y and line two with Y and Z give A=X, B=Y,
        /// C=Z. The set compares codes exactly, so the same code written in different case takes
        /// two letters.
        /// </summary>
        public Dictionary<string, string> Diagnoses
        {
            get
            {
                var _keys = new string[]
                {
                    "A", //o1
                    "B", //o2
                    "C", //o3
                    "D", //o4
                    "E", //o5
                    "F", //o6
                    "G", //o7
                    "H", //o8
                    "I", //o9
                    "J", //o10
                    "K", //o11
                    "L"  //o12
                };

                var _distinctDX = new HashSet<string>();
                foreach (CMS1500ServiceLine charge in Charges)
                {
                    // Null slots and empty codes are skipped, so they never use up a letter.
                    if (charge.Diagnosis1 != null && !string.IsNullOrEmpty(charge.Diagnosis1.Code))
                        _distinctDX.Add(charge.Diagnosis1.Code);

                    if (charge.Diagnosis2 != null && !string.IsNullOrEmpty(charge.Diagnosis2.Code))
                        _distinctDX.Add(charge.Diagnosis2.Code);

                    if (charge.Diagnosis3 != null && !string.IsNullOrEmpty(charge.Diagnosis3.Code))
                        _distinctDX.Add(charge.Diagnosis3.Code);

                    if (charge.Diagnosis4 != null && !string.IsNullOrEmpty(charge.Diagnosis4.Code))
                        _distinctDX.Add(charge.Diagnosis4.Code);
                }

                var _diagnoses = new Dictionary<string, string>();
                int _counter = 0;
                // Letters follow the set's enumeration order, in practice first appearance for a
                // set with no removals; distinct codes beyond the twelve letters are not mapped.
                foreach (var _dx in _distinctDX.Take(_keys.Length))
                {
                    // _counter advances in step with Take, so _keys[_counter] never goes past L.
                    _diagnoses.Add(_keys[_counter], _dx);
                    _counter++;
                }

                return _diagnoses;
            }
        }

        public string PhysicianName
        {
            // Uses only the first charge's ordering physician; First throws
            // InvalidOperationException when Charges is empty.
            get { return Charges.Select(t => t.OrderingPhysician.Name).First(); }
        }

        public string PhysicianNPI
        {
            // Follows the same first-charge rule as PhysicianName.
            get { return Charges.Select(t => t.OrderingPhysician.NPI).First(); }
        }

        #region not property model

        public string PatientAddress_TelephoneFormatted
        {
            get
            {
                // The whole value must be ten digits, with optional parentheses around the first
                // three and optional '-', '.' or space separators. Example: "(555) 123-4567"
                // becomes "555 1234567". Text that does not match, such as a number with an
                // extension, is returned unchanged.
                Regex regex = new Regex(
                    @"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$",
                    RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (!string.IsNullOrEmpty(PatientAddress_Telephone))
                {
                    return regex.Replace(PatientAddress_Telephone, "$1 $2$3");
                }
                else
                    return string.Empty;
            }
        }

        public bool IsMale
        {
            get
            {
                // The match is whole-value and case-insensitive: "m" and "Male" match, but "Man"
                // and " M" do not.
                var _regex = new Regex(@"^(M|MALE)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                return !string.IsNullOrEmpty(PatientGender) && _regex.IsMatch(PatientGender);
            }
        }

        public bool IsFemale
        {
            get
            {
                // The two patterns exclude each other, so IsMale and IsFemale are never both true,
                // though both are false for a value like "U".
                var _regex = new Regex(@"^(F|FEMALE)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                return !string.IsNullOrEmpty(PatientGender) && _regex.IsMatch(PatientGender);
            }
        }

        #endregion 
        #endregion
    }
}
