/*
 * Shows a results audit view narrowed by an optional predicate, whose test and audit-entry filters
 * keep only items with a resource-named property equal to 256. The edit handler turns the grid
 * selection into distinct order ids, including data rows under selected group rows. It creates an
 * AdditionalFeesForm for those ids while a splash screen is shown, displays the form modally and
 * refreshes the grid selection after the form closes.
 */
namespace App.Billing
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Windows.Forms;
	using DevExpress.Data.Async.Helpers;
	using DevExpress.XtraBars;
	using DevExpress.XtraSplashScreen;
	using LIS.Express.ViewModels.Audit.Results;
	using MIVITIX.Core.DataTransferObjects.Audit;
	using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

	internal class ResultAuditFilterLink : AuditResultsView
	{
		/// <summary>
		/// A null filter is passed to the base view unchanged.
		/// </summary>
		public ResultAuditFilterLink(Expression<Func<ResultAuditEntryDTO, bool>> filter = null)
			: base(filter)
		{
		}

		public override string Text
		{
			get
			{
				return ResourceStrings.GetString2(246366);
			}
		}

		protected override async void OnEditClick(object sender, ItemClickEventArgs e)
		{
			List<int> orderIds = new List<int>();
			// A group row has no entry of its own, so the data rows under it are collected
			// instead.
			foreach (int rowHandle in grid.SelectedRowHandles.ToList())
			{
				if (grid.GridView.IsGroupRow(rowHandle))
				{
					ArrayList childRows = new ArrayList();
					grid.CollectGroupDataRows(grid.GridView, rowHandle, childRows);
					foreach (object childRow in childRows)
					{
						// Child rows arrive as thread-safe proxies, and only proxies that wrap a
						// ResultAuditEntryGrid contribute an order id.
						ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy = childRow as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
						if (proxy != null)
						{
							ResultAuditEntryGrid entry = proxy.OriginalRow as ResultAuditEntryGrid;
							if (entry != null)
							{
								orderIds.Add(entry.OrderId);
							}
						}
					}
				}
			}
			// Directly selected data rows are added too, so an id can repeat. Selecting a group
			// and one of its rows for order 7 gives [7, 7], which Distinct reduces to [7].
			orderIds.AddRange(grid.GetSelectedItems<ResultAuditEntryGrid>().Select(row => row.OrderId).ToList());
			// With no ids, no splash is shown and no form is created.
			if (!orderIds.Any())
			{
				return;
			}
			orderIds = orderIds.Distinct().ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397592), false, false, ParentFormState.Unlocked);
			var createTask = AdditionalFeesForm.CreateAsync(orderIds, null, null, SelectionOptions.Active);
			try
			{
				// Awaiting inside try lets a failed creation close the splash before the exception
				// is rethrown.
				await createTask;
			}
			catch
			{
				SplashHelper.CloseSplash(true);
				throw;
			}
			// The task has already completed, so this await only yields the form, and using
			// disposes the form once its dialog closes.
			using (AdditionalFeesForm feesForm = await createTask)
			{
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(feesForm, this);
				// The selection is refreshed after the fees dialog closes.
				grid.RefreshSelection();
			}
		}

		protected override Expression<Func<TestWithoutRelationsDTO, bool>> CreateTestWithoutRelationsFilter()
		{
			ParameterExpression parameterExpression = Expression.Parameter(typeof(TestWithoutRelationsDTO), ResourceStrings.GetString2(6503));
			// Keeps tests whose resource-named property, converted to int, equals 256.
			return Expression.Lambda<Func<TestWithoutRelationsDTO, bool>>(Expression.Equal(Expression.Convert(Expression.Property(parameterExpression, typeof(TestWithoutRelationsDTO).GetMethod(ResourceStrings.GetString2(32050))), typeof(int)), Expression.Constant(256, typeof(int))), new ParameterExpression[] { parameterExpression });
		}

		protected override Expression<Func<ResultAuditEntryDTO, bool>> CreateAuditTestTypeFilter()
		{
			ParameterExpression parameterExpression = Expression.Parameter(typeof(ResultAuditEntryDTO), ResourceStrings.GetString2(6503));
			// Applies the same 256 comparison to audit entries, through a different resource-named
			// property.
			return Expression.Lambda<Func<ResultAuditEntryDTO, bool>>(Expression.Equal(Expression.Convert(Expression.Property(parameterExpression, typeof(ResultAuditEntryDTO).GetMethod(ResourceStrings.GetString2(32058))), typeof(int)), Expression.Constant(256, typeof(int))), new ParameterExpression[] { parameterExpression });
		}

		private IContainer components;
	}
}
