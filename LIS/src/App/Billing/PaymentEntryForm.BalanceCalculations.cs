using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing
{
	/// <summary>
	/// Row amounts of the client payment grid; its columns carry the same fields as
	/// PaymentPostingForm's patient payment grid, so the same sums apply.
	/// </summary>
	internal partial class PaymentEntryForm : ScannerForm
	{
		/// <summary>
		/// Remaining patient share minus the share and its VAT, what has been paid, and the
		/// deductions, floored at zero; for example 500 − (100 + 15) − (50 + 30) − (20 + 10) = 275.
		/// </summary>
		private decimal CalculateUnallocated(GridView grid, int rowHandle)
		{
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal patientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335483));
			decimal patientShareVat = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335498));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal share = patientShare + patientShareVat;
			decimal deductions = value + offerDiscount;
			decimal balance = remainPatientShare - share - paid - deductions;
			// The negated comparison sends every result below zero to 0, so an overpaid row shows
			// no balance instead of a negative one.
			if (!(balance >= 0m))
			{
				return 0m;
			}
			return balance;
		}

		/// <summary>
		/// Same as CalculateUnallocated but without subtracting the patient share and its VAT; for
		/// example 500 − (20 + 10) − (50 + 30) = 390.
		/// </summary>
		private decimal CalculateNetDue(GridView grid, int rowHandle)
		{
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal deductions = value + offerDiscount;
			decimal remaining = remainPatientShare - deductions - paid;
			if (!(remaining >= 0m))
			{
				return 0m;
			}
			return remaining;
		}

		/// <summary>
		/// Remaining patient share minus the settled amount and the deductions, floored at zero.
		/// </summary>
		private decimal CalculateOutstanding(GridView grid, int rowHandle)
		{
			decimal settled = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335671));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal deductions = value + offerDiscount;
			decimal credit = remainPatientShare - settled - deductions;
			if (!(credit >= 0m))
			{
				return 0m;
			}
			return credit;
		}

		/// <summary>
		/// The reverse of CalculateNetDue with the settled amount included: it counts only the
		/// amount paid beyond the remaining share. For example (50 + 30) + 400 + (20 + 10) − 500 =
		/// 10.
		/// </summary>
		private decimal CalculateCarriedOver(GridView grid, int rowHandle)
		{
			decimal settled = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335671));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal deductions = value + offerDiscount;
			decimal amountDue = paid + settled + deductions - remainPatientShare;
			if (!(amountDue >= 0m))
			{
				return 0m;
			}
			return amountDue;
		}
	}
}
