/*
 * Sets up the standing-order grid and its toolbar. The given grid view is bound to the
 * standingOrders list, shows the group panel, and gets the ApplyStandingOrderFilters delegate.
 * Four toolbar entries are then added to it: three direct buttons and an "OtherActions" group
 * holding eight child items. Every item gets its caption from ResourceStrings by a numeric key,
 * and all click handlers are other members of this partial class.
 */
using AutoMapper;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Controls.Patient;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using App.Billing;

namespace LIS.Express.Controls.StandingOrders
{
	public partial class StandingOrderControl : ExpressControlBase
	{
		/// <summary>
		/// Needs standingOrders to be assigned before the call, because the list is bound at this
		/// point.
		/// </summary>
		private void BuildToolbar(IGridView<StandingOrderDTO> segmentCollection)
		{
			// Binds the grid to the list with the List data source type and turns on the group
			// panel. The view returned by this chain is kept in attachment, and the rest of the
			// setup is done on it.
			IGridView<StandingOrderDTO> attachment = segmentCollection.SetDataSourceWithType(GridDataSourceType.List, standingOrders).SetShowGroupPanel(true);
			
			// Passes in the filter delegate from the shared DelegateCache instance. Each
			// AddBarItem call returns a grid view, which is how the calls chain. Each item's Name
			// is how it is told apart in code, while its visible caption comes from the resource
			// table.
			attachment.ConfigureGrid(DelegateCache.Instance.ApplyStandingOrderFilters).AddBarItem(new LISBarItem
			{
				Name = "AddStandingOrder", 
				Caption = ResourceStrings.GetString2(24113), 
				Image = Resources.Add, 
				ClickEvent = addButton_Click
			}).AddBarItem(new LISBarItem
			{
				Name = "InfoAboutStandingOrder", 
				Caption = ResourceStrings.GetString2(377695), 
				Image = Resources.Task_img16,
				ClickEvent = EditOrder
			}).AddBarItem(new LISBarItem
			{
				Name = "AnnulledStandingOrders", 
				Caption = ResourceStrings.GetString2(106295),
				Image = Resources.CancellationReason_img21,
				ClickEvent = CancelOrdersItemClick
			}).AddBarItem(new LISBarItem
			{
				Name = "OtherActions", 
				Caption = ResourceStrings.GetString2(186313),
				Children = new List<LISBarItem>
				{
					new LISBarItem
					{
						// The "OtherActions" parent has no Image or ClickEvent and only holds
						// these children. Each child runs the handler given in its own ClickEvent,
						// whatever its Name says.
						Name = "OpenFolderAboutStandingOrder",
						Caption = ResourceStrings.GetString2(107394),
						Image = Resources.Physician_icon_16,
						ClickEvent = OnRefreshItemClickAsync
					},
					new LISBarItem
					{
						Name = "OpenFolderPatientAboutStandingOrder",
						Caption = ResourceStrings.GetString2(321008),
						Image = Resources.Patient_img16,
						ClickEvent = OnPrintItemClickAsync
					},
					new LISBarItem
					{
						Name = "MarkPrintAllStandingOrders",
						Caption = ResourceStrings.GetString2(377714),
						Image = Resources.Service_manager,
						ClickEvent = OnExportItemClickAsync
					}, 
					new LISBarItem
					{
						Name = "MarkDontPrintAllStandingOrders",
						Caption = ResourceStrings.GetString2(377723),
						Image = Resources.Service_manager,
						ClickEvent = OnCopyItemClickAsync
					},
					new LISBarItem
					{
						Name = "MarkSendToLISAboutStandingOrder",
						Caption = ResourceStrings.GetString2(377746),
						Image = Resources.Sent,
						ClickEvent = OnPasteItemClickAsync
					},
					new LISBarItem
					{
						Name = "MarkUnsendToLISAboutStandingOrder",
						Caption = ResourceStrings.GetString2(377781),
						Image = Resources.Unsent,
						ClickEvent = OnApproveItemClickAsync
					},
					new LISBarItem
					{
						Name = "OpenCaseAboutStandingOrder",
						Caption = ResourceStrings.GetString2(15981),
						Image = Resources.Cases,
						ClickEvent = EditCasesItemClick
					},
					new LISBarItem
					{
						Name = "OpenTasksOfStandingOrder",
						Caption = ResourceStrings.GetString2(16329),
						Image = Resources.Attachment,
						ClickEvent = CreateOrder
					}
				}
			});
		}
	}
}
