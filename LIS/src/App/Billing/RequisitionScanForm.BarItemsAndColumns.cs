/*
 * Sets up a grid editor over RequisitionSummary rows through a single fluent chain. The chain
 * binds the form's items collection and adds fourteen columns, each paired with a configuration
 * delegate from the shared DelegateCache instance. It then registers five top-level toolbar items
 * wired to the form's click handlers, enables row styling and a row indicator drawer, and turns on
 * multi-select. Every item name and caption comes from a ResourceStrings lookup by numeric key.
 */
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using LIS.Properties;

namespace App.Billing
{
	internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
	{
		/// <summary>
		/// All setup goes through the passed editor. Each call's result receives the next call, so
		/// nothing here keeps a separate reference. Of the columns, only CombinedAlerts passes a
		/// sixth argument, DelegateCache.Instance.GetCode. Every other column passes null for the
		/// four trailing parameters after its configuration delegate.
		/// </summary>
		private void ConfigureBarItemsAndColumns(GridEditor2<RequisitionSummary> gridEditor)
		{
			// WithRowStyle pairs the IsCollectionOverdue delegate with GetOverdueColor, while
			// DrawRowIndicator comes from this form rather than the cache. WithMultiSelect(true)
			// lets several rows be selected at once.
			gridEditor
				.WithDataSource(items)
				.AddColumn(x => x.Id, DelegateCache.Instance.SortIdColumn, null, null, null, null)
				.AddColumn(x => x.Code, DelegateCache.Instance.ConfigureNameColumn, null, null, null, null)
				.AddColumn(x => x.Priority, DelegateCache.Instance.SizeCodeColumn, null, null, null, null)
				.AddColumn(x => x.CollectionDate, DelegateCache.Instance.SizeDateColumn, null, null, null, null)
				.AddColumn(x => x.Client, DelegateCache.Instance.ReadTitleColumn, null, null, null, null)
				.AddColumn(x => x.LastName, DelegateCache.Instance.ReadNoteColumn, null, null, null, null)
				.AddColumn(x => x.FirstName, DelegateCache.Instance.ReadStatusColumn, null, null, null, null)
				.AddColumn(x => x.BirthDate, DelegateCache.Instance.ConfigureExpiryColumn, null, null, null, null)
				.AddColumn(x => x.PatientCode, DelegateCache.Instance.SizePayerColumn, null, null, null, null)
				.AddColumn(x => x.Unit, DelegateCache.Instance.HideColumn, null, null, null, null)
				.AddColumn(x => x.RoomAndBed, DelegateCache.Instance.HideColumnByKey, null, null, null, null)
				.AddColumn(x => x.TestList, DelegateCache.Instance.DisableColumnSorting, null, null, null, null)
				.AddColumn(x => x.CombinedAlerts, DelegateCache.Instance.ConfigureColumnWidth, null, null, null, DelegateCache.Instance.GetCode)
				.AddColumn(x => x.UnansweredAoesMessage, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, null)
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(278069),
					Caption = ResourceStrings.GetString2(159609),
					Image = Resources.Minus,
					ClickEvent = ShowDocumentsClick
				})
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(278034),
					Caption = ResourceStrings.GetString2(161678),
					Image = Resources.edit_oclimg16,
					ClickEvent = MarkPrintedClick
				})
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(278155),
					Caption = ResourceStrings.GetString2(274941),
					ClickEvent = SendLabelsClick,
					Image = Resources.loadRequisition_img18x17
				})
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(278106),
					Caption = ResourceStrings.GetString2(259442),
					ClickEvent = ReprintClick,
					Image = Resources.Patient_img16
				})
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(211408),
					Caption = ResourceStrings.GetString2(186313),
					Children = new List<LISBarItem>
					{
						new LISBarItem
						{
							// This child belongs to the fifth top-level item, which sets no Image
							// or ClickEvent of its own and only groups the PrintSelectedClick and
							// SelectDocumentsClick entries.
							Name = ResourceStrings.GetString2(210307),
							Caption = ResourceStrings.GetString2(15981),
							Image = Resources.Cases,
							ClickEvent = PrintSelectedClick
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(210336),
							Caption = ResourceStrings.GetString2(16329),
							Image = Resources.Attachment,
							ClickEvent = SelectDocumentsClick
						}
					}
				})
				.WithRowStyle(DelegateCache.Instance.IsCollectionOverdue, DelegateCache.Instance.GetOverdueColor)
				.AddRowIndicatorDraw(DrawRowIndicator)
				.WithMultiSelect(true);
		}
	}
}
