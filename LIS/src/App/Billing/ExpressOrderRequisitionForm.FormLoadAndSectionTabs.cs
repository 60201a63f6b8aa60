using System;
using System.Collections.Generic;
using DevExpress.XtraTab;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace App.Billing
{
	internal partial class ExpressOrderRequisitionForm
	{
		// Fields of the case-orders state machine in ExpressOrderRequisitionForm.StateMachines, laid out like
		// those of CommentsStateMachine beside it.
		[StructLayout(LayoutKind.Auto)]
		private partial struct CaseOrdersStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public ExpressOrderRequisitionForm Owner;

			private CaseOrderRequisitionControl caseOrderControl;

			private TaskAwaiter<List<CaseOrderRequisitionDTO>> awaiter;
		}

		/// <summary>
		/// Save handler of the save and close buttons (WireEvents) and of Ctrl+Enter (OnKeyDown):
		/// validates and saves the requisition.
		/// </summary>
		private void OnLoadAsync(object sender, EventArgs e)
		{
			ConfirmAndSaveRequisition();
		}

		/// <summary>
		/// Handler of the detail tab control's page change (designer, RefreshCurrentTab): loads the
		/// newly selected detail tab.
		/// </summary>
		private void OnSectionTabChanged(object sender, TabPageChangedEventArgs e)
		{
			OnOpenOrderRequisitionTab();
		}

		/// <summary>
		/// Ids of the blank-requisition tests of the client chosen in the header, as
		/// OrderRequisitionForm2's picker reads them.
		/// </summary>
		private IEnumerable<int> GetBlankRequisitionTests(TestService testService)
		{
			return testService.GetClientBlankRequisitionTestById(requisitionHeader.ClientId);
		}

		/// <summary>
		/// Starts LoadRequisitionStateMachine2 for the given requisition; reload makes it wait for
		/// the requisition's running job first.
		/// </summary>
		private Task OpenRequisitionWithoutFormAsync(int requisitionId, bool reload)
		{
			var stateMachine = new LoadRequisitionStateMachine2 { Builder = AsyncTaskMethodBuilder.Create(), Owner = this, RequisitionId = requisitionId, ReloadRequested = reload, State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		// Tab loaders of RefreshCurrentTab, one per tab page their state machine fills: the
		// comments panel (testsTab), the documents viewer (billingTab) and the cases viewer
		// (labelsTab).
		private Task RefreshTestTreeAsync()
		{
			var stateMachine = new CommentsStateMachine { Builder = AsyncTaskMethodBuilder.Create(), Owner = this, State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task LoadFormAsync()
		{
			var stateMachine = new DocumentsStateMachine { Builder = AsyncTaskMethodBuilder.Create(), Owner = this, State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task CheckPatientAlertsAsync()
		{
			var stateMachine = new CaseOrdersStateMachine { Builder = AsyncTaskMethodBuilder.Create(), Owner = this, State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}
	}
}
