/*
 * Configures the billing-rule grid and sets the billing-rule id on CPT-code links.
 * ApplyColumnSorting binds the closure's Items and ProjectRules to the grid, turns on multi-select
 * and registers seven BillingRuleDTO columns in a fluent chain. Each column is picked by a lambda
 * built by hand from expression trees around a property getter found by reflection. The last five
 * columns also take a configuration callback that is created once and then reused from fields on
 * DelegateCache. RuleInsertContext carries one BBillingRule so that AssignBillingRuleId can copy
 * its Id onto each M2MBillingRuleCptCodeDTO passed to it.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
	internal partial class BillingRuleEditForm : GridForm
	{
		private sealed partial class BillingRuleGridClosure
		{
			/// <summary>
			/// Each ConfigureColumn call returns the grid, so the whole setup is one chain. The
			/// columns are registered in the order the calls appear.
			/// </summary>
			internal void ApplyColumnSorting(EntityGrid<BBillingRule, BillingRuleDTO> entityGrid)
			{
				// All five parameters share one type and one name from the resource table. A
				// lambda only binds the parameter object that it lists, so each lambda must list
				// the same object its body uses. The Name, ClientName, PatientName and
				// StatusFormatted lambdas all reuse this first parameter.
				ParameterExpression parameterExpression = Expression.Parameter(typeof(BillingRuleDTO), ResourceStrings.GetString2(82407));
				ParameterExpression parameterExpression2 = Expression.Parameter(typeof(BillingRuleDTO), ResourceStrings.GetString2(82407));
				ParameterExpression parameterExpression3 = Expression.Parameter(typeof(BillingRuleDTO), ResourceStrings.GetString2(82407));
				ParameterExpression parameterExpression4 = Expression.Parameter(typeof(BillingRuleDTO), ResourceStrings.GetString2(82407));
				ParameterExpression parameterExpression5 = Expression.Parameter(typeof(BillingRuleDTO), ResourceStrings.GetString2(82407));
				// Expression.Property with a MethodInfo needs a property get accessor and throws
				// if GetMethod finds none. Because NonPublic is in the flags, a non-public getter
				// is found as well.
				Expression<Func<BillingRuleDTO, BillingType>> billTo = Expression.Lambda<Func<BillingRuleDTO, BillingType>>(Expression.Property(parameterExpression5, typeof(BillingRuleDTO).GetMethod("get_BillTo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression5
				});
				// The Name and Type columns pass null as their second argument, so they get no
				// configuration callback. Every other argument to ConfigureColumn is the same
				// across all seven columns.
				EntityGrid<BBillingRule, BillingRuleDTO> grid = entityGrid.BindRows(this.Items, this.ProjectRules, GridDataSourceType.FeedBack).WithMultiSelect(true).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression, typeof(BillingRuleDTO).GetMethod("get_Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression
				}), null, null, null, null, false, Priority2.None, null, false).ConfigureColumn<BillingRuleType>(Expression.Lambda<Func<BillingRuleDTO, BillingRuleType>>(Expression.Property(parameterExpression2, typeof(BillingRuleDTO).GetMethod("get_Type", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression2
				}), null, null, null, null, false, Priority2.None, null, false);
				Action<GridColumnBuilder2<BillingRuleDTO, BillingType>> configureBillType;
				// The static field holds the delegate after its first use. Later calls reuse that
				// delegate rather than building a new Action each time.
				if ((configureBillType = BillingRuleEditForm.DelegateCache.ConfigureBillType) == null)
				{
					configureBillType = (BillingRuleEditForm.DelegateCache.ConfigureBillType = new Action<GridColumnBuilder2<BillingRuleDTO, BillingType>>(BillingRuleEditForm.DelegateCache.Instance.HideBillType));
				}
				// The remaining columns use the same cached-delegate pattern written inline with
				// ??. In order they pair BillTypeName with HideRuleName, PayerName with
				// HideRuleCode, ClientName with HideRuleDescription, PatientName with
				// HideRuleGroup, and StatusFormatted with HideRuleNote. StatusFormatted is read
				// through the getter declared on LISDTO, not one looked up on BillingRuleDTO.
				grid.ConfigureColumn<BillingType>(billTo, configureBillType, null, null, null, false, Priority2.None, null, false).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression3, typeof(BillingRuleDTO).GetMethod("get_BillTypeName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression3
				}), BillingRuleEditForm.DelegateCache.ConfigureRuleName ?? (BillingRuleEditForm.DelegateCache.ConfigureRuleName = new Action<GridColumnBuilder2<BillingRuleDTO, string>>(BillingRuleEditForm.DelegateCache.Instance.HideRuleName)), null, null, null, false, Priority2.None, null, false).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression4, typeof(BillingRuleDTO).GetMethod("get_PayerName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression4
				}), BillingRuleEditForm.DelegateCache.ConfigureRuleCode ?? (BillingRuleEditForm.DelegateCache.ConfigureRuleCode = new Action<GridColumnBuilder2<BillingRuleDTO, string>>(BillingRuleEditForm.DelegateCache.Instance.HideRuleCode)), null, null, null, false, Priority2.None, null, false).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression, typeof(BillingRuleDTO).GetMethod("get_ClientName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression
				}), BillingRuleEditForm.DelegateCache.ConfigureRuleDescription ?? (BillingRuleEditForm.DelegateCache.ConfigureRuleDescription = new Action<GridColumnBuilder2<BillingRuleDTO, string>>(BillingRuleEditForm.DelegateCache.Instance.HideRuleDescription)), null, null, null, false, Priority2.None, null, false).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression, typeof(BillingRuleDTO).GetMethod("get_PatientName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression
				}), BillingRuleEditForm.DelegateCache.ConfigureRuleGroup ?? (BillingRuleEditForm.DelegateCache.ConfigureRuleGroup = new Action<GridColumnBuilder2<BillingRuleDTO, string>>(BillingRuleEditForm.DelegateCache.Instance.HideRuleGroup)), null, null, null, false, Priority2.None, null, false).ConfigureColumn<string>(Expression.Lambda<Func<BillingRuleDTO, string>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)), new ParameterExpression[]
				{
					parameterExpression
				}), BillingRuleEditForm.DelegateCache.ConfigureRuleNote ?? (BillingRuleEditForm.DelegateCache.ConfigureRuleNote = new Action<GridColumnBuilder2<BillingRuleDTO, string>>(BillingRuleEditForm.DelegateCache.Instance.HideRuleNote)), null, null, null, false, Priority2.None, null, false);
			}
		}

		/// <summary>
		/// Holds the rule whose id is stamped onto CPT-code link DTOs. The constructor does
		/// nothing, so BillingRule stays null until a caller sets it.
		/// </summary>
		private sealed class RuleInsertContext
		{
			public RuleInsertContext()
			{
			}

			internal void AssignBillingRuleId(M2MBillingRuleCptCodeDTO cptCode)
			{
				// BillingRule must be set before this call, or reading Id throws
				// NullReferenceException. The DTO passed in is changed in place, and nothing is
				// returned.
				cptCode.BillingRuleId = this.BillingRule.Id;
			}

			/// <summary>
			/// This is a public mutable field, so whichever value it holds when AssignBillingRuleId
			/// runs is the Id that gets copied.
			/// </summary>
			public BBillingRule BillingRule;
		}
	}
}
