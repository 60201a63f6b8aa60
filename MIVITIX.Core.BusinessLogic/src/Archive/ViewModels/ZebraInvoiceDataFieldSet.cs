/*
 * Holds invoice and patient values as display text for a printed invoice. PatientId and PatientDob
 * store the raw value but add a label when read, and two address getters compose the patient
 * address fields. Default lazily builds one shared sample instance, and Clone copies the raw
 * backing values so the labels are not applied twice.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.")]
    public class ZebraInvoiceDataFieldSet:ICloneable
    {
        public string OrderNumber { get; set; }
        public string InvoiceCode { get; set; }
        public string BilledDate { get; set; }
        public string ClientAddress { get; set; }
        public string ClientName { get; set; }
        public string PatientName { get; set; }

        private string _patientId;
        public string PatientId
        {
            // Returns the stored value with a "PT ID:" label; a null value still yields the bare
            // label.
            get { return string.Format("PT ID:{0}", _patientId); }
            set { _patientId = value; }
        }

        private string _patientDob;
        [Display(Name = "Patient DOB")]
        public string PatientDob
        {
            get { return string.Format("DOB:{0}", _patientDob); }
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
                // The comma follows the city only when the city is not empty, and the street is on
                // the line above the rest.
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
                // Unlike PatientFullAddress, this always inserts ", " even when the city is empty.
                return PatientCity + ", " + PatientStateCode + " " + PatientZipCode;
            }
        }

        private static ZebraInvoiceDataFieldSet _default;
        public static ZebraInvoiceDataFieldSet Default
        {
            get
            {
                // Created on first read and then returned as the same instance each time, so
                // changes made to it show up in every later read.
                return _default ?? (_default = new ZebraInvoiceDataFieldSet()
                {
                    OrderNumber = "LR2014031300123",
                    InvoiceCode = "INV2014031300123",
                    BilledDate = "3/13/2014",
                    ClientAddress = string.Empty,
                    ClientName = string.Empty,
                    PatientName = "DOE, JOHN",
                    PatientId = "1234567890",
                    PatientDob = "7/04/1978",
                    PatientAddress = "192 PLAINFIELD RD",
                    PatientCity = "CREST HILL",
                    PatientStateCode = "IL",
                    PatientZipCode = "60403"
                });
            }
        }

        public object Clone()
        {
            // Copies the backing fields rather than PatientId and PatientDob, because those
            // getters return labelled text. Copying "1" through the getter would store "PT ID:1",
            // which would then read as "PT ID:PT ID:1".
            return new ZebraInvoiceDataFieldSet()
            {
                OrderNumber = OrderNumber,
                InvoiceCode = InvoiceCode,
                BilledDate = BilledDate,
                ClientAddress = ClientAddress,
                ClientName = ClientName,
                PatientName = PatientName,
                _patientId = _patientId,
                _patientDob = _patientDob,
                PatientAddress = PatientAddress,
                PatientCity = PatientCity,
                PatientStateCode = PatientStateCode,
                PatientZipCode = PatientZipCode
            };
        }
    }
}
