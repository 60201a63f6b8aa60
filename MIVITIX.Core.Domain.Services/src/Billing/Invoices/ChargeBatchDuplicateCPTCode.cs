/*
 * Batches charges like ChargeBatch, but a CPT code may repeat if its units or price differ. Each
 * accepted charge's code, units and price are recorded, and Add rejects a charge that matches all
 * three. The physician lock and the diagnosis ceiling work the same way, and the diagnosis set is
 * replaced only once a charge is accepted.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	internal class ChargeBatchDuplicateCPTCode: IChargeBatch
	{
		private HashSet<int> _dxs;
		private readonly HashSet<CptCodeBatch> _cptCodes;
		private readonly int _max;
		private readonly int _batch;
		private int _physician;

		private ChargeBatchDuplicateCPTCode()
		{
			Charges = new List<ChargeInsuranceDTO>();
			_dxs = new HashSet<int>();
			_cptCodes = new HashSet<CptCodeBatch>();
		}

		public ChargeBatchDuplicateCPTCode(int max, int batch, int orderId): this()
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
			if (_physician > 0 && _physician != charge.OrderingPhysician.Id)
			{
				return false;
			}
		    // Duplicates are found by comparing fields with Any, since CptCodeBatch defines no
		    // value equality. For example, code 5 at 1 unit for 20.00 blocks an identical line,
		    // but not code 5 at 2 units.
		    if (!charge.CptCodeId.HasValue || _cptCodes.Any(t => t.Id == charge.CptCodeId.Value && t.NumberOfUnits == charge.NumberOfUnits &&  t.Price == charge.Price))
			{
				return false;
			}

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

			// Only the first accepted charge fixes the physician; an Id of 0 leaves it unset.
			if (_physician == 0) { _physician = charge.OrderingPhysician.Id; }
            _cptCodes.Add(new CptCodeBatch() { Id = charge.CptCodeId.Value, NumberOfUnits = charge.NumberOfUnits, Price = charge.Price});
			_dxs = dxs;
			charge.Batch = _batch;
			Charges.Add(charge);
			return true;
		}
	}
}
