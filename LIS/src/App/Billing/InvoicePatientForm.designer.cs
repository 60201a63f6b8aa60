using System;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
		private void FilterCharges()
        {
        	FilterSelectedInvoices();
        }
		
		private void ChargeGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if(e.Column.FieldName == ResourceStrings.GetString2(170995))
			{			
				var isSelected = view.IsRowSelected(e.RowHandle);

				var charge = (MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO)view.GetRow(e.RowHandle);
				if(!isSelected)
				{
					if(charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.BILLED)
					{
						if(charge.Amount == 0)
						{
							if(charge.PriceRuleId == null)
							{
								e.Appearance.BackColor = System.Drawing.Color.Yellow;
							}
						}
					}
				}				
			}
		}

        private string FormatAmountSummary(decimal value)
		{
            return ResourceStrings.GetString2(338751) + value.ToString(ResourceStrings.GetString2(338784));
		}

		private string FormatSecondarySummary(decimal value)
		{
			return ResourceStrings.GetString2(338803) + value.ToString(ResourceStrings.GetString2(338784));
		}
		
		private void UpdateAmountSummary(object sender)
		{
			var value  = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).Columns[ResourceStrings.GetString2(170995)].SummaryItem.SummaryValue;
            statusLabel.Text = FormatAmountSummary((decimal)value);
		}
		
		private void UpdateSecondarySummary(object sender)
		{
			var value  = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).Columns[ResourceStrings.GetString2(338830)].SummaryItem.SummaryValue;
            captionLabel.Text = FormatSecondarySummary ((decimal)value);
		}
		
		private void ChargeGrid_RowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
		{
		    var singleRow = e.RowCount == 1;
		    var hasJobInProgress = invoiceActions.GetRows().Any(DelegateCache.Instance.IsJobInProgress);
			UpdateAmountSummary(sender);
            chargeActions.SetColumnsVisibility(!isBusy && e.RowCount >= 1 && !hasJobInProgress, new string[] { ResourceStrings.GetString2(338847), ResourceStrings.GetString2(338896) });
			chargeActions.SetColumnsVisibility(!isBusy && singleRow && !hasJobInProgress, new string[] { ResourceStrings.GetString2(162639) });

            chargeActions.SetColumnsVisibility(!isBusy && singleRow && !hasJobInProgress && !(e.ListDto.FirstOrDefault() is MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO firstCharge && firstCharge.ChargeType == MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.TRAVEL_FEE), new string[] { ResourceStrings.GetString2(323361) });
            chargeActions.SetColumnsVisibility(singleRow && (e.ListDto.FirstOrDefault() is MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO travelFeeCharge && travelFeeCharge.ChargeType == MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.TRAVEL_FEE && !hasJobInProgress), new string[] { ResourceStrings.GetString2(338933) });
		}

		private void ExportButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExportClick();
		}
		
		private void PrintButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			btnImprimir_Click(sender, e);
		}

		private void EditButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			btneditar_Click(sender, e);
		}
		
		private void DeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			btn_PatientAddress_Click();
		}
		
		private void ChargeOrderButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ShowBillingOrders();
		}
		
		private void CloseButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReorderAllCharges();
		}

		private void AddTravelFee(StatusEventArgs e)
		{
			var request = new TravelFeeRequest();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            request.orderIds = invoiceActions.GetRowIds().ToList();
            var billingUnits = e.Code;
            var travelFeeId = e.Count;
            request.travelFeeOrders = new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO>
            {
                new MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO
                {
                    TravelFeeId = travelFeeId,
                    BillingUnits = billingUnits
                }
            };
            request.travelFeeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>();

			try
			{
				System.Threading.Tasks.Task.Run(request.AddTravelFeeToOrders).Wait();
			}
			finally
			{
				if (request.travelFeeService != null)
				{
					((System.IDisposable)request.travelFeeService).Dispose();
				}
			}

            SplashHelper.CloseSplash(true);
		}
		
		private void ApproveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EditSelectedOrderTests();
		}
		
		private void ProcessIdsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ProcessSelectedCharges();
		}
		
		private void SendButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EditSelectedProcedures();
		}
		
		private void PendingButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			WaiveSelectedCharges();
		}
		
		private void ArchiveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PrintSentry();
		}
		
		private void DiagnosisButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddDiagnosisToSelectedInvoices();
		}
		
		private void CopyButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ChangeInvoiceQuantities();
		}
		
		private void PrintPreviewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RemoveSelectedCharges();
		}
		
		private void ApplyChargeTypeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EditSelectedCharge();
		}
    }
}
