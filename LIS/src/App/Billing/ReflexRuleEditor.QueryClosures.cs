/*
 * Helper classes hold the state that ReflexRuleEditor's lookup and grid setup needs: an owner
 * editor, the queries to show, a rule id or a test. Get and Fetch methods pull active medications,
 * clients, organisms and culture quantities, a rule's config test, or a test's child ids from
 * services. Apply methods pass the stored queries into GridLookUpBuilder and GridBuilder chains.
 * Column delegates are created on first use, kept in static ColumnDelegateCache fields and reused
 * after that. The fields are public and set by the caller, so each one must be filled before the
 * method that reads it runs.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules;
using MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.LIS.Environment;

namespace App.Billing {
    internal partial class ReflexRuleEditor : EntityEditForm {
        /// <summary>
        /// GetActiveMedications dereferences owner and ApplyMedicationOrdering reads source at call
        /// time, so each field must be assigned before its method is called.
        /// </summary>
        private sealed class MedicationClosure {
            public ReflexRuleEditor owner;
            public IQueryable<MedicationBaseInfoDTO> source;

            public MedicationClosure() {
            }

            internal IQueryable<MedicationBaseInfoDTO> GetActiveMedications() =>
                owner.medicationServices.GetActiveMedicationsBaseInfo();

            internal void ApplyMedicationOrdering(GridLookUpBuilder<MedicationBaseInfoDTO, MedicationBaseInfoDTO> builder)
            {
                // One resource key serves as both the source key and the value member, so the
                // value the lookup stores is the source's key. The third column's delegate is
                // built once from ColumnDelegateCache.Default and stored, and later grids reuse
                // that same instance.
                builder.WithSource(source, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(medication => medication.Code, null, null, null, null)
                    .AddColumn(medication => medication.Name, null, null, null, null)
                    .AddColumn(medication => medication.ActiveDisplay,
                        ColumnDelegateCache.medicationNameSetter ??
                        (ColumnDelegateCache.medicationNameSetter = ColumnDelegateCache.Default.AddMedicationSort),
                        null, null, null);
            }
        }

        /// <summary>
        /// Same shape as MedicationClosure, but for clients; owner and source must be set before
        /// use.
        /// </summary>
        private sealed class ClientClosure {
            public ReflexRuleEditor owner;
            public IQueryable<ClientBaseInfoDTO> source;

            public ClientClosure() {
            }

            internal IQueryable<ClientBaseInfoDTO> GetActiveClients() =>
                owner.clientServices.GetActiveClientsBaseInfo();

            internal void ApplyClientOrdering(GridLookUpBuilder<ClientBaseInfoDTO, ClientBaseInfoDTO> builder)
            {
                builder.WithSource(source, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(client => client.Code, null, null, null, null)
                    .AddColumn(client => client.Name, null, null, null, null)
                    .AddColumn(client => client.ActiveDisplay,
                        ColumnDelegateCache.clientNameSetter ??
                        (ColumnDelegateCache.clientNameSetter = ColumnDelegateCache.Default.AddClientSort),
                        null, null, null);
            }
        }

        /// <summary>
        /// Holds two queries. organisms feeds the organism lookup editor and cultureQuantities
        /// feeds the lookup column of the match grid, and each Apply method reads only its own
        /// query.
        /// </summary>
        private sealed class MicrobiologyQueryScope {
            public ReflexRuleEditor owner;
            public IQueryable<OrganismDTO> organisms;
            public IQueryable<CultureQuantityDTO> cultureQuantities;

            public MicrobiologyQueryScope() {
            }

            internal IQueryable<OrganismDTO> GetActiveOrganisms() =>
                owner.organismServices.GetActives();

            internal IQueryable<CultureQuantityDTO> GetActiveCultureQuantities() =>
                owner.cultureQuantityServices.GetActives();

            internal void ApplyOrganismOrdering(GridLookUpBuilder<ReflexMicrobiologyMatchDTO, OrganismDTO> builder)
            {
                // The display member key differs from the medication and client lookups, while the
                // source and value keys match theirs.
                builder.WithSource(organisms, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160893))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(organism => organism.Code, null, null, null, null)
                    .AddColumn(organism => organism.Name, null, null, null, null)
                    .AddColumn(organism => organism.ActiveDisplay,
                        ColumnDelegateCache.organismNameSetter ??
                        (ColumnDelegateCache.organismNameSetter = ColumnDelegateCache.Default.AddOrganismSort),
                        null, null, null);
            }

            internal void ApplyReflexMatchOrdering(GridBuilder<ReflexMicrobiologyMatchDTO> grid)
            {
                // The culture quantity column stores CultureQuantityId and shows the Name of the
                // CultureQuantityDTO whose Id matches it, taken from cultureQuantities. Both of
                // its delegates are cached in the same lazy way.
                grid.AddColumn(match => match.Organism, null, null, null, null)
                    .AddLookupColumn<CultureQuantityDTO>(
                        match => match.CultureQuantityId,
                        quantity => quantity.Id,
                        quantity => quantity.Name,
                        ColumnDelegateCache.cultureQuantityInitializer ??
                        (ColumnDelegateCache.cultureQuantityInitializer = ColumnDelegateCache.Default.AddCultureQuantitySort),
                        ColumnDelegateCache.microbiologyMatchValueSetter ??
                        (ColumnDelegateCache.microbiologyMatchValueSetter = ColumnDelegateCache.Default.AddReflexMatchIdSort),
                        cultureQuantities,
                        ResourceStrings.GetString2(82514));
            }
        }

        private sealed class ReflexRuleConfigFetcher {
            public int ruleId;

            public ReflexRuleConfigFetcher() {
            }

            /// <summary>
            /// Each call builds a new ReflexRuleService through the provider service and asks it
            /// for the config test of ruleId, so ruleId must be set first. Nothing is cached
            /// between calls.
            /// </summary>
            internal ReflexRuleConfigTestDTO FetchReflexRuleConfigTest()
            {
                IReflexRuleServices service = GlobalConfiguration.Current.Services
                    .Get<IProviderService>().Create<ReflexRuleService>();
                return service.GetReflexRuleConfigTest(ruleId);
            }
        }

        /// <summary>
        /// Shared by the child lookups of one move: the editor and the test service; the rule's
        /// own test is excluded, as the test picker's query excludes it.
        /// </summary>
        private sealed class TestChildClosure {
            public ReflexRuleEditor Parent;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestService Service;

            /// <summary>
            /// Accepts every id except the editor's current sectionId, which is read on each call.
            /// With sectionId 7, testId 7 gives false and testId 8 gives true.
            /// </summary>
            internal bool IsNotExcludedId(int testId) => testId != Parent.sectionId;

            /// <summary>
            /// Forwards to IsNotExcludedId, so the two predicates always agree.
            /// </summary>
            internal bool IsNotExcludedIdOther(int testId) => IsNotExcludedId(testId);
        }

        /// <summary>
        /// One composite of a move; its child ids come from the parent closure's service.
        /// </summary>
        private sealed class TestChildrenClosure {
            public TestChildClosure ParentClosure;
            public TestSummary Test;

            /// <summary>
            /// ToList runs the child query at once, so the list reflects the service's state at
            /// call time. ParentClosure, its Service and Test must all be set first.
            /// </summary>
            internal System.Collections.Generic.List<int> GetTestChildIds() =>
                ParentClosure.Service.GetTestChildren(Test.Id).ToList();
        }
    }
}
