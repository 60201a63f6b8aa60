/*
 * Colours grid rows and reports whether the rows now on screen meet a condition. ApplyRowStyle
 * gets the DTO for a row and applies a filter tint, then a selection colour. CheckVisibleRows
 * collects the visible data-row handles and asks the grid to load each one. RowLoadCallbackClosure
 * gathers the loaded entities, and the last load runs the predicate and raises loadState with
 * either the message or a hidden state.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Billing
{
	internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
		where TEntity : LISEntity
		where TDTO : LISDTO
	{
		public delegate void SelectionChangedHandler(object sender, ColumnDescriptor args);

		private sealed partial class RowEnsureClosure
		{
			internal void ApplyRowStyle(object row)
			{
				TDTO selectedEntity = default(TDTO);
				// In list mode the row object is the DTO itself; other sources pass proxies, and
				// the DTO is read from OriginalRow.
				if (Parent.Owner.dataSourceType == LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List)
				{
					selectedEntity = row as TDTO;
				}
				else if (row != null)
				{
					selectedEntity = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as TDTO;
				}

				if (selectedEntity == null)
				{
					return;
				}

				if (Parent.RowFilter(selectedEntity))
				{
					// Filtered rows get the selector's colour at alpha 150, or semi-transparent
					// red when no selector is set.
					Args.Appearance.BackColor = Color.FromArgb(150, Parent.RowColorSelector?.Invoke(selectedEntity) ?? Color.Red);
					Args.Appearance.ForeColor = Color.White;
					Args.HighPriority = true;
				}
				if (Parent.Owner.gridView.IsRowSelected(Args.RowHandle))
				{
					var parentHandle = Parent.Owner.gridView.GetParentRowHandle(Args.RowHandle);
					// Group rows, and rows whose parent is not a selected group, get the strong
					// blue; a selected child inside a selected group gets light sky blue so it
					// stands apart.
					Args.Appearance.BackColor = (Parent.Owner.gridView.IsGroupRow(Args.RowHandle) || !(Parent.Owner.gridView.IsGroupRow(parentHandle) && Parent.Owner.gridView.IsRowSelected(parentHandle))) ? Color.FromArgb(1, 129, 196) : Color.LightSkyBlue;
					Args.Appearance.ForeColor = Color.White;
					Args.HighPriority = true;
				}
			}
		}

		private sealed class RowChangeClosure
		{
			public EntityGrid<TEntity, TDTO> Owner;
			public Func<IEnumerable<TDTO>, bool> RowsPredicate;
			public string MessageText;

			internal void CheckVisibleRows(object sender, EventArgs e)
			{
				var loadClosure = new RowLoadCallbackClosure();
				loadClosure.Closure = this;
				loadClosure.LoadedRows = new List<TDTO>();
				int visibleRowCount = ((List<GridRowInfo>)(Owner.gridView.GetViewInfo() as GridViewInfo).RowsInfo).Count;
				loadClosure.VisibleHandles = new List<int>();

				// The loop stops once it has as many handles as the view info reports row infos;
				// negative handles, which are group rows, are skipped.
				for (int i = 0; i < Owner.gridView.RowCount && loadClosure.VisibleHandles.Count < visibleRowCount; i++)
				{
					var rowHandle = Owner.gridView.GetVisibleRowHandle(i);
					if (rowHandle >= 0)
					{
						if (Owner.gridView.IsRowVisible(rowHandle) == RowVisibleState.Visible)
						{
							loadClosure.VisibleHandles.Add(rowHandle);
						}
					}
				}

				foreach (var rowHandle in loadClosure.VisibleHandles)
				{
					// The ?? sets the callback on first use, so every load request shares one
					// delegate.
					Owner.gridView.EnsureRowLoaded(rowHandle, loadClosure.Callback ?? (loadClosure.Callback = loadClosure.OnRowLoaded));
				}
			}
		}

		private sealed class RowLoadCallbackClosure
		{
			public List<TDTO> LoadedRows;
			public List<int> VisibleHandles;
			public RowChangeClosure Closure;
			public OperationCompleted Callback;

			internal void OnRowLoaded(object row)
			{
				var entity = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as TDTO;
				if (entity == null)
				{
					return;
				}
				LoadedRows.Add(entity);
				// Only the load that brings the count up to the number of handles runs the
				// predicate; earlier loads just add to the list.
				if (LoadedRows.Count != VisibleHandles.Count)
				{
					return;
				}
				if (Closure.RowsPredicate(LoadedRows))
				{
					var args = new ColumnDescriptor { Visible = true, Text = Closure.MessageText };
					Closure.Owner.loadState?.Invoke(null, args);
					return;
				}
				Closure.Owner.loadState?.Invoke(null, new ColumnDescriptor { Visible = false });
			}
		}
	}
}
