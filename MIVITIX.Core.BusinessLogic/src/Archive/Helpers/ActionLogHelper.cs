/*
 * Turns an action log entry into a readable label for the entity it records, picking the log
 * subclass and the label format from the entry's LogType.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
	[Obsolete("This wont be used anymore.")]
	public static class ActionLogHelper
	{
		public static string EntityIdentification(this ActionLog self)
		{
			// Requisition, order, result and microbiology logs give the linked code value; patient
			// logs give full name, " - " and patient code; standing order logs give the patient's
			// full name, " - " and the test short name.
			switch (self.LogType)
			{
				case LogType.Requisition:
					return (self as RequisitionActionLog).Requisition.CodeValue;
				case LogType.Order:
					return (self as OrderActionLog).Order.CodeValue;
				case LogType.Patient:
					var patient = ((self as PatientActionLog).Patient);
					return patient.FullName() + " - " + patient.Code;
				case LogType.Result:
					return (self as ResultsActionLog).Order.CodeValue;
				case LogType.StandingOrder:
					var so = (self as StandingOrderActionLog).StandingOrder;
					return so.Patient.FullName() + " - " + so.Test.ShortName;
				case LogType.MicrobiologyResult:
					return (self as MicrobiologyResultsActionLog).Order.CodeValue;
				default:
					// Any LogType not handled above throws.
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
