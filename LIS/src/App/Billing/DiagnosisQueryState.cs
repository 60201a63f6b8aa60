/*
 * Nested state holder inside PermittedDiagnosisForm that groups the owning form, a diagnosis query
 * and a grid callback as public fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.LIS.System.Core;
namespace App.Billing
{
	internal partial class PermittedDiagnosisForm: GridForm {
		private sealed partial class DiagnosisQueryState {
			public PermittedDiagnosisForm Owner;
			/// <summary>
			/// Kept as IQueryable, so later filters still compose before enumeration.
			/// </summary>
			public IQueryable<BillingPermittedDiagnosis> PermittedDiagnoses;
			public Action<EntityGrid<BillingPermittedDiagnosis, PermittedDiagnosisDTO>> BoundHandler;
		}
	}
}
