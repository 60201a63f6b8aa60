/*
 * Finds the bill type name of the active patient billing entry at a given billing order.
 */
using AutoMapper;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	partial class OrderBillingUpdater : IDisposable
	{
		private string FindBillTypeName(IEnumerable<PatientBillingInformation> billings, int order)
		{
			// Inactive entries are dropped first; among active entries with that order the first
			// in sequence wins, and no match gives an empty string.
			return billings
				.Where(p => p.Active)
				.FirstOrDefault(p => p.BillingOrder == order)?.BillType.Name ?? string.Empty;
		}
	}
}
