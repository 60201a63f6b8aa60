/*
 * Groups insurance charges into one numbered batch for an order. Add accepts a charge only if it
 * has the batch's ordering physician, a CPT code not yet in the batch, and keeps the distinct
 * diagnosis count within the maximum. Accepted charges are stamped with the batch number and added
 * to Charges.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	internal class ChargeBatch: IChargeBatch
	{
		private HashSet<int> _dxs;
		private readonly HashSet<int> _cptCodes;
		private readonly int _max;
		private readonly int _batch;
		private int _physician;

		private ChargeBatch()
		{
			Charges = new List<ChargeInsuranceDTO>();
			_dxs = new HashSet<int>();
			_cptCodes = new HashSet<int>();
		}

		public ChargeBatch(int max, int batch, int orderId): this()
		{
			_max = max;
			_batch = batch;
			OrderId = orderId;
		}

		public bool Fully => _dxs.Count() > _max;
		public IList<ChargeInsuranceDTO> Charges { get; }
		public int OrderId { get; }
		public int BatchNumber => _batch;

		public bool Add(ChargeInsuranceDTO charge)
		{
			// Zero means no physician yet; the first accepted charge sets it below.
			if (_physician > 0 && _physician != charge.OrderingPhysician.Id)
			{
				return false;
			}
		    if (!charge.CptCodeId.HasValue || _cptCodes.Contains(charge.CptCodeId.Value))
			{
				return false;
			}

			// Works on a copy so a rejected charge leaves _dxs unchanged. For example, with max 4
			// and {10,11,12} held, diagnoses 12 and 13 give a count of 4 and are accepted, while
			// 13 and 14 give 5 and are rejected.
			var dxs = new HashSet<int>(_dxs);
			if (charge.Diagnosis1 != null && !string.IsNullOrEmpty(charge.Diagnosis1.Code))
			{
				dxs.Add(charge.Diagnosis1.Id);
			}
			if (charge.Diagnosis2 != null && !string.IsNullOrEmpty(charge.Diagnosis2.Code))
			{
				dxs.Add(charge.Diagnosis2.Id);
			}
			if (charge.Diagnosis3 != null && !string.IsNullOrEmpty(charge.Diagnosis3.Code))
			{
				dxs.Add(charge.Diagnosis3.Id);
			}
			if (charge.Diagnosis4 != null && !string.IsNullOrEmpty(charge.Diagnosis4.Code))
			{
				dxs.Add(charge.Diagnosis4.Id);
			}
			if (dxs.Count() > _max)
			{
				return false;
			}

			if (_physician == 0) { _physician = charge.OrderingPhysician.Id; }
		    _cptCodes.Add(charge.CptCodeId.Value);
			_dxs = dxs;
			charge.Batch = _batch;
			Charges.Add(charge);
			return true;
		}
	}
}
