/*
 * Configures the grid for autovalidation rules and adds small helpers for duplicate codes, action
 * flags and result-type display. The nested binder binds rows from Query and Projection in
 * feedback mode, groups them by rule name and sets up five columns. DuplicateCodeFinder and
 * ActionFlagFilter each hold one public field that must be set before their method is called.
 * ResultTypeWrapper2 pairs a result type with its display text.
 */
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations;
using MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.LIS.Environment;

// ReSharper disable CheckNamespace

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        private sealed partial class AutovalidationRuleBinder<TEntity, TDto>
            where TEntity : AutovalidationRule
            where TDto : AutovalidationRuleDTO
        {
            internal void BuildValidations(EntityGrid<TEntity, TDto> grid)
            {
                // The action column is the only one given Owner.DescribeActions; every other
                // column passes the same null and default arguments.
                grid.BindRows(Query, Projection, GridDataSourceType.FeedBack)
                    .SetGroupBy<string>(r => r.Name)
                    .ConfigureColumn<string>(r => r.Code, DelegateCache<TEntity, TDto>.Instance.AutosizeTextColumn,
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(r => r.Name, DelegateCache<TEntity, TDto>.Instance.ProbeTextColumn,
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<ResultType>(r => r.ResultType, DelegateCache<TEntity, TDto>.Instance.AutosizeResultTypeColumn,
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<AutovalidationAction>(r => r.AutovalidationAction, DelegateCache<TEntity, TDto>.Instance.AutosizeActionColumn,
                        null, Owner.DescribeActions, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(r => r.StatusFormatted, DelegateCache<TEntity, TDto>.Instance.AutosizeNameColumn,
                        null, null, null, false, Priority2.None, null, false);
            }
        }

        private sealed class DuplicateCodeFinder
        {
            public string Code;

            internal List<int> GetDuplicateCodes2()
            {
                // A new rule service is created through the provider on every call, and Code is
                // read at call time, so it must be assigned first.
                return ((IAutovalidationRuleService)GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AutovalidationRuleService>())
                       .GetDuplicateCodes(Code);
            }
        }

        private sealed class ActionFlagFilter
        {
            public AutovalidationAction Action;

            internal bool IsActionApplicable(AutovalidationAction aa)
            {
                // NotSelected is refused even when HasFlag is true. For example, with Action set
                // to a combination of two actions, asking about either one returns true, but
                // asking about NotSelected returns false.
                return Action.HasFlag(aa) && aa != AutovalidationAction.NotSelected;
            }
        }
    }

    internal class ResultTypeWrapper2
    {
        public ResultTypeWrapper2(ResultType resultType)
        {
            Value = resultType;
        }

        public ResultType Value { get; set; }

        public override string ToString()
        {
            // The text comes from EnumHelper rather than the enum name, so lists that show this
            // wrapper display that text.
            return EnumHelper.ResultTypeValueToString(Value);
        }
    }
}
