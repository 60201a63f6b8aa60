namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Domain.Data.Entities.Archive;
	using Domain.Data.Extensions;
	using LinqKit;
	using Shared.Enums;
	using Billing = MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing;


	/// <summary>
	/// Billing Extension for Charges
	/// </summary>
	[Obsolete("This wont be used anymore.")]
	internal static class ChargeExtension
	{
		/// <summary>
		/// Gets by type and reference id the charge from the collection, optimized.
		/// </summary>
		/// <param name="collection">The billing item.</param>
		/// <param name="type">The type of billing item</param>
		/// <param name="referenceId">The reference identifier (test, procedure, other test or organism).</param>
		/// <param name="cptCodeId">The cpt code identifier.</param>
		/// <param name="foreignId">The foreign identifier.</param>
		/// <returns>
		/// The test
		/// or null if not defined
		/// </returns>
		internal static InvoiceData GetCharge(this IEnumerable<InvoiceData> collection,
										BillableType type,
										int referenceId,
										int? cptCodeId = null,
										int? foreignId = null)
		{
			// The predicate starts from the billable kind, so a line of another kind never matches
			// even when its reference id happens to be equal.
			System.Linq.Expressions.Expression<Func<InvoiceData, Boolean>> pred = m => m.GetBillableType() == type;

			// Each kind compares a different id column; the reference id means nothing without the
			// kind that selects the column.
			switch (type)
			{
				case BillableType.Test:
					pred = pred.And(m => m.TestId == referenceId);
					break;
				case BillableType.Procedure:
					pred = pred.And(m => m.ProcedureId == referenceId);
					// Without a foreign id, procedure lines match on the procedure id alone, and
					// the first one in collection order is returned.
					if (foreignId != null)
					{
						pred = pred.And(m => m.OtherTestId == foreignId);
					}
					break;
				case BillableType.Aditional:
					pred = pred.And(m => m.AditionalFeeId == referenceId);
					break;
				case BillableType.Travel:
					pred = pred.And(m => m.TravelFeeId == referenceId);
					break;
				case BillableType.Organism:
					pred = pred.And(m => m.OrganismId == referenceId);
					if (foreignId != null)
					{
						pred = pred.And(m => m.OtherTestId == foreignId);
					}
					break;
				case BillableType.Antibiotic:
					pred = pred.And(m => m.SensitivityOrganismId == referenceId);
					if (foreignId != null)
					{
						pred = pred.And(m => m.OtherTestId == foreignId);
					}
					break;
				case BillableType.TestBillingRule:
					pred = pred.And(m => m.TestBillingRuleId == referenceId);
					break;
				case BillableType.All:
				case BillableType.None:
				default:
					// All and None are not single kinds of line, so they are rejected before any
					// search runs.
					throw new ArgumentOutOfRangeException("type", type, null);
			}

			// A null code leaves the code unconstrained, so any code on a matching line is
			// accepted.
			if (cptCodeId != null)
			{
				pred = pred.And(m => m.CptCodeId == cptCodeId);
			}

			// The predicate is compiled before the null check, so an invalid type throws even when
			// the collection is null.
			System.Func<InvoiceData, Boolean> seach = pred.Compile();

			// If collection is null there's no need to search
			if (collection == null)
			{
				return null;
			}

			return collection.FirstOrDefault(seach);
		}

		/// <summary>
		/// Gets the set of elements in MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceData
		/// </summary>
		/// <typeparam name="T">The type of proyected value</typeparam>
		/// <param name="elements">The elements.</param>
		/// <param name="type">The type.</param>
		/// <param name="function">The function.</param>
		/// <returns>An enumerable collection of type T</returns>
		internal static IEnumerable<T> MakeProjection<T>(this IEnumerable<InvoiceData> elements, BillableType type, Func<InvoiceData, T> function)
		{
			// HasFlag treats the type as a set of flags, so a combined value selects lines of
			// every kind it contains. The query is deferred, and a null collection only throws
			// when it is enumerated.
			return
				elements
					.Where(
						m =>
							type.HasFlag(m.GetBillableType()))
					.Select(function);
		}

		/// <summary>
		/// Unlike GetCharge, the code id comes before the reference id here, and no kind filter is
		/// applied.
		/// </summary>
		internal static RebillData GetRebillCharge(this IEnumerable<RebillData> elements, BillableType type, int? cptCodeId, int referenceId, int? foreignId = null)
		{
			System.Linq.Expressions.Expression<Func<RebillData, Boolean>> pred = m => cptCodeId == null || m.CptCodeId == cptCodeId;

			switch (type)
			{
				case BillableType.Test:
					pred = pred.And(m => m.TestId == referenceId);
					break;
				case BillableType.Procedure:
					pred = pred.And(m => m.ProcedureId == referenceId);
					break;
				case BillableType.Aditional:
					pred = pred.And(m => m.AditionalFeeId == referenceId);
					break;
				case BillableType.Travel:
					pred = pred.And(m => m.TravelFeeId == referenceId);
					break;
				case BillableType.Organism:
					// The foreign id is always compared here, so a null foreign id matches only
					// lines whose OtherTestId is also null.
					pred = pred.And(m => m.OrganismId == referenceId && m.OtherTestId == foreignId);
					break;
				case BillableType.Antibiotic:
					pred = pred.And(m => m.SensitivityOrganismId == referenceId && m.OtherTestId == foreignId);
					break;
				case BillableType.All:
				case BillableType.None:
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}

			System.Func<RebillData, Boolean> seach = pred.Compile();

			// If collection is null there's no need to search
			if (elements == null)
			{
				return null;
			}

			return elements.FirstOrDefault(seach);
		}


		/// <summary>
		/// Gets from Business layer Insurance invoice charge.
		/// </summary>
		/// <param name="charge">The charge.</param>
		/// <returns>MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceData from charge.</returns>
		/// <exception cref="System.ArgumentNullException">charge</exception>
		internal static InvoiceData GetInvoiceCharge(this Billing.Invoice.InsuranceInvoiceCharge charge)
		{
			// Validations
			if (charge == null)
			{
				throw new ArgumentNullException("charge");
			}

			// Only the id column for the charge's kind is set below; the other id columns keep
			// their defaults.
			InvoiceData item = new InvoiceData
			{
				CptCodeId = charge.CptCodeId,
				SinglePrice = charge.ChargePrice,
				IsNativePrice = charge.IsNativePrice,
				UnitCount = charge.UnitCount,
				Number = charge.Number
			};

			// None and values not listed fall through without an error, and the returned line then
			// has no reference id set.
			switch (charge.Type)
			{
				case BillableType.Test:
					item.TestId = charge.ReferenceId;
					break;
				case BillableType.Procedure:
					item.ProcedureId = charge.ReferenceId;
					break;
				case BillableType.Aditional:
					item.AditionalFeeId = charge.ReferenceId;
					break;
				case BillableType.Travel:
					item.TravelFeeId = charge.ReferenceId;
					break;
				case BillableType.Organism:
					item.OrganismId = charge.ReferenceId;
					item.OtherTestId = charge.ForeignId;
					break;
				case BillableType.Antibiotic:
					item.SensitivityOrganismId = charge.ReferenceId;
					item.OtherTestId = charge.ForeignId;
					break;
				case BillableType.TestBillingRule:
				case BillableType.All:
					throw new System.ComponentModel.InvalidEnumArgumentException("Unsupported charge type.");
			}

			return item;
		}

		/// <summary>
		/// Gets from Business layer Insurance invoice charge.
		/// </summary>
		/// <param name="charge">The charge.</param>
		/// <returns>MIVITIX.Core.Domain.Data.Entities.Archive.BilledEntityFree from charge.</returns>
		internal static BilledEntityFree GetInvoiceFreeCharge(this Billing.Invoice.InsuranceInvoiceCharge charge)
		{
			// A null charge throws NullReferenceException here rather than ArgumentNullException.
			return new MIVITIX.Core.Domain.Data.Entities.Archive.BilledEntityFree
			{
				CptCodeId = charge.CptCodeId,
				BillableType = charge.Type,
				ItemId = charge.ReferenceId
			};
		}

		/// <summary>
		/// Rebills the charge by matching the rebill charge.
		/// </summary>
		/// <param name="invoiceCharge">The invoice charge.</param>
		/// <param name="rebillCharge">The rebill charge.</param>
		/// <param name="patientResponsability">if set to <c>true</c> [patient responsability].</param>
		/// <exception cref="System.ArgumentNullException">invoiceCharge or rebillCharge</exception>
		internal static void RebillCharge(this InvoiceData invoiceCharge, RebillData rebillCharge, bool patientResponsability)
		{
			// Validations
			if (invoiceCharge == null)
			{
				throw new ArgumentNullException("invoiceCharge");
			}

			if (rebillCharge == null)
			{
				throw new ArgumentNullException("rebillCharge");
			}

			// As StillOwing is not calculated in this level we need to skip those who are
			// already on "rebilling" state. 
			if (invoiceCharge.IsRebilling)
			{
				// A line already being rebilled keeps its earlier RebilledPaid, and a second
				// rebill cannot overwrite it.
				return;
			}

			// Rebill items can be paid if:
			// 1) Charge unit price is 0 and nothing has been paid.
			// 2) Charge unit price is greater than rebill paid amount.
			if (invoiceCharge.Price == 0 && rebillCharge.Paid <= 0)
			{
				// A zero-priced line counts as rebillable only when nothing, or a negative amount,
				// was paid.
				invoiceCharge.IsRebilling = true;
			}
			else if (invoiceCharge.Price > rebillCharge.Paid)
			{
				// Rebill partial payments
				invoiceCharge.RebilledPaid = rebillCharge.Paid;
				// For example, with a price of 100 and 40 paid, RebilledPaid becomes 40 and the
				// line is marked. With 100 paid, it is left unchanged.
				invoiceCharge.IsRebilling = true;
			}
		}

	}
}
