/*
 * Sets up auditing for Test records. The constructor passes Test property selectors to the base
 * AuditEntityMap, some with a lambda that turns a related record into display text.
 * UpdateAuditEntry stamps each TestAuditEntry with the test's Id. Link changes between a Test and
 * thirteen kinds of related record arrive as untyped AssociationEntry batches. The untyped
 * CreateAssociationChanges checks the runtime types of the first record pair, then forwards the
 * batch as typed tuples to the matching overload, which folds it into one TestAuditEntry holding
 * one ChangeEntry per link.
 */
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Antibiotic = MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    /// <summary>
    /// Maps Test changes into TestAuditEntry records and turns each kind of link between a Test and
    /// another record into change entries on the test's audit trail.
    /// </summary>
    public class TestAuditMap : AuditEntityMap<Test, TestAuditEntry>,
        IAuditAssociation<Test, Client>,
        IAuditAssociation<Test, ReflexiveOrder>,
        IAuditAssociation<Test, CancellationRule>,
        IAuditAssociation<Test, Question>,
        IAuditAssociation<Test, OrganismGroup>,
        IAuditAssociation<Test, Antibiotic::AntibioticGroup>,
        IAuditAssociation<Test, Finding>,
        IAuditAssociation<Test, CultureQuantity>,
        IAuditAssociation<Test, Source>,
        IAuditAssociation<Test, Procedure>,
        IAuditAssociation<Test, ReflexRule>,
        IAuditAssociation<Test, Medication>,
        IAuditAssociation<Test, PathologyPrefix>
    {
        #region Constructor

        /// <summary>
        /// Every property selection for this map is made in this constructor, so this class hands a
        /// Test property to the base map only where a line for it is added here. Each Include
        /// passes one selector, and each IncludeForeignProperty also passes a lambda that renders
        /// the related record as text.
        /// </summary>
        public TestAuditMap()
        {

            // Plain Include passes only the selector, so how the value is shown is left to the
            // base map, unlike the IncludeForeignProperty lines that supply their own text.
            Include(x => x.Type);

            Include(x => x.Code);

            Include(x => x.Name);

            Include(x => x.ShortName);

            Include(x => x.AbbreviatedName);

            Include(x => x.BodyFluidType);

            Include(x => x.AlternateNames);

            // Foreign properties are logged through the given text, here Code, " - " and Name,
            // e.g. "LAB1 - Main Lab", rather than the raw key.
            IncludeForeignProperty(x => x.Location, x => x.Code + " - " + x.Name);

            // Uses the same text shape as Location. In C#, concatenating a null Code or Name with
            // a string treats it as empty, so a worksheet with no Name reads as "W2 - ".
            IncludeForeignProperty(x => x.Worksheet, x => x.Code + " - " + x.Name);

            // ReferenceLab is joined through LaboratoryId, not a key named after the navigation
            // property, so the key selector must stay explicit.
            IncludeForeignProperty(x => x.ReferenceLab, x => x.Code + " - " + x.Name, propertyNameValue: "Reference Lab", foreignKeySelector: x => x.LaboratoryId);

            // RVS, Price and Cost go through plain Include with no text selector of their own, the
            // same as the name fields above.
            Include(x => x.RVS);

            Include(x => x.Price);

            Include(x => x.Cost);

            Include(x => x.Active);

            Include(x => x.ResultType);

            Include(x => x.RatioFormula);

            // TestCategory is recorded twice, once as a plain field here and again below as a
            // foreign property shown by Name.
            Include(x => x.TestCategory);

            Include(x => x.DetectionWindow);

            Include(x => x.DoNotPrintOnRequisitions);

            // LOINC codes log only their Code, with null shown as an empty string.
            IncludeForeignProperty(x => x.LOINCCode, x => x.Code ?? "");

            // Department and TestGroup have no ?? fallback, unlike LOINCCode. String concatenation
            // already turns a null part into empty text, so "D1 - " is the result for a department
            // with no Name.
            IncludeForeignProperty(x => x.Department, x => x.Code + " - " + x.Name);

            IncludeForeignProperty(x => x.TestGroup, x => x.Code + " - " + x.Name);

            // Shows the category by Name alone, with null written as an empty string.
            IncludeForeignProperty(x => x.TestCategory, x => x.Name ?? "");
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Links the audit row to the test by id; a null entity leaves the entry as it is.
        /// </summary>
        protected override void UpdateAuditEntry(Test entity, ref TestAuditEntry auditEntry)
        {
            // Returning early keeps a null entity from throwing on entity.Id. The entry keeps
            // whatever TestId it already held.
            if (entity == null)
                return;
            // For a newly inserted test the Id may still be its pre-save value at this point,
            // depending on when the audit runs.
            auditEntry.TestId = entity.Id;
        }
        #endregion

        #region Association Methods
        /// <summary>
        /// Turns the untyped batch into typed tuples and lets overload resolution pick the builder.
        /// For example, a batch of two Test to Client links, one added and one removed, reaches the
        /// Client overload. It comes back as one TestAuditEntry with two ChangeEntry items.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            // ToList reads the caller's sequence once. Any, First and the lazy Select projections
            // below all work on this list rather than running the input again.
            var lstAssociations = associations.ToList();
            // An empty batch returns nothing, so the overloads below never see an empty list from
            // this path.
            if (!lstAssociations.Any())
                return Enumerable.Empty<AuditEntry>();

            // The first association decides which overload handles the whole batch, so every
            // association passed in must share the same parent and child types; a mixed batch
            // would fail the "as" casts and hand null children to the overload.
            var firstAssociation = lstAssociations.First().Records;
            // Records[0] is taken as the parent and Records[1] as the child; the tuples built
            // below depend on that same order.
            var parentEntity = firstAssociation[0].Entity;
            // Records must hold at least two items. A shorter array throws an index exception
            // here, before any type check runs.
            var childEntity = firstAssociation[1].Entity;

            // A type pattern never matches null, so a null parent skips every case and ends in the
            // empty result at the bottom.
            switch (parentEntity)
            {
                case Test _:
                    // Cases are tried top to bottom and the first type that fits wins, so a child
                    // class deriving from another listed type would go to the earlier case. A null
                    // child matches no case here.
                    switch (childEntity)
                    {
                        case Client _:
                            // Each case projects the raw associations into typed tuples so the
                            // matching overload below is chosen at compile time.
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Client,
                                x.Action)
                            ));
                        case ReflexiveOrder _:
                            // Select is lazy. The projection runs when the chosen overload calls
                            // ToList on it, once per association in the list.
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as ReflexiveOrder,
                                x.Action)
                            ));
                        case CancellationRule _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as CancellationRule,
                                x.Action)
                            ));
                        case Question _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Question,
                                x.Action)
                            ));
                        case OrganismGroup _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as OrganismGroup,
                                x.Action
                                )));
                        // Written with the full namespace, though it names the same type as the
                        // Antibiotic alias used in the class declaration.
                        case Entities.Results.Microbiology.Antibiotics.AntibioticGroup _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Entities.Results.Microbiology.Antibiotics.AntibioticGroup,
                                x.Action
                                )));
                        case Finding _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Finding,
                                x.Action
                                )));
                        case CultureQuantity _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as CultureQuantity,
                                x.Action
                                )));
                        case Source _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Source,
                                x.Action
                                )));
                        case Procedure _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Procedure,
                                x.Action
                                )));
                        case ReflexRule _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as ReflexRule,
                                x.Action
                                )));
                        case Medication _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as Medication,
                                x.Action
                                )));
                        // PathologyPrefix is the last case. A new kind of link needs a case here
                        // as well as a typed overload below; otherwise its batches fall through to
                        // the empty result.
                        case PathologyPrefix _:
                            return CreateAssociationChanges(lstAssociations.Select(x => (
                                x.Records[0].Entity as Test,
                                x.Records[1].Entity as PathologyPrefix,
                                x.Action
                                )));
                    }
                    // Reached only when the child type matches none of the cases, so that link
                    // kind is silently not audited.
                    break;
            }

            // A parent other than Test, or a child type with no case above, yields no audit
            // entries rather than an error.
            return Enumerable.Empty<AuditEntry>();
        }

        /// <summary>
        /// Every typed overload folds the whole batch into one TestAuditEntry keyed on the first
        /// tuple's test, so all tuples are assumed to belong to the same test.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, PathologyPrefix pathologyPrefix, string action)> associations)
        {
            // ToList lets the first tuple be read and the whole batch looped without running the
            // lazy projection from the dispatcher twice.
            var lstAssociations = associations.ToList();
            // FirstOrDefault on an empty list gives a default tuple whose test is null, so the
            // next statement would throw; callers must pass at least one association.
            var entity = lstAssociations.FirstOrDefault().test;
            // Whether each link was added or removed is carried only by the ChangeType of each
            // ChangeEntry, not by this entry's Type. Changes starts empty and the loop fills it.
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            // The test element is discarded, so a tuple from another test would still be logged
            // under the first test's Id. Each child must be non-null, because its Code is read
            // directly.
            foreach (var (_, pathologyPrefix, action) in lstAssociations)
            {
                // Only the exact, case-sensitive string "Insert" gives ChangeType.Insert; any
                // other action, null included, is recorded as Delete. Value joins Code and Name
                // with a bare "-", e.g. "PP1-Surgical", unlike the " - " used by the constructor's
                // foreign properties. UtcNow is read separately for the two dates, so they can
                // differ by a few ticks.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Pathology Prefix",
                    Value = pathologyPrefix.Code + "-" + pathologyPrefix.Name,
                    LastModifiedDate = System.DateTime.UtcNow,
                    CreatedDate = System.DateTime.UtcNow,
                };
                // Changes keep the batch order, so the entry lists links in the order the
                // associations arrived.
                currentChangeEntry.Changes.Add(changeEntry);
            }

            // Always a single audit entry per batch, marked as an Update of the test, no matter
            // how many links were added or removed.
            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Builds entries the same way as the pathology prefix overload, with PropertyName
        /// "Medication" and a Value such as "M10-Oral dose" taken from the medication's Code and
        /// Name.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Medication medication, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, medication, action) in lstAssociations)
            {
                // Code and Name are read straight off the medication, so a null medication in the
                // batch throws here rather than being skipped. A medication with a null Name still
                // gives text such as "M10-".
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Medication",
                    Value = medication.Code + "-" + medication.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Writes PropertyName as "Reflex Rule" with a space, though the type name has none. Value
        /// is the rule's Code and Name, e.g. "RR3-High glucose".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, ReflexRule reflexRule, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, reflexRule, action) in lstAssociations)
            {
                // A batch with one added and one removed reflex rule gives two ChangeEntry items,
                // Insert then Delete, under the single entry built above.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Reflex Rule",
                    Value = reflexRule.Code + "-" + reflexRule.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to Procedure links, recording each as "Procedure" with a Value such as
        /// "P5-Gram stain". Actions other than "Insert" count as removals.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Procedure procedure, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, procedure, action) in lstAssociations)
            {
                // As in the other overloads, the two timestamps are separate UtcNow reads, set in
                // the order CreatedDate then LastModifiedDate.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Procedure",
                    Value = procedure.Code + "-" + procedure.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to Source links under the PropertyName "Source", with a Value such as
        /// "S2-Blood" built from the source's Code and Name.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Source source, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, source, action) in lstAssociations)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Source",
                    Value = source.Code + "-" + source.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to CultureQuantity links, logged as "Culture Quantity" with a Value such as
        /// "CQ1-Light growth".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, CultureQuantity cultureQuantity, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, cultureQuantity, action) in lstAssociations)
            {
                // A culture quantity with null Code and Name still gives a Value of "-", because
                // concatenation treats both nulls as empty text.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Culture Quantity",
                    Value = cultureQuantity.Code + "-" + cultureQuantity.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to Finding links, logged as "Finding" with a Value joined from Code and
        /// Name, e.g. "F4-No growth".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Finding finding, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, finding, action) in lstAssociations)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Finding",
                    Value = finding.Code + "-" + finding.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// The Antibiotic alias names the same AntibioticGroup type as the fully qualified case in
        /// the dispatcher, so that case resolves to this overload. Entries are logged as
        /// "Antibiotic Group".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Antibiotic::AntibioticGroup antibioticGroup, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            // Like the other overloads, the tuple's test is discarded here and only the first
            // tuple's test sets the TestId above.
            foreach (var (_, antibioticGroup, action) in lstAssociations)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Antibiotic Group",
                    Value = antibioticGroup.Code + "-" + antibioticGroup.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to OrganismGroup links, logged as "Organism Group" with a Value such as
        /// "OG1-Gram negative".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, OrganismGroup organismGroup, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, organismGroup, action) in lstAssociations)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Organism Group",
                    Value = organismGroup.Code + "-" + organismGroup.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to Question links under the PropertyName "Question", with a Value such as
        /// "Q12-Fasting" from the question's Code and Name.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Question question, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, question, action) in lstAssociations)
            {
                // Only the exact string "Insert" records an addition here; any other action text,
                // such as "Delete" or a differently cased "insert", becomes ChangeType.Delete.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Question",
                    Value = question.Code + "-" + question.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Unlike the Code and Name overloads, Value here is the cancellation rule's Code alone,
        /// e.g. "CR2", so its Name never reaches the audit trail.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, CancellationRule cancellationRule, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, cancellationRule, action) in lstAssociations)
            {
                // The ?? fallback writes empty text for a rule with no Code, but the rule itself
                // must not be null, since its Code is read directly.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Cancellation Rule",
                    Value = cancellationRule.Code ?? "",
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Value comes from the reflexive order's Value property, not from a Code or Name pair. A
        /// null Value is written as empty text.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, ReflexiveOrder reflexiveOrder, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, reflexiveOrder, action) in lstAssociations)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Reflexive Order",
                    Value = reflexiveOrder.Value ?? "",
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        /// <summary>
        /// Handles Test to Client links, logged as "Client" with a Value such as "C100-North
        /// Clinic", joined with a bare hyphen like the other Code and Name overloads.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Test test, Client client, string action)> associations)
        {
            var lstAssociations = associations.ToList();
            var entity = lstAssociations.FirstOrDefault().test;
            var currentChangeEntry = new TestAuditEntry()
            {
                TestId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Test,
                Type = ActionType.Update,
                Active = true,
            };

            foreach (var (_, client, action) in lstAssociations)
            {
                // The client's Code and Name are read directly, so every tuple in the batch must
                // carry a non-null client for the entry to be built.
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Client",
                    Value = client.Code + "-" + client.Name,
                    CreatedDate = System.DateTime.UtcNow,
                    LastModifiedDate = System.DateTime.UtcNow,
                };
                currentChangeEntry.Changes.Add(changeEntry);
            }

            return new[] { currentChangeEntry };
        }
        #endregion
    }
}
