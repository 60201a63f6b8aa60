/*
 * Carries a patient's details, billing target and tested items for an ABN report, and lays the
 * tests out in rows of four. GroupedTests walks Tests in order, filling AbnGroupedTests slots
 * Test1 to Test4 and numbering rows from 1. The fee ID lists start empty.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN
{
    public class AbnDTO : LISDTO
    {
        /// <summary>
        /// The fee ID lists start empty so callers can add to them without a null check; Tests is
        /// not created here.
        /// </summary>
        public AbnDTO()
        {
            this.AdditionalFeeIds = new List<int>();
            this.TravelFeeIds = new List<int>();
        }

        public string PatientFullName { get; set; }

        public string PatientAddress { get; set; }

        public int PatientId { get; set; }

        /// <summary>
        /// Empty when there is no date; otherwise the short date pattern of the current culture.
        /// </summary>
        public string PatientBirthDateFormatted
        {
            get
            {
                if (!this.PatientBirthDate.HasValue)
                {
                    return string.Empty;
                }

                return this.PatientBirthDate.Value.ToShortDateString();
            }
        }

        public string Code { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public BillingType BillTo { get; set; }

        public int? BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public int? ClientId { get; set; }

        public ICollection<AbnTestDTO> Tests { get; set; }

        /// <summary>
        /// Rebuilt on each read. A row joins the list when its first slot is filled, so no empty
        /// row trails. Six tests give row 1 with Test1 to Test4 and row 2 with Test1 and Test2,
        /// leaving its Test3 and Test4 null. No tests give an empty list, and Tests must not be
        /// null.
        /// </summary>
        public ICollection<AbnGroupedTests> GroupedTests
        {
            get
            {
                List<AbnGroupedTests> l = new List<AbnGroupedTests>();

                int i = 1;
                int level = 1;
                AbnGroupedTests agt = new AbnGroupedTests { Level = level };
                foreach (AbnTestDTO abnTest in this.Tests)
                {
                    switch (i)
                    {
                        case 1:
                            {
                                l.Add(agt);
                                agt.Test1 = abnTest;
                                break;
                            }
                        case 2:
                            {
                                agt.Test2 = abnTest;
                                break;
                            }
                        case 3:
                            {
                                agt.Test3 = abnTest;
                                break;
                            }
                        case 4:
                            {
                                agt.Test4 = abnTest;
                                break;
                            }
                    }
                    i++;

                    if (i > 4)
                    {
                        level++;
                        i = 1;
                        agt = new AbnGroupedTests { Level = level };
                    }
                }

                return l;
            }
        }

        public IList<int> AdditionalFeeIds { get; set; }

        public IList<int> TravelFeeIds { get; set; }
    }

    /// <summary>
    /// One row of up to four tests. Unfilled slots stay null, and Level is the row number counting
    /// from 1.
    /// </summary>
    public class AbnGroupedTests
    {
        public int Level { get; set; }
        public AbnTestDTO Test1 { get; set; }
        public AbnTestDTO Test2 { get; set; }
        public AbnTestDTO Test3 { get; set; }
        public AbnTestDTO Test4 { get; set; }
    }
}
