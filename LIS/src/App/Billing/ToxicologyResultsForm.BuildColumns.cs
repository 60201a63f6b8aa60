/*
 * Sets up the toxicology results grid in one fluent chain: it binds the grid to the form's orders
 * collection, declares columns from EditableOrderResult properties, and adds toolbar buttons plus
 * a submenu with two items. It then enables multi-select and registers an after-load action and a
 * row action. Each column call takes a property selector, an optional setup delegate from
 * DelegateCache2, and, for three columns, a converter that turns the property value into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using System.Linq.Expressions;

namespace App.Billing
{
    partial class ToxicologyResultsForm : ResultEntryForm3
    {
		/// <summary>
		/// Takes the grid to configure and changes it only through the calls chained on the
		/// WithDataSource result, so nothing here keeps state of its own.
		/// </summary>
		private void BuildColumns(GridEditor2<EditableOrderResult> grid)
		{
			// A null second argument means the column gets no extra setup delegate. The fourth
			// argument, where present, is a converter: Comments goes through GetOrderCommentText,
			// the Status enum through StatusToText, and the InstrumentFiles string list through
			// JoinFileNames. SetRowAction passes an EditableOrderResult and an int to
			// OnOrderChanged, and InitializeAsync is attached through SetAfterLoadHandler.
			grid.WithDataSource(orders)
				.AddColumn(a => a.Id, DelegateCache2.Instance.HideColumn, null, null, null, null)
				.AddColumn(a => a.Index, DelegateCache2.Instance.SortColumnAscending, null, null, null, null)
				.AddColumn(a => a.IsLoaded, DelegateCache2.Instance.ConfigureFlagColumn, null, null, null, null)
				.AddColumn(a => a.Code, DelegateCache2.Instance.ConfigureTextColumn, null, null, null, null)
				.AddColumn(a => a.Client, null, null, null, null, null)
				.AddColumn(a => a.Unit, DelegateCache2.Instance.SetTextColumnWidth, null, null, null, null)
				.AddColumn(a => a.LastName, null, null, null, null, null)
				.AddColumn(a => a.FirstName, null, null, null, null, null)
				.AddColumn(a => a.BirthDate, DelegateCache2.Instance.ConfigureDateColumn2, null, null, null, null)
				.AddColumn(a => a.PatientCode, DelegateCache2.Instance.ConfigureCaptionColumn, null, null, null, null)
				.AddColumn(a => a.OrderDate, DelegateCache2.Instance.ConfigureDateTimeColumn, null, null, null, null)
				.AddColumn(a => a.MainTests, DelegateCache2.Instance.ConfigureAutoSizeColumn, null, null, null, null)
				.AddColumn(a => a.Comments, DelegateCache2.Instance.ConfigureResultColumn, null, new Func<string, string>(GetOrderCommentText), null, null)
				.AddColumn(a => a.Status, DelegateCache2.Instance.AlignStatusColumn, null, new Func<OrderStatus, string>(DelegateCache2.Instance.StatusToText), null, null)
				.AddColumn(a => a.InstrumentFiles, DelegateCache2.Instance.ConfigureCaptionAlignment, null, new Func<List<string>, string>(JoinFileNames), null, null)
				.AddColumn(a => a.CollectionDate, DelegateCache2.Instance.ConfigureDateColumn, null, null, null, null)
				.AddBarItem(new LISBarItem { Name = "BTNExport", Caption = "Выгрузить", Image = LIS.Properties.Resources.Minus, ClickEvent = OnMinusResultClick })
				.AddBarItem(new LISBarItem { Name = "BTNFormCorrection", Caption = "Корректировка", Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnEditOrderClick })
				.AddBarItem(new LISBarItem
				{
					Name = "BARSProcessing",
					Caption = "Обработка",
					Children = new List<LISBarItem>()
					{
						new LISBarItem { Name = "BTNShowOrder", Caption = "Показать заказ", Image = LIS.Properties.Resources.Cases, ClickEvent = OnCasesClick },
						new LISBarItem { Name = "BTNShowAttachments", Caption = "Показать вложения", Image = LIS.Properties.Resources.Attachment, ClickEvent = OpenDocuments }
					}
				})
				.WithMultiSelect(true)
				.SetAfterLoadHandler(new Action(InitializeAsync))
				.SetRowAction(new Action<EditableOrderResult, int>(OnOrderChanged));
		}
	}
}
