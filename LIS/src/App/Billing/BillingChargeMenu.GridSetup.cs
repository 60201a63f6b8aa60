/*
 * Sets up the billing form's two grids, one for invoices and one for their charges, through the
 * same fluent builder chain. Each grid starts bound to an empty typed list, gets its columns from
 * a column-building delegate, and gets a toolbar of bar items whose nested Children lists become
 * submenus. Each grid then gets a row painting hook. After the chain returns, each method builds a
 * typed property lambda at runtime and applies it as the grid's default sort. The invoice grid
 * also calls TryReloadCharges whenever its data changes.
 */
namespace App.Billing {
	using System;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Windows.Forms;
	using System.Drawing;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraBars;
	using DevExpress.XtraGrid.Views.Layout;
	using DevExpress.Utils;
	using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
	using MIVITIX.Core.DataTransferObjects.Security;
	using DevExpress.XtraGrid;
	using LIS.Express.Core.BarItems;
	using DevExpress.XtraPivotGrid;
	using DevExpress.Data.Filtering;
	using DevExpress.XtraPivotGrid.Localization;
	using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.GridEntity2;
	

	internal partial class BillingChargeMenu : ScannerForm {
		/// <summary>
		/// Wires the invoice grid and sorts it by the Id inherited from LISDTO, newest first.
		/// </summary>
		private void ConfigureInvoiceGrid(IGridView<InvoiceClientPatientDTO> gridView) {
			// The grid is bound to a new empty list, so it shows no rows until data is loaded
			// later. Each call in the chain returns the builder, so the order of calls is the
			// order the settings are applied.
			var grid = gridView
			.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
			.ConfigureGrid(DelegateCache.InvoiceRowSetter ?? (DelegateCache.InvoiceRowSetter = new Action<GridColumnBuilder5<InvoiceClientPatientDTO>>(DelegateCache.Instance.BuildColumns)))
			.OnDataChanged(new Action(
							 TryReloadCharges))
			.SetShowGroupPanel(true)
			.SetAutoFilter(false)
			.AddBarItem(new LISBarItem {
				Name = ResourceStrings.GetString2(210373),
				Caption = ResourceStrings.GetString2(159609),
				Image = LIS.Properties.Resources.Minus,
				ClickEvent = OnFilterSelectedInvoicesItemClick
			})
			.AddBarItem
			(
						 new LISBarItem {
							 Name = ResourceStrings.GetString2(215330),
							 Caption = ResourceStrings.GetString2(161678),
							 Image = LIS.Properties.Resources.edit_oclimg16,
							 ClickEvent = (sender, e) => EditButton_Click()
						 })
			.AddBarItem
						(
							 new LISBarItem {
								 Name = ResourceStrings.GetString2(215375),
								 Caption = ResourceStrings.GetString2(215595),
								 Image = LIS.Properties.Resources.Patient_img16,
								 ClickEvent = OnEditPatientsClick
							 })
			.AddBarItem
						(
							 new LISBarItem {
								 Name = ResourceStrings.GetString2(339891),
								 Caption = ResourceStrings.GetString2(186313),
								 Children = new List<LISBarItem> {
								new LISBarItem {
									// Items in a Children list are shown as a submenu of their
									// parent item rather than as top-level buttons. The parent
									// item here has no Image or ClickEvent of its own.
									Name = ResourceStrings.GetString2(210307), 
									Caption = ResourceStrings.GetString2(15981),
									Image = LIS.Properties.Resources.Cases,
									ClickEvent =  DeleteSelectedOrdersButton_ClickAsync
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(210336), 
									Caption = ResourceStrings.GetString2(16329),
									Image = LIS.Properties.Resources.Attachment,
									ClickEvent =  BtnUpdate_Click
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338386), 
									Caption = ResourceStrings.GetString2(339946),
									Image = LIS.Properties.Resources.Physician_icon_16,
									ClickEvent =  ConfirmAndRun_Click
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(337860), 
									Caption = ResourceStrings.GetString2(149997),
									Image = LIS.Properties.Resources.Locations_16,
									ClickEvent =  _3in1toolStripButton_Click
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338437), 
									Caption = ResourceStrings.GetString2(327474),
									Image = LIS.Properties.Resources.no_charge,
									ClickEvent =  OnSetNoChargeClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338513), 
									Caption = ResourceStrings.GetString2(19044),
									Image = LIS.Properties.Resources.AdditionalFee,
									ClickEvent =  OnEditAdditionalFeesClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338474), 
									Caption = ResourceStrings.GetString2(121997),
									Image = LIS.Properties.Resources.CalculatorBilling,
									ClickEvent =  _UNPstripButton_Click
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(339979), 
									Caption = ResourceStrings.GetString2(340022),
									Children = new List<LISBarItem> {
									new LISBarItem{
									// A second level of nesting: this list sits inside a child of
									// the submenu above. OnEditAdditionalFeesClick is bound both
									// here and one level up, so the two menu entries run the same
									// handler.
									Name = ResourceStrings.GetString2(338115), 
									Caption = ResourceStrings.GetString2(18281),
									Image = LIS.Properties.Resources.Test_img16,
									ClickEvent =  OnEditOrderTestsClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338160), 
									Caption = ResourceStrings.GetString2(19044),
									Image = LIS.Properties.Resources.AdditionalFee,
									ClickEvent =  OnEditAdditionalFeesClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338223), 
									Caption = ResourceStrings.GetString2(17398),
									Image = LIS.Properties.Resources.Procedure_img16,
									ClickEvent =  OnEditProceduresClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338278), 
									Caption = ResourceStrings.GetString2(17379),
									Image = LIS.Properties.Resources.ResultEntry_img128,
									ClickEvent =  OnEditOrganismsClick
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338329), 
									Caption = ResourceStrings.GetString2(62490),
									Image = LIS.Properties.Resources.Antibiotic_img16,
									ClickEvent =  OnEditSensitivitiesClick
									},
									 }
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(337919), 
									Caption = ResourceStrings.GetString2(272641),
									Image = LIS.Properties.Resources.Update_billing_info_by_order_16,
									ClickEvent =  CloseBatch_Click
									},
								new LISBarItem {
									Name = ResourceStrings.GetString2(337974), 
									Caption = ResourceStrings.GetString2(340047),
									Image = LIS.Properties.Resources.Diagnosis_Codes_16,
									ClickEvent =  (sender, e) => DepositCharges()
							},
								new LISBarItem {
									Name = ResourceStrings.GetString2(338025), 
									Caption = ResourceStrings.GetString2(340082),
									Image = LIS.Properties.Resources.Diagnosis_Codes_16,
									ClickEvent =  (sender, e) => DepositImportCharges()
							 },
								new LISBarItem {
									Name = ResourceStrings.GetString2(338072), 
									Caption = ResourceStrings.GetString2(310034),
									Image = LIS.Properties.Resources.Comments_16,
									ClickEvent =  OnAddCommentItemClick
								},

							   new LISBarItem {
								Name = ResourceStrings.GetString2(338634), 
								Caption = ResourceStrings.GetString2(340470),
								Image = LIS.Properties.Resources.Service_manager,
								ClickEvent =  OnRefreshClicked
								}
}
							})
							.
							SetRowIndicatorDraw(
									DrawRowIndicator);

			// Builds the sort key as an expression tree instead of a plain lambda. The parameter
			// name read from resources only labels the parameter and does not change what the
			// expression selects.
			var param = Expression.Parameter(typeof(InvoiceClientPatientDTO), ResourceStrings.GetString2(5935));
			// Expression.Property accepts a getter MethodInfo, so get_Id from LISDTO selects the
			// Id property. GetMethod with an empty Type array asks for the parameterless overload;
			// if none exists it returns null and Expression.Property throws. The lambda's int
			// result type must match the getter's return type, or Expression.Lambda throws an
			// ArgumentException.
			var expr = Expression.Lambda<Func<InvoiceClientPatientDTO, int>>(
				Expression.Property(param, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id", new Type[0])),
				param);

			// Descending order puts the largest Id first: rows with Ids 3, 7 and 5 display as 7,
			// 5, 3.
			grid.SortBy(expr, DevExpress.Data.ColumnSortOrder.Descending);
		}

		/// <summary>
		/// Wires the charge grid. Unlike the invoice grid, it passes a fresh delegate to
		/// ConfigureColumns on every call instead of caching one. It also sets no data-changed
		/// callback and no auto-filter flag, and it styles rows through HighlightUnpricedCharge
		/// rather than drawing the row indicator.
		/// </summary>
		private void ConfigureChargeGrid(IGridView<ChargeClientPatientDTO> gridView) {
			
			// Starts from an empty list, like the invoice grid, so charges appear only once data
			// is supplied.
			var grid = gridView
			.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
			.ConfigureGrid(new Action<GridColumnBuilder5<ChargeClientPatientDTO>>(ConfigureColumns))
			.SetShowGroupPanel(true)
		    .AddBarItem(new LISBarItem {
				Name = ResourceStrings.GetString2(338896), 
				Caption = ResourceStrings.GetString2(159609),
				Image = LIS.Properties.Resources.Minus,
				ClickEvent = OnRemoveChargesItemClick
			})
		    .AddBarItem(new LISBarItem {
				Name = ResourceStrings.GetString2(162639), 
				Caption = ResourceStrings.GetString2(161678),
				Image = LIS.Properties.Resources.edit_oclimg16,
				ClickEvent = OnEditChargeItemClick
			})
			 .AddBarItem(
			new LISBarItem {
				Name = ResourceStrings.GetString2(313924), 
				Caption = ResourceStrings.GetString2(186313),
				Children = new List<LISBarItem> {
				new LISBarItem {
					// The charge grid's submenu reuses OnSetNoChargeClick, which is also bound in
					// the invoice grid's submenu, so both grids route that action through one
					// handler.
					Name = ResourceStrings.GetString2(338847), 
					Caption = ResourceStrings.GetString2(340146),
					Image = LIS.Properties.Resources.no_charge,
					ClickEvent =  OnSetNoChargeClick
				 },
				new LISBarItem {
					Name = ResourceStrings.GetString2(340273), 
					Caption = ResourceStrings.GetString2(340493),
					Image = LIS.Properties.Resources.Cancel_No_charge,
					ClickEvent =  OnChangeChargeStatusClick
				 },
				new LISBarItem {
					Name = ResourceStrings.GetString2(323361), 
					Caption = ResourceStrings.GetString2(323712),
					Image = LIS.Properties.Resources.PriceLists,
					ClickEvent =  OnEditBillingChargeItemClick
				 },
				new LISBarItem {
					Name = ResourceStrings.GetString2(338933), 
					Caption = ResourceStrings.GetString2(340173),
					Image = LIS.Properties.Resources.Billing_Rules_16,
					ClickEvent =  OpenChargeEditor
				 },
				new LISBarItem {
					Name = ResourceStrings.GetString2(347757), 
					Caption = ResourceStrings.GetString2(347860),
					Image = LIS.Properties.Resources.InvoicePerdiem,
					ClickEvent =  BtnReadMessage_ClickAsync
				 },
					 }
				})
			.
			SetRowStyle(
					HighlightUnpricedCharge);

			// Builds the charge sort key the same way as the invoice key, but it reads the
			// lowercase getter get_position declared on ChargeClientPatientDTO itself.
			var param = Expression.Parameter(typeof(ChargeClientPatientDTO), ResourceStrings.GetString2(5935));
			// The binding flags include NonPublic and Instance, so the lookup also finds a
			// non-public position getter. The name is matched case-sensitively, and a missing
			// getter yields null, which makes Expression.Property throw.
			var expr = Expression.Lambda<Func<ChargeClientPatientDTO, int>>(
				Expression.Property(param, typeof(ChargeClientPatientDTO).GetMethod("get_position", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)),
				param);

			// Ascending position order keeps charges in their sequence: positions 2, 1 and 3
			// display as 1, 2, 3.
			grid.SortBy(expr, DevExpress.Data.ColumnSortOrder.Ascending);
		}
	}
}
