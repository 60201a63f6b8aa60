/*
 * Flattens one order into a row of export values: scalar patient, client and date fields plus
 * collections of physicians, medications, tests, diagnoses and fees. Each *Display property turns
 * a collection into one newline-separated cell by joining each item's own formatted entry. The
 * date displays format nullable dates with dashes or return empty. Billing values are read through
 * the nested billing object, and root tests and test counts are computed from Tests on every read,
 * so nothing is cached and each getter reflects the current contents.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelExportDataDTO : LISDTO
    {
        /// <summary>
        /// Starts every collection except Tests empty and the billing object non-null, so the fee,
        /// diagnosis, medication, physician and billing getters work on a fresh instance. Tests
        /// stays null until assigned, and the test getters need it set.
        /// </summary>
        public ExcelExportDataDTO()
        {
            this.OrderingPhysicians = new List<ExcelPhysicianDTO>();
            this.Medications = new List<ExcelMedicationDTO>();
            this.BillingInformation = new ExcelBillingDTO();
            this.Diagnosis = new List<ExcelDiagnosisDTO>();
            this.TravelFees = new List<ExcelTravelFeeDTO>();
            this.AdditionalFees = new List<ExcelAdditionalFeeDTO>();
        }

        public string Code { get; set; }

        public DateTime? CollectionDate { get; set; }

        /// <summary>
        /// A missing date gives an empty string; otherwise two-digit month and day and a four-digit
        /// year, joined by literal dashes.
        /// </summary>
        public string CollectionDateDisplay
        {
            get
            {
                if (!this.CollectionDate.HasValue)
                {
                    return string.Empty;
                }
                return this.CollectionDate.Value.ToString("MM-dd-yyyy");
            }
        }

        public IEnumerable<ExcelPhysicianDTO> OrderingPhysicians { get; set; }

        /// <summary>
        /// Each physician's "Last, First" name on its own line; an empty list yields an empty
        /// string.
        /// </summary>
        public string OrderingPhysiciansDisplay
        {
            get
            {
                return string.Join("\n", this.OrderingPhysicians.Select(x => x.FullName).ToList());
            }
        }

        public string PrimaryPhysicianLastName { get; set; }

        public string PrimaryPhysicianFirstName { get; set; }

        /// <summary>
        /// Two names give "Last, First". With an empty or null last name the comma is dropped and
        /// the result begins with a space, e.g. " Jane".
        /// </summary>
        public string PrimaryPhysicianDisplay
        {
            get
            {
                return this.PrimaryPhysicianLastName + (!string.IsNullOrEmpty(this.PrimaryPhysicianLastName) ? "," : string.Empty) + " " + this.PrimaryPhysicianFirstName;
            }
        }

        public IEnumerable<ExcelMedicationDTO> Medications { get; set; }

        public string MedicationsDisplay
        {
            get
            {
                return string.Join("\n", this.Medications.Select(x => x.DisplayEntry).ToList());
            }
        }

        public IEnumerable<ExcelTestDTO> Tests { get; set; }

        /// <summary>
        /// Level 0 marks the top of the test hierarchy. The filter is lazy, so it runs again on
        /// each enumeration and follows later changes to Tests.
        /// </summary>
        public IEnumerable<ExcelTestDTO> RootTests
        {
            get
            {
                return this.Tests.Where(x => x.Level == 0);
            }
        }

        public string TestsDisplay
        {
            get
            {
                return string.Join("\n", this.Tests.Select(x => x.TestDisplay).ToList());
            }
        }

        public string RootTestsDisplay
        {
            get
            {
                return string.Join("\n", this.RootTests.Select(x => x.TestDisplay).ToList());
            }
        }

        /// <summary>
        /// Counts every test regardless of level, so tests below level 0 add to the total along
        /// with their parents.
        /// </summary>
        public int TestCount
        {
            get
            {
                return this.Tests.Count();
            }
        }

        /// <summary>
        /// Counted by TestType over the whole list, not only root tests; the super-panel count
        /// below matches ORDER_PROFILE entries.
        /// </summary>
        public int PanelCount
        {
            get
            {
                return this.Tests.Count(x => x.Type == TestType.PANEL);
            }
        }

        public int SuperPanelCount
        {
            get
            {
                return this.Tests.Count(x => x.Type == TestType.ORDER_PROFILE);
            }
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public DateTime? PatientDoB { get; set; }

        public string PatientDoBDisplay
        {
            get
            {
                if(!this.PatientDoB.HasValue)
                {
                    return string.Empty;
                }

                return this.PatientDoB.Value.ToString("MM-dd-yyyy");
            }
        }

        public string Ssn { get; set; }

        public string PatientId { get; set; }

        public int ClientId { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        public string Unit { get; set; }

        public BillingType BillTo { get; set; }

        /// <summary>
        /// The enum member name in upper case, using the current culture's casing rules.
        /// </summary>
        public string BillToDisplay
        {
            get
            {
                return this.BillTo.ToString().ToUpper();
            }
        }

        /// <summary>
        /// The three Billing* properties below read straight through this object, so it must stay
        /// non-null; the constructor supplies an empty one.
        /// </summary>
        public ExcelBillingDTO BillingInformation { get; set; }

        public string BillingBillType
        {
            get
            {
                return this.BillingInformation.BillingBillType;
            }
        }

        public string BillingPayerName
        {
            get
            {
                return this.BillingInformation.BillingPayerName;
            }
        }

        public string BillingInsuranceId
        {
            get
            {
                return this.BillingInformation.BillingInsuranceId;
            }
        }

        public IEnumerable<ExcelDiagnosisDTO> Diagnosis { get; set; }

        /// <summary>
        /// One diagnosis per line, as its dot-padded code and short name; the travel and additional
        /// fee displays below use the same newline join.
        /// </summary>
        public string DiagnosisDisplay
        {
            get
            {
                return string.Join("\n", this.Diagnosis.Select(x => x.EntryDisplay).ToList());
            }
        }

        public IEnumerable<ExcelTravelFeeDTO> TravelFees { get; set; }

        public string TravelFeesDisplay
        {
            get
            {
                return string.Join("\n", this.TravelFees.Select(x => x.EntryDisplay).ToList());
            }
        }

        public IEnumerable<ExcelAdditionalFeeDTO> AdditionalFees { get; set; }

        public string AdditionalFeesDisplay
        {
            get
            {
                return string.Join("\n", this.AdditionalFees.Select(x => x.EntryDisplay).ToList());
            }
        }

    }
}
