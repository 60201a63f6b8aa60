/*
 * Nested helper classes for the test details form, each holding its inputs in public fields that
 * the caller fills before calling a method. Some pass those fields to a service to read or save
 * data tied to one test: questions, panel billing rules, positive and confirmatory medications,
 * and client frequent tests. The medication and frequent-test helpers get a fresh service from the
 * global provider on every call and dispose of it before returning. The rest wrap a grid row
 * lookup or set up the CPT code and department lookups.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Forms.MasterFiles.Tests;

    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class QuestionSelection
        {
            /// <summary>
            /// Keeps only the Id of each question returned for Owner.RowLimit, copying them into a
            /// new list that later saves can be compared against.
            /// </summary>
            internal List<int> GetQuestionIds()
            {
                return TestService.GetQuestions(Owner.RowLimit.Value)
                                  .Select(_q => _q.Id)
                                  .ToList();
            }

            /// <summary>
            /// Uses the same Owner.RowLimit key as GetQuestionIds, so reads and saves stay on one
            /// record only while that value is unchanged.
            /// </summary>
            internal void SaveQuestionIds()
            {
                TestService.UpdateQuestions(Owner.RowLimit.Value, QuestionIds);
            }
        }

        /// <summary>
        /// PanelIds and BillingRuleServices must be set before GetDistinctRuleIds is called.
        /// </summary>
        private sealed class PanelBillingRuleLoader
        {
            public IEnumerable<int> PanelIds;
            public IPanelBillingRuleServices BillingRuleServices;
            public List<int> BillingRuleIds;

            internal List<int> GetDistinctRuleIds()
            {
                // PanelIds is split into chunks, and each chunk is queried separately before the
                // results are merged; the result holds panel ids, not rule ids. For example, if
                // panel 5 has two rules and panel 7 has one, the result is [5, 7].
                return PanelIds.Split(1000)
                               .SelectMany(QueryPanelBillingRules)
                               .Select(_r => _r.PanelId)
                               .Distinct()
                               .ToList();
            }

            /// <summary>
            /// Calls GetFullyMappedEntities once per chunk and keeps rules whose PanelId is in that
            /// chunk; an empty chunk yields no rules.
            /// </summary>
            internal IEnumerable<PanelBillingRuleDTO> QueryPanelBillingRules(IEnumerable<int> panelIds)
            {
                return BillingRuleServices.GetFullyMappedEntities()
                                          .Where(_r => panelIds.Contains(_r.PanelId));
            }
        }

        private sealed class GridRowAccessor
        {
            public GridView Grid;

            /// <summary>
            /// Grid must be assigned first; the result is whatever object the view holds for the
            /// row handle.
            /// </summary>
            internal object GetGridRow(int rowHandle)
            {
                return Grid.GetRow(rowHandle);
            }
        }

        private sealed class CptCodeFilterBinder
        {
            public IQueryable<CptCodeDTO> CptCodes;

            /// <summary>
            /// The source key and the value member use the same resource string, so the checked
            /// rows map back to CPT code keys; the third column is formatted through a shared
            /// cached delegate.
            /// </summary>
            internal void ApplyCptCodeFilters(GridLookUpBuilder<M2MBillingCptCodeTestDTO, CptCodeDTO> builder)
            {
                builder.WithSource(CptCodes, null, ResourceStrings.GetString2(82514))
                       .WithDisplayMember(ResourceStrings.GetString2(160931))
                       .WithValueMember(ResourceStrings.GetString2(82514))
                       .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                       .AddColumn(_c => _c.Code, null, null, null, null)
                       .AddColumn(_c => _c.Name, null, null, null, null)
                       .AddColumn(_c => _c.ActiveDisplay, DelegateCache.Instance.ApplyCptCodeText, null, null, null);
            }
        }

        private sealed class PositiveMedicationAccessor
        {
            public int TestId;
            public List<int> MedicationIds;

            /// <summary>
            /// The service lives only for this call; TestId selects which test's positive
            /// medications are returned.
            /// </summary>
            internal IEnumerable<MedicationBaseInfoDTO> GetPositiveTestMedications()
            {
                using (var _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.MedicationServices>())
                {
                    return _services.GetPositivedTestMedications(TestId);
                }
            }

            /// <summary>
            /// Saves MedicationIds as the positive medications of TestId, so both fields must be
            /// set before the call.
            /// </summary>
            internal void UpdatePositiveTestMedications()
            {
                using (var _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.MedicationServices>())
                {
                    _services.UpdatePositiveTestMedication(TestId, MedicationIds);
                }
            }
        }

        private sealed class ConfirmatoryMedicationAccessor
        {
            public int TestId;
            public List<int> MedicationIds;

            /// <summary>
            /// Works like the positive medication read, but for confirmatory medications of TestId.
            /// </summary>
            internal IEnumerable<MedicationBaseInfoDTO> GetConfirmatoryMedications()
            {
                using (var _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.MedicationServices>())
                {
                    return _services.GetConfirmatoryMedications(TestId);
                }
            }

            /// <summary>
            /// Saves MedicationIds as the confirmatory medications of TestId.
            /// </summary>
            internal void UpdateConfirmatoryMedications()
            {
                using (var _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.MedicationServices>())
                {
                    _services.UpdateConfirmatoryMedication(TestId, MedicationIds);
                }
            }
        }

        private sealed class ClientFrequentTestAccessor
        {
            public int TestId;
            public List<int> FrequentTestIds;
            public IEnumerable<TestGrid> TestGrids;

            /// <summary>
            /// TestId selects the test whose client frequent tests are read.
            /// </summary>
            internal IList<int> GetClientFrequentTests()
            {
                using (var _service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestService>())
                {
                    return _service.GetClientFrecuentTests(TestId);
                }
            }

            /// <summary>
            /// Saves FrequentTestIds against TestId.
            /// </summary>
            internal void UpdateClientFrequentTests()
            {
                using (var _service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestService>())
                {
                    _service.UpdateClientFrecuentTests(TestId, FrequentTestIds);
                }
            }

            internal void AddClientFrequentTests()
            {
                // The Select is deferred, so TestGrids is read only when the service enumerates
                // _testIds inside the using block below.
                IEnumerable<int> _testIds = TestGrids.Select<TestGrid, int>(DelegateCache.Instance.GetTestGridIdForSort);

                using (var _service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestService>())
                {
                    // Passes the ids taken from TestGrids together with FrequentTestIds, so
                    // neither field is tied to TestId here.
                    _service.AddClientFrecuentTests(_testIds, FrequentTestIds);
                }
            }
        }

        private sealed class DepartmentFilterClosure
        {
            public IQueryable<DepartmentDTO> Departments;

            internal void ApplyDepartmentFilters(LookupEditor<DepartmentDTO> editor)
            {
                // Name is the text shown and Id is the stored value; both are taken from
                // expression paths, so renaming those properties still keeps the lookup bound.
                editor.SetSource(Departments, null, ResourceStrings.GetString2(82514))
                      .SetDisplayMember(ExpressionHelper.GetExpressionPath<DepartmentDTO, string>(_d => _d.Name))
                      .SetValueMember(ExpressionHelper.GetExpressionPath<DepartmentDTO, int>(_d => _d.Id))
                      .AddColumn(_d => _d.Code, null, null, null, null)
                      .AddColumn(_d => _d.Name, null, null, null, null)
                      .AddColumn(_d => _d.ActiveDisplay, DelegateCache.Instance.ApplyDepartmentCaption, null, null, null);
            }
        }

        private sealed partial class LocationFilterClosure
        {
            public IQueryable<LocationDTO> Locations;
        }
    }
}
