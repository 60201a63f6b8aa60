/*
 * Holds one order's printable fields as display-ready strings, plus computed properties that add
 * fixed prefixes or join the address parts on each read. PatientId and PatientDob store the raw
 * value in a private field and add their prefix only in the getter. Default supplies one cached
 * sample instance. Clone gives an independent copy, so a caller can edit values without touching
 * that shared sample.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.")]
    public class ZebraOrderDataFieldSet : ICloneable
    {
        public string OrderNumber { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// An int, so an instance whose run is never set reports 0; the sample uses 1.
        /// </summary>
        public int OrderRun { get; set; }
        public string CollectionDate { get; set; }
        public string Tests { get; set; }
        public string PatientName { get; set; }
        public string CollectionSite { get; set; }

        private string _patientId;
        public string PatientId
        {
            // Concatenation with null gives just "PT ID:", which matches the string.Format form
            // used in the invoice field set.
            get { return "PT ID:" + _patientId; }
            set { _patientId = value; }
        }

        private string _patientDob;
        /// <summary>
        /// The Display attribute gives this property the caption "Patient DOB" wherever display
        /// metadata is read; the caption does not include the "DOB:" prefix added by the getter.
        /// </summary>
        [Display(Name = "Patient DOB")]
        public string PatientDob
        {
            // The getter and setter are not symmetric, because the setter stores the raw text.
            // Copying PatientDob from one instance into another stores "DOB:7/04/1978", and
            // reading it back gives "DOB:DOB:7/04/1978".
            get { return "DOB:" + _patientDob; }
            set { _patientDob = value; }
        }
        public string PatientAddress { get; set; }
        public string PatientCity { get; set; }
        [Display(Name = "Patient State")]
        public string PatientStateCode { get; set; }
        public string PatientZipCode { get; set; }

        public string PatientFullAddress
        {
            get
            {
                // With the sample values this gives "192 PLAINFIELD RD", a line break, then "CREST
                // HILL, IL 60403"; with no city the second line is " IL 60403" with a leading
                // space.
                return string.Format("{0}\r\n{1} {2} {3}",
                    PatientAddress,
                    string.IsNullOrEmpty(PatientCity) ? string.Empty : PatientCity + ",",
                    PatientStateCode,
                    PatientZipCode);
            }
        }

        [Display(Name = "City, State and Zip code")]
        public string PatientCityStateAndZipcode
        {
            get
            {
                // Always adds ", " even when the city is empty, unlike PatientFullAddress.
                return PatientCity + ", " + PatientStateCode + " " + PatientZipCode;
            }
        }

        public string ForeignIdentifier { get; set; }
        public string SpecimenType { get; set; }

        public string OrderNumberSpecimenType
        {
            // Direct concatenation with no separator; a null SpecimenType leaves just the order
            // number.
            get { return OrderNumber + SpecimenType; }
        }

        private static ZebraOrderDataFieldSet _default;
        public static ZebraOrderDataFieldSet Default
        {
            get
            {
                // Created lazily and shared by all callers; SpecimenType stays null in the sample.
                return _default ?? (_default = new ZebraOrderDataFieldSet()
                {
                    OrderNumber = "LR2014031300123",
                    OrderDate = "3/13/2014",
                    OrderRun = 1,
                    CollectionDate = "3/15/2014",
                    Tests = "CMP, BMP",
                    PatientName = "DOE, JOHN",
                    CollectionSite = "HEAD",
                    PatientId = "1234567890",
                    PatientDob = "7/04/1978",
                    PatientAddress = "192 PLAINFIELD RD",
                    PatientCity = "CREST HILL",
                    PatientStateCode = "IL",
                    PatientZipCode = "60403",
                    ForeignIdentifier = "F. Identifier"
                });
            }
        }

        /// <summary>
        /// Every field is a string or an int, so the copy shares no mutable state with the source
        /// and editing one leaves the other unchanged.
        /// </summary>
        public object Clone()
        {
            // Copies the backing fields so the getter prefixes are not applied twice.
            return new ZebraOrderDataFieldSet()
            {
                OrderNumber = OrderNumber,
                OrderDate = OrderDate,
                OrderRun = OrderRun,
                CollectionDate = CollectionDate,
                Tests = Tests,
                PatientName = PatientName,
                CollectionSite = CollectionSite,
                _patientId = _patientId,
                _patientDob = _patientDob,
                PatientAddress = PatientAddress,
                PatientCity = PatientCity,
                PatientStateCode = PatientStateCode,
                PatientZipCode = PatientZipCode,
                ForeignIdentifier = ForeignIdentifier,
                SpecimenType = SpecimenType
            };
        }
    }
}
