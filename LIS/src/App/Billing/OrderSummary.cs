/*
 * Carries one order's values together with its related medications, patient room, test links and
 * instrument-file links.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class OrderSummary
    {
        public int Id { get; set; }

        /// <summary>
        /// Built lazily and rebuilt on each enumeration: every medication's Id is followed at once
        /// by the Ids of its direct children, and grandchildren are never visited. For medication 5
        /// with children 7 and 9, then medication 8, it yields 5, 7, 9, 8. Duplicates are not
        /// removed, and Medications must be non-null when enumerated.
        /// </summary>
        public IEnumerable<int> MedicationIdValues
        {
            get
            {
                foreach (var medication in Medications)
                {
                    yield return medication.Id;
                    foreach (var childrenMedication in medication.ChildrenMedications)
                    {
                        yield return childrenMedication.Id;
                    }
                }
            }
        }

        public IList<Medication> Medications { get; set; }

        public string CodeValue { get; set; }

        public string ClientName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public DateTime? BirthDate { get; set; }

        public string PatientCode { get; set; }

        public OrderStatus StatusValue { get; set; }

        public string ReportComment { get; set; }

        public Room PatientRoom { get; set; }

        public DateTime OrderDate { get; set; }

        public IList<M2MOrderTest> Tests { get; set; }

        public IList<M2MOrderInstrumentFile> InstrumentFiles { get; set; }
    }
}
