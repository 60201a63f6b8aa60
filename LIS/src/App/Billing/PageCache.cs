/*
 * Carries the fields of one order with its patient, client, room, medications and tests, and
 * flattens the medications into a sequence of ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;


namespace App.Billing
{
    internal class PageCache
    {
		public int Id { get; set; }

		/// <summary>
		/// Lazily yields each medication's Id followed by the Ids of its direct children only,
		/// without removing repeats; parent 1 with children 2 and 3, then parent 4, gives 1, 2, 3,
		/// 4. Enumerating fails if Medications is null.
		/// </summary>
		public IEnumerable<int> MedicationIds
		{
			get
			{
				foreach (var medication in Medications)
				{
					yield return medication.Id;

					foreach (var child in medication.ChildrenMedications)
					{
						yield return child.Id;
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
    }
}
