/*
 * Sets up the billing order grid: binds its rows to a query, turns on multi-select, attaches an
 * export formatter, wires a setup delegate to each column of vwBillingOrders, and builds the
 * toolbar menu tree. ColumnConfigurator holds the Query field, and ConfigureColumns reads it, so
 * Query must be assigned before ConfigureColumns runs. Column setup delegates come from the shared
 * DelegateCache.Instance. Every menu action is a method on Owner, so ConfigureColumns is the only
 * link between the grid and the form that handles clicks.
 */
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using LIS.Express.Core.BarItems;
using System.Collections.Generic;

namespace App.Billing
{
	internal partial class BillingOrderExporter : GridForm	{
		private sealed partial class ColumnConfigurator	{
			/// <summary>The billing order search query the grid rows are bound to (set by BindBillingOrderGrid).</summary>
			public System.Linq.IQueryable<vwBillingOrders> Query;

			/// <summary>
			/// Runs a single fluent chain on the given grid. Each call takes the grid and returns
			/// an EntityGrid of the same generic type, so the steps apply in written order. Nothing
			/// is read from the grid's current contents: all rows come from Query and the
			/// DAOBillingOrder projection. Menu handlers are bound to Owner's methods when this
			/// runs, so a handler renamed or removed on Owner breaks the build here, not at click
			/// time.
			/// </summary>
			internal void ConfigureColumns(EntityGrid<vwBillingOrders,BillingOrderSearchDTO> grid){
				  // Row binding comes first, before any column or menu setup. It pairs the search
				  // query with ProjectionBillingOrderSearch, which gives the BillingOrderSearchDTO
				  // shape, and uses the FeedBack data source type. Multi-select is turned on
				  // because many menu actions below, such as confirm, close, review and label
				  // printing, are meant to act on a set of chosen orders.
				  EntityGrid<vwBillingOrders,BillingOrderSearchDTO> configured =  grid
					.BindRows( this.Query
					  , DAOBillingOrder.ProjectionBillingOrderSearch()
					  , LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack
					)
					.WithMultiSelect(true);
				// Each ConfigureColumn call names a vwBillingOrders property and a setup delegate
				// from DelegateCache.Instance, and the other arguments are left at their defaults.
				// Only three columns differ: PatientPhone passes Owner.CleanText in the fourth
				// slot, DiagnosisCodes passes Owner.ResolveDiagnosisCodes in the eighth, and
				// OrderStatus alone passes true in the last. Menu names and captions come from
				// ResourceStrings.GetString2 by number. One submenu holds most order actions, with
				// travel fee assign and remove nested one level deeper. The last two top-level
				// items have no image and set DefaultEnabled. SelectAllOrdersDocuments backs two
				// items, and two items use lambdas that drop sender and e.
				configured =
						  configured.WithExportFormatter(CreatePatientDobFormat)
						.MarkClean()
						.ConfigureColumn(m => m.Id, DelegateCache.Instance.ConfigureIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderCode, DelegateCache.Instance.ConfigureReferenceColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientId, DelegateCache.Instance.HideIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientLastName, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientFirstName, DelegateCache.Instance.ConfigureCodeColumn2, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientDoB, DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientGender, DelegateCache.Instance.ConfigureNotesColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.ClientId, DelegateCache.Instance.ConfigureSortableIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Client, DelegateCache.Instance.ConfigureStatusTextColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Unit, DelegateCache.Instance.ConfigureLinkTextColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.RoomBed, DelegateCache.Instance.ConfigureWrappedTextColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.TestNames, DelegateCache.Instance.HideTextColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Tags, DelegateCache.Instance.ConfigureNameColumn2, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderBillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.BillTypeId, DelegateCache.Instance.HideNullableIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.BillType, DelegateCache.Instance.ConfigureWideTextColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PayerId, DelegateCache.Instance.HideNullableKeyColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Payer, DelegateCache.Instance.ConfigureCustomerNameColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderStatus, DelegateCache.Instance.ConfigureOrderStatusColumn, null, null, null, false, Priority2.None, null, true)
						.ConfigureColumn(m => m.OrderBillingStatus, DelegateCache.Instance.ConfigureBillingStatusColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientMiddleName, DelegateCache.Instance.HideCodeColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderDate, DelegateCache.Instance.HideDateColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderCollectionDate, DelegateCache.Instance.HideNullableDateColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderReceivedDate, DelegateCache.Instance.HidePaymentDateColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientAddress, DelegateCache.Instance.HideNoteColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientCityId, DelegateCache.Instance.HideSortKeyColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientCity, DelegateCache.Instance.HideSubjectColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientStateId, DelegateCache.Instance.HideLinkIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientState, DelegateCache.Instance.HideReferenceColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientZipCodeId, DelegateCache.Instance.HideGroupIdColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientZipCode, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientZipCodeExtra, DelegateCache.Instance.ConfigureNameColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.OrderingPhysicians, DelegateCache.Instance.ConfigureStatusColumn, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.InsuranceId, DelegateCache.Instance.SetCodeColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.DiagnosisCodes, DelegateCache.Instance.ConfigureTypeColumn, null, null, null, false, Priority2.None, Owner.ResolveDiagnosisCodes, false)
						.ConfigureColumn(m => m.AditionalFee, DelegateCache.Instance.SetTypeColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.TravelFee, DelegateCache.Instance.SetNameColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.PatientPhone, DelegateCache.Instance.SetDateColumnWidth, null, Owner.CleanText, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Payer2, DelegateCache.Instance.SetAmountColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.Payer3, DelegateCache.Instance.SetStatusColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.InsuranceId2, DelegateCache.Instance.SetTotalColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.InsuranceId3, DelegateCache.Instance.SetReferenceColumnWidth, null, null, null, false, Priority2.None, null, false)
						.ConfigureColumn(m => m.ClientNPI, DelegateCache.Instance.SetNotesColumnWidth, null, null, null, false, Priority2.None, null, false)
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(216760) , Caption = ResourceStrings.GetString2(183021) , Image = LIS.Properties.Resources.Barcode_img16, ClickEvent = Owner.PrintSelectedLabels})
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(162639) , Caption = ResourceStrings.GetString2(161678) , Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = Owner.editBarButtonItem_ItemClick})
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(258308) , Caption = ResourceStrings.GetString2(401940) , Image = LIS.Properties.Resources.resetJob, ClickEvent = Owner.OnRestartJobsClick})
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(162518) , Caption = ResourceStrings.GetString2(186313) 
							, Children = new List<LISBarItem>(){
							new LISBarItem(){Name = ResourceStrings.GetString2(275505) , Caption = ResourceStrings.GetString2(147732) , Image = LIS.Properties.Resources.TransactionsImg, ClickEvent = Owner.ConfirmOrdersAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(257899) , Caption = ResourceStrings.GetString2(19044) , Image = LIS.Properties.Resources.AdditionalFee, ClickEvent = Owner.OnAddAdditionalFeeClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(257860) , Caption = ResourceStrings.GetString2(121997) , Image = LIS.Properties.Resources.CalculatorBilling, Children = new List<LISBarItem>(){
							new LISBarItem(){Name = ResourceStrings.GetString2(257946) , Caption = ResourceStrings.GetString2(398859) , Image = LIS.Properties.Resources.Add, ClickEvent = Owner.Menu_AssignTravelFee_ItemClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(257708) , Caption = ResourceStrings.GetString2(398888) , Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = Owner.Menu_RemoveTravelFee_ItemClick}
							}}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275904) , Caption = ResourceStrings.GetString2(118930) , Image = LIS.Properties.Resources.CreateInvoice, ClickEvent = Owner.btnReportMulti_Click}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275585) , Caption = ResourceStrings.GetString2(378937) , Image = LIS.Properties.Resources.Account, ClickEvent = Owner.ShowPatientOrderDialog}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275544) , Caption = ResourceStrings.GetString2(379003) , Image = LIS.Properties.Resources.Account, ClickEvent = Owner.ShowClientOrderDialog}
							,new LISBarItem(){Name = ResourceStrings.GetString2(270955) , Caption = ResourceStrings.GetString2(272680) , Image = LIS.Properties.Resources.Price_search_16, ClickEvent = Owner.btnReport_Click}
							,new LISBarItem(){Name = ResourceStrings.GetString2(276090) , Caption = ResourceStrings.GetString2(327474) , Image = LIS.Properties.Resources.no_charge, ClickEvent = (sender, e) => Owner.RunExportSteps()}
							,new LISBarItem(){Name = ResourceStrings.GetString2(276047) , Caption = ResourceStrings.GetString2(327493) , Image = LIS.Properties.Resources.Cancel_No_charge, ClickEvent = Owner.CloseOrdersAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(257985) , Caption = ResourceStrings.GetString2(272641) , Image = LIS.Properties.Resources.Update_billing_info_by_order_16, ClickEvent = Owner.ReviewOrdersAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258034) , Caption = ResourceStrings.GetString2(272705) , Image = LIS.Properties.Resources.eligibility_check, ClickEvent = Owner.OnCheckEligibilityClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258073) , Caption = ResourceStrings.GetString2(17804) , Image = LIS.Properties.Resources.Comments_img16, ClickEvent = Owner.btnReportShowAll_Click}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258104) , Caption = ResourceStrings.GetString2(359481) , Image = LIS.Properties.Resources.excel_16, ClickEvent = Owner.excelExportBarButtonItem_ItemClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275673) , Caption = ResourceStrings.GetString2(401791) , Image = LIS.Properties.Resources.cancel_oclimg16, ClickEvent = Owner.ShowFilteredOrdersAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(162602) , Caption = ResourceStrings.GetString2(215595) , Image = LIS.Properties.Resources.Patient_img16, ClickEvent = Owner.ShowFilteredOrders}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258141) , Caption = ResourceStrings.GetString2(398919) , Image = LIS.Properties.Resources.Block, ClickEvent = Owner.ShowOrderDocumentsDialogAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(162561) , Caption = ResourceStrings.GetString2(113851) , Image = LIS.Properties.Resources.Result_inqyuiry_16, ClickEvent = Owner.ShowOrderDocumentsDialog}
							,new LISBarItem(){Name = ResourceStrings.GetString2(257749) , Caption = ResourceStrings.GetString2(16556) , Image = LIS.Properties.Resources.standing_orders, ClickEvent = Owner.SelectAllOrdersDocuments}
							,new LISBarItem(){Name = ResourceStrings.GetString2(160034) , Caption = ResourceStrings.GetString2(16329) , Image = LIS.Properties.Resources.Attachment, ClickEvent = Owner.SelectAllOrdersDocuments}
							,new LISBarItem(){Name = ResourceStrings.GetString2(160009) , Caption = ResourceStrings.GetString2(15981) , Image = LIS.Properties.Resources.Cases, ClickEvent = Owner.openToolStripButton_Click}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258180) , Caption = ResourceStrings.GetString2(17576) , Image = LIS.Properties.Resources.Tags_16, ClickEvent = (sender, e) => Owner.EditOrderTags()}
							,new LISBarItem(){Name = ResourceStrings.GetString2(258203) , Caption = ResourceStrings.GetString2(16023) , Image = LIS.Properties.Resources.Audit, ClickEvent = Owner.ProcessBillingOrders}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275812) , Caption = ResourceStrings.GetString2(401885) , Image = LIS.Properties.Resources.Physician_icon_16, ClickEvent = Owner.HandleSearchClickAsync}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275765) , Caption = ResourceStrings.GetString2(401838) , Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.exportHL7BarButtonItem_ItemClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275945) , Caption = ResourceStrings.GetString2(401659) , Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.resendHl7orderRejectionBarButtonItem_ItemClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(275994) , Caption = ResourceStrings.GetString2(401722) , Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.resendHl7orderModificationBarButtonItem_ItemClick}
							,new LISBarItem(){Name = ResourceStrings.GetString2(276987) , Caption = ResourceStrings.GetString2(402342) , Image = LIS.Properties.Resources.force_reset, ClickEvent = Owner.HandleBarItemClickAsync}
							}}
						)
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(162485) , Caption = ResourceStrings.GetString2(393500) , ClickEvent = Owner.AttachToParentAndShow, DefaultEnabled = true})
						.AddBarItemTree( new LISBarItem(){Name = ResourceStrings.GetString2(162462) , Caption = ResourceStrings.GetString2(382085) , ClickEvent = Owner.OnConfirmClicked, DefaultEnabled = true})
					;
				}
		}
	}
}
