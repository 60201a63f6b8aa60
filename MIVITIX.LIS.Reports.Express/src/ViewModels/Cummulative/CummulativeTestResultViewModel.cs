/*
 * Turns one ordered test into a row of a patient's cumulative result history. The base view model
 * is filled first, and then this constructor overwrites the result, flag, unit and range with
 * formatted values. It also adds patient, client, order and date fields taken from the test's
 * order.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Cummulative
{
	public class CummulativeTestResultViewModel : BaseResultViewModel
	{
		public string OrderCode { get; set; }
		public string OrderDate { get; set; }
		public string CollectionDate { get; set; }
		public int PatientID { get; set; }
		public DateTime CollectionDte { get; set; }
		public int ClientId { get; set; }
		public decimal ResultDecimal { get; set; }

		public string FlagShortName
		{
			get
			{
				// Null or empty flags are returned unchanged; otherwise only the first character
				// is kept, prefixed by SettingsConstants.Equals when the flag contains FlagEquals.
				if (!string.IsNullOrEmpty(Flag))
				{
					return (Flag.Contains(SettingsConstants.FlagEquals) ? SettingsConstants.Equals : string.Empty) + Flag.Substring(0, 1);
				}

				return Flag;
			}
		}

		public CummulativeTestResultViewModel(M2MOrderTest ot, bool preview = false): base(ot, preview)
		{
			PatientID = ot.Order.PatientId;
			Result = ot.ResultFormatted();
			Flag = ot.GetFlag();
			// Null and empty units both become empty text, and the reference range below is also
			// trimmed.
			MeasuringUnit = ot.MeasuringUnit != null && ot.MeasuringUnit != string.Empty ? ot.MeasuringUnit : string.Empty;
			ReferenceRange = ot.ReferenceRange != null && ot.ReferenceRange != string.Empty ? ot.ReferenceRange.Trim() : string.Empty;

			var decimalResult = ot.GetDecimalResult();
			// The value -1 stands in when the result has no decimal value.
			ResultDecimal = decimalResult.GetValueOrDefault(-1m);
			// Orders without a collection date use the order date, both here and in the
			// CollectionDate string below.
			CollectionDte = ot.Order.CollectionDate ?? ot.Order.OrderDate;
			ClientId = ot.Order.PatientClientId;
			OrderCode = ot.Order.CodeValue;
			OrderDate = ot.Order.OrderDate.ToShortDateUtc(); // Convert to SHORT date string
			CollectionDate = ot.Order.CollectionDate == null ? ot.Order.OrderDate.ToShortDateUtc() : ot.Order.CollectionDate.ToShortDateUtc(); // Convert to SHORT date string
		}

	}
}
