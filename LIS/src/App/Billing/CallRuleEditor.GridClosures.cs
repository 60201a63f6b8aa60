/*
 * Holds the call rule grid setup and the small state objects that the editor's delegates capture,
 * so that lookups, sorts and saves can run later against current values. Loader and context
 * classes read Owner.SelectedId when they are invoked, not when they are built, so a rule must be
 * selected by then. Saver classes reach the service and owner only through their Context field,
 * which has to be assigned before a save. The comparison filters test a captured string with
 * exact, case-sensitive equality.
 */
using DevExpress.Data;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private sealed partial class BindingState
        {
            /// <summary>
            /// Rows come from CallRules through the CallRuleService grid projection and are grouped
            /// by Name, so rules that share a name sit together. Code and StatusFormatted get
            /// auto-size delegates while Name gets none, and rows that match CallRuleFilter are
            /// highlighted with CallRuleColor.
            /// </summary>
            internal void ConfigureCallRuleGrid(EntityGrid<CallRule, CallRuleDTO> grid)
            {
                grid.BindRows(CallRules, CallRuleService.ProjectionGrid(), GridDataSourceType.FeedBack)
                    .SetGroupBy(q => q.Name)
                    .ConfigureColumn(i => i.Code, CachedDelegates.Instance.AutoSizeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(i => i.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(i => i.StatusFormatted, CachedDelegates.Instance.AutoSizeMessageColumn, null, null, null, false, Priority2.None, null, false)
                    .HighlightRows(CallRuleFilter, CallRuleColor);
            }
        }

        private sealed class PriorityClosure
        {
            /// <summary>
            /// Kept as a field so that a lambda capturing this object sees whatever sequence is
            /// assigned after the lambda was created.
            /// </summary>
            public IEnumerable<OrderPriority> Priorities;
        }

        private sealed class ComparisonValueFilter
        {
            public string ComparisonValue;

            /// <summary>
            /// Only the pair's string Value is compared and the operator key is ignored, so pairs
            /// with any operator match when their text is equal.
            /// </summary>
            internal bool MatchesComparisonValue(KeyValuePair<ComparisonOperator, string> pair)
            {
                return pair.Value == ComparisonValue;
            }
        }

        private sealed class TestTypeClosure
        {
            public string TestTypeName;

            internal bool MatchesTestType(TestType testType)
            {
                // The enum name is upper-cased before the comparison, so TestTypeName must already
                // be upper-case. For example, a member named Abc becomes "ABC" and never equals
                // "Abc".
                return testType.ToString().ToUpper() == TestTypeName;
            }
        }

        private sealed class ResultValues
        {
            /// <summary>
            /// The two values feed two separate predicates, so a caller can match the first and
            /// second result independently.
            /// </summary>
            public string FirstValue;
            public string SecondValue;

            internal bool MatchesFirstValue(string value)
            {
                return value == FirstValue;
            }

            internal bool MatchesSecondValue(string value)
            {
                return value == SecondValue;
            }
        }

        private sealed class CallRuleHolder
        {
            /// <summary>
            /// Wrapping the rule in an object lets several delegates share one reference and see a
            /// rule that is assigned later.
            /// </summary>
            public CallRule CallRule;
        }

        private sealed class ComparisonTextFilter
        {
            public string ComparisonText;

            /// <summary>
            /// Behaves the same as the other pair filters: only Value is compared, by exact ordinal
            /// equality.
            /// </summary>
            internal bool MatchesComparisonText(KeyValuePair<ComparisonOperator, string> pair)
            {
                return pair.Value == ComparisonText;
            }
        }

        private sealed class ComparisonKeyFilter
        {
            public string ComparisonKey;

            /// <summary>
            /// Matches on the pair's Value, not its ComparisonOperator key, despite the field name.
            /// </summary>
            internal bool MatchesComparisonKey(KeyValuePair<ComparisonOperator, string> pair)
            {
                return pair.Value == ComparisonKey;
            }
        }

        private sealed class CallHoursLoader
        {
            public CallRuleEditor Owner;
            public CallRuleService Service;

            internal TimeRange GetCallHours()
            {
                // SelectedId is read at call time, so the hours returned belong to the rule that
                // is selected when the loader runs.
                return Service.GetCallHoursById(Owner.SelectedId.Value);
            }
        }

        private sealed class CallHoursSaver
        {
            public TimeRangeEditorForm Hours;
            public CallHoursLoader Context;

            internal void SaveCallHours()
            {
                // Writes the range currently chosen in the form to the rule that Context's owner
                // has selected, using the same service that loaded it.
                Context.Service.UpdateCallHours(Context.Owner.SelectedId.Value, Hours.SelectedTimeRange);
            }
        }

        private sealed class TestContext
        {
            public CallRuleService Service;
            public CallRuleEditor Owner;
            public Expression<Func<TestWithoutRelationsDTO, bool>> TestFilter;

            internal CallRuleDTO LoadRule()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }

            internal void ApplyTestGridSort(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                // The first chain pairs the code-name sort with TestFilter, and the second pairs
                // the code sort with its negation. Both are descending, and TestFilter must be set
                // before this runs.
                var matching = query.OrderBy(CachedDelegates.Instance.SortStatusItemsByCodeName, ColumnSortOrder.Descending)
                                    .WhereMatches(TestFilter);

                matching.ThenOrderBy(CachedDelegates.Instance.SortStatusItemsByCode, ColumnSortOrder.Descending)
                        .WhereNot(TestFilter);
            }
        }

        private sealed class TestSaver
        {
            public List<int> TestIds;
            public TestContext Context;

            internal bool SaveTests()
            {
                // Passes TestIds unchanged and returns the service's bool result to the caller.
                return Context.Service.UpdateTests(Context.Owner.SelectedId.Value, TestIds);
            }
        }

        private sealed class UnitContext
        {
            public CallRuleService Service;
            public CallRuleEditor Owner;

            internal CallRuleDTO LoadRule()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }

            internal void ApplyUnitGridSort(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                var sorted = query.OrderBy(CachedDelegates.Instance.SortUnitGlassByCode, ColumnSortOrder.Descending);
                // Owner.clientId is read when the query is evaluated, which limits the first
                // ordering to units of the current client.
                var clientUnits = sorted.WhereMatches(u => u.ClientId == Owner.clientId);

                clientUnits.ThenOrderBy(CachedDelegates.Instance.BuildUnitSort, ColumnSortOrder.Descending);
            }
        }

        private sealed class UnitSaver
        {
            public List<int> UnitIds;
            public UnitContext Context;

            internal bool SaveUnits()
            {
                // Replaces the rule's units with UnitIds through the service and reports its
                // result.
                return Context.Service.UpdateUnits(Context.Owner.SelectedId.Value, UnitIds);
            }
        }

        private sealed class PhysicianContext
        {
            public CallRuleService Service;
            public CallRuleEditor Owner;

            internal CallRuleDTO LoadRuleForPhysicians()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }
        }

        private sealed class PhysicianSaver
        {
            public List<int> PhysicianIds;
            public PhysicianContext Context;

            internal bool SavePhysicians()
            {
                // Sends PhysicianIds for the rule selected at save time and returns the service's
                // result.
                return Context.Service.UpdateRulePhysicians(Context.Owner.SelectedId.Value, PhysicianIds);
            }
        }

        private sealed class PatientLoader
        {
            public CallRuleService Service;
            public CallRuleEditor Owner;

            internal CallRuleDTO LoadRuleForPatients()
            {
                return Service.GetById(Owner.SelectedId.Value);
            }
        }

        private sealed class PatientSaver
        {
            public List<int> PatientIds;
            public PatientLoader Context;

            internal bool SavePatients()
            {
                // Uses the loader's service and owner, so PatientLoader must be assigned as
                // Context before saving.
                return Context.Service.UpdatePatients(Context.Owner.SelectedId.Value, PatientIds);
            }
        }

        private sealed partial class CallRuleContactBuilder
        {
            public CallRuleService RuleService;
            public int CallRuleId;
            /// <summary>
            /// The two converters turn the same ContactInfo into either a physician DTO or a
            /// contact DTO for the rule given by CallRuleId.
            /// </summary>
            public Func<ContactInfo, CallRulePhysicianDTO> ToPhysicianDto;
            public Func<ContactInfo, CallRuleContactDTO> ToContactDto;
        }
    }
}
