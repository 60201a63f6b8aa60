/*
 * Shows the result order audit and opens a second audit view limited to the orders behind the
 * selected rows. The details handler requires a grid selection and collects distinct order ids. It
 * passes a predicate over those ids to ResultAuditFilterLink, shows that view modally and disposes
 * it afterwards. BuildTestFilterExpression uses reflection to build an expression tree that
 * applies a generic Enumerable method to a collection on each audit row, with a predicate that
 * compares a test property with 256.
 */
namespace App.Billing
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Windows.Forms;
	using DevExpress.XtraBars;
	using DevExpress.XtraSplashScreen;
	using LIS.Properties;
	using MIVITIX.Core.DataTransferObjects.Audit;
	using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

	[Area(typeof(ResourceEntry39))]
	internal class ResultAuditDetailsForm : ResultOrderAuditForm2
	{
		public ResultAuditDetailsForm()
		{
			// The caption is read from the resource table instead of being set in the designer.
			this.Text = ResourceStrings.GetString2(246429);
		}

		protected override void OnShowDetailsClick(object sender, ItemClickEventArgs e)
		{
			// With nothing selected, the user sees an alert and the handler stops before any ids
			// are gathered.
			if (!grid.HasSelectedItems(false))
			{
				MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, string.Empty, this, new object[0]);
				return;
			}
			List<int> orderIds = this.GetDistinctIds();
			// An empty id list ends the handler quietly, so no splash or dialog appears.
			if (!orderIds.Any<int>())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Unlocked);
			// The lambda captures orderIds, so the filter view gets the ids gathered above and no
			// others.
			ResultAuditFilterLink filterLink = new ResultAuditFilterLink(x => orderIds.Contains(x.OrderId));
			try
			{
				// The splash is closed before the modal dialog is shown.
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(filterLink, this);
			}
			finally
			{
				// Dispose runs even when showing the dialog throws.
				if (filterLink != null)
				{
					((IDisposable)filterLink).Dispose();
				}
			}
		}

		protected override Expression<Func<ResultOrderAuditDTO, bool>> BuildTestFilterExpression()
		{
			ParameterExpression auditParameter = Expression.Parameter(typeof(ResultOrderAuditDTO), ResourceStrings.GetString2(6503));
			// Finds the public static generic Enumerable method with the resource-named name, one
			// type parameter, the parameters IEnumerable<T> and Func<T, bool>, and a bool result,
			// then closes it over OrderSearchTestDTO. Single throws if no method or more than one
			// method matches.
			MethodInfo methodInfo = typeof(Enumerable).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly).Single((MethodInfo m) => m.Name == ResourceStrings.GetString2(32196) && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(bool) && m.GetParameters().Select((ParameterInfo parameterInfo) => parameterInfo.ParameterType).SequenceEqual(new Type[]
			{
				typeof(IEnumerable<>).MakeGenericType(m.GetGenericArguments()[0]),
				typeof(Func<, >).MakeGenericType(new Type[] { m.GetGenericArguments()[0], typeof(bool) })
			})).MakeGenericMethod(new Type[] { typeof(OrderSearchTestDTO) });
			Expression[] callArguments = new Expression[]
			{
				null,
				null
			};
			// The first call argument is an audit-row property, resolved through its accessor
			// method, which supplies the sequence of tests.
			callArguments[0] = Expression.Property(auditParameter, typeof(ResultOrderAuditDTO).GetMethod(ResourceStrings.GetString2(32211)));
			Expression[] callArgumentSlots = callArguments;
			int predicateIndex = 1;
			ParameterExpression testParameter = Expression.Parameter(typeof(OrderSearchTestDTO), ResourceStrings.GetString2(5935));
			// The second argument is a predicate that converts a resource-named test property to
			// int and compares it with 256.
			callArgumentSlots[predicateIndex] = Expression.Lambda<Func<OrderSearchTestDTO, bool>>(Expression.Equal(Expression.Convert(Expression.Property(testParameter, typeof(OrderSearchTestDTO).GetMethod(ResourceStrings.GetString2(32058))), typeof(int)), Expression.Constant(256, typeof(int))), new ParameterExpression[] { testParameter });
			// The method is static, so the call has no instance, and the tree has the shape row =>
			// Method(row.Prop, t => (int)t.Prop == 256).
			return Expression.Lambda<Func<ResultOrderAuditDTO, bool>>(Expression.Call(null, methodInfo, callArguments), new ParameterExpression[] { auditParameter });
		}

		private IContainer components;
	}
}
