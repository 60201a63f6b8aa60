/*
 * Builds the microbiology order grid. It binds the editor to orderItems and adds fifteen columns,
 * each selecting one property of a result entity. It then adds three toolbar entries and turns on
 * multi-select. Last, it registers a handler to run after loading. Every builder call returns a
 * GridEditor2, and that value is reassigned to grid so each later call builds on the one before.
 */
namespace App.Billing
{
	using System;

	using System.Collections.Generic;


	using LIS.Properties;

	using MIVITIX.Core.Shared.Enums;

	using LIS.Express.Core.BarItems;


	internal partial class MicrobiologyResultsGrid : ResultEntryForm3
	{
		private void BuildColumns(GridEditor2<MicrobiologyResultEntity> editor)
		{
			GridEditor2<MicrobiologyResultEntity> grid = editor.WithDataSource(orderItems);

			// Most columns pass a configuration delegate from the shared DelegateCache in the
			// second slot. Client, LastName and FirstName pass null there instead.
			grid = grid.AddColumn<int>(r => r.Id, DelegateCache.Instance.ConfigureDescendingIdColumn, null, null, null, null);
			grid = grid.AddColumn<bool>(r => r.IsLoaded, DelegateCache.Instance.ConfigureFlagColumn, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.Code, DelegateCache.Instance.ConfigureTextColumn, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.Client, null, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.Unit, DelegateCache.Instance.ConfigureNarrowTextColumn, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.LastName, null, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.FirstName, null, null, null, null, null);
			grid = grid.AddColumn<DateTime?>(r => r.BirthDate, DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.PatientCode, DelegateCache.Instance.ConfigureLabelColumn, null, null, null, null);
			grid = grid.AddColumn<DateTime>(r => r.OrderDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, null);
			grid = grid.AddColumn<string>(r => r.MainTests, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null);
			// Comments and Status also fill the fourth slot with a text delegate:
			// GetOrderCommentText here and GetStatusText for Status.
			grid = grid.AddColumn<string>(r => r.Comments, DelegateCache.Instance.ConfigureCodeColumn, null, GetOrderCommentText, null, null);
			grid = grid.AddColumn<string>(r => r.AllCollectionSites, DelegateCache.Instance.ConfigureNameColumn, null, null, null, null);
			grid = grid.AddColumn<OrderStatus>(r => r.Status, DelegateCache.Instance.ConfigureStatusColumn, null, DelegateCache.Instance.GetStatusText, null, null);
			grid = grid.AddColumn<DateTime?>(r => r.CollectionDate, DelegateCache.Instance.ConfigureOptionalDateColumn, null, null, null, null);

			// Each bar item looks up its Name and Caption in ResourceStrings by numeric key, and
			// clicking it runs the method set in ClickEvent.
			grid = grid.AddBarItem(new LISBarItem()
			{
				Name = ResourceStrings.GetString2(210373),
				Caption = ResourceStrings.GetString2(159609),
				Image = Resources.Minus,
				ClickEvent = OnMinusResultClick
			});
			grid = grid.AddBarItem(new LISBarItem()
			{
				Name = ResourceStrings.GetString2(212676),
				Caption = ResourceStrings.GetString2(161678),
				Image = Resources.edit_oclimg16,
				ClickEvent = OnEditOrderClick
			});

			// This entry has no image or click handler of its own. It groups the cases and
			// documents actions as children.
			grid = grid.AddBarItem(new LISBarItem()
			{
				Name = ResourceStrings.GetString2(211408),
				Caption = ResourceStrings.GetString2(186313),
				Children = new List<LISBarItem>()
				{
					new LISBarItem() { Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases, ClickEvent = OnCasesClick },
				new LISBarItem() { Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = Resources.Attachment, ClickEvent = OpenDocuments },
				}
			}).WithMultiSelect(true);

			// InitializeAsync is set as the after-load handler, and this is the final step of the
			// build.
			grid = grid.SetAfterLoadHandler(InitializeAsync);
		}
	}
}
