/*
 * Holds one test entry for an express tests tree: order details, flags (ABN, AOE, alert) turned
 * into display text, its place in the tree through ParentId and ChildrenIds, and linked document
 * ids. FromTestAndMedication builds an entry from a test and a medication, choosing TestGroup2,
 * TestPanel2 or SingleTest by test type and copying active children up to two levels down, each
 * stamped with the medication's Id. The class is also a non-generic equality comparer that treats
 * entries with the same Id as equal, so collections built with it collapse entries by Id alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace LIS.Express.Controls.ExpressTestsTree.ViewModels
{
    /// <summary>
    /// The comparer methods ignore the instance they are called on and look only at their
    /// arguments, so any instance can serve as the comparer.
    /// </summary>
    public class TreeTestInfo : IEqualityComparer
    {
        public TreeTestInfo()
        {
            
        }

        /// <summary>
        /// This is the only field Equals and GetHashCode read, so two entries that differ in every
        /// other field still count as equal.
        /// </summary>
        public int Id { get; set; }
        public string Code { get; set; }
        public string TestName { get; set; }
        public bool TestActive { get; set; }
        public string ReferenceLab { get; set; }
        public bool LimitedCoverage { get; set; }
        public string OrderEntryAlert { get; set; }
        public bool EnteredManually { get; set; }
        
        public TestType TestType { get; set; }
        public int Level { get; set; }
        public bool Cancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
        public string CancelledComments { get; set; }
        public string PlacerOrderNumber { get; set; }
        /// <summary>
        /// FromTestAndMedication sets this to the medication's Id on the entry and on every child
        /// it builds.
        /// </summary>
        public int? ConfirmatoryMedicationIdOwner { get; set; }
        public TestBillingType BillingType { get; set; }
        public IEnumerable<int> DocumentIds { get; set; }
        public TreeOrderingPhysicianInfo TreeOrderingPhysicianInfo { get; set; }
        public bool IsAlreadyInserted { get; set; }
        public bool IsSelected { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// May be null; HasChildren treats null the same as an empty list.
        /// </summary>
        public List<int> ChildrenIds { get; set; }
        public bool FromStandingOrder { get; set; }
        public List<TreeAOEInfo> AOEs { get; set; }
        public IEnumerable<LabelDTO> Labels { get; set; }
        public bool HasABN { get; set; }
        /// <summary>
        /// Returns an empty string, not null, when the flag is false; HasAOEText and
        /// HasOrderEntryAlertText follow the same pattern.
        /// </summary>
        public string HasABNText
        {
            get
            {
                return HasABN ? "Has ABN" : string.Empty;
            }
        }
        public bool HasAOEs { get; set; }
        public string HasAOEText
        {
            get
            {
                return HasAOEs ? "Has AOEs" : string.Empty;
            }
        }
        public bool HasOrderEntryAlert
        {
            // Both a null alert and an empty alert count as no alert.
            get { return !string.IsNullOrEmpty(OrderEntryAlert); }
        }
        public string HasOrderEntryAlertText
        {
            get
            {
                return HasOrderEntryAlert ? "Has Alert" : string.Empty;
            }
        }
        public bool HasChildren
        {
            get
            {
                if (ChildrenIds == null)
                {
                    return false;
                }

                return ChildrenIds.Any();
            }
        }

        public int ImageIndex
        {
            get
            {
                // Single maps to 0, Panel to 1 and Profile to 2; any other TestType falls through
                // to the default of 0, the same index as Single.
                switch (TestType)
                {
                    case TestType.Single:
                        return 0;
                    case TestType.Panel:
                        return 1;
                    case TestType.Profile:
                        return 2;
                }

                return 0;
            }
        }

        internal void AddDocumentIds(IEnumerable<int> documentIds)
        {
            // A null DocumentIds is treated as empty, so the first call simply takes the new ids.
            var docIds = DocumentIds ?? Enumerable.Empty<int>();
            // Keeps existing ids first and adds new ones after them without repeats, so adding {3,
            // 5} to {5} gives {5, 3}.
            DocumentIds = docIds.Union(documentIds).Distinct();
        }

        internal void SetDocumentIds(IEnumerable<int> documentIds)
        {
            // Replaces the ids outright instead of merging them, unlike AddDocumentIds.
            DocumentIds = documentIds;
        }

        internal static TreeTestInfo FromTestAndMedication(Test test, Medication medication)
        {
            if (test == null || medication == null)
            {
                // Returns null when either input is missing, so callers must check the result.
                return null;
            }
            
            // For a Profile, inactive children are dropped and the rest are split: non-panel,
            // non-profile children become singles, and each panel child becomes a TestPanel2 whose
            // active children become singles whatever their type. Profile children are not copied,
            // and nothing below the second level is copied.
            var tstItem = test.Type == TestType.Profile ? new TestGroup2
            {
                TestsSingleChilds = test.Children.Where(x=>x.Child.Active && x.Child.Type != TestType.
                    Panel && x.Child.Type != TestType.Profile).Select(x=>new SingleTest()
                {
                    Id = x.Child.Id,
                    Code = x.Child.Code,
                    TestName = x.Child.Name,
                    ReferenceLab = x.Child.ReferenceLab?.Name,
                    LimitedCoverage = x.Child.FrequencyLimitations || x.Child.ResearchOnly,
                    OrderEntryAlert = x.Child.OrderEntryAlert,
                    EnteredManually = false,
                    ConfirmatoryMedicationIdOwner = medication.Id
                }).ToList(),
                TestsPanelChilds = test.Children.Where(x=>x.Child.Active && x.Child.Type == TestType.
                    Panel).Select(xx=> new TestPanel2()
                {
                    Id = xx.Child.Id,
                    Code = xx.Child.Code,
                    TestName = xx.Child.Name,
                    ReferenceLab = xx.Child.ReferenceLab?.Name,
                    LimitedCoverage = xx.Child.FrequencyLimitations || xx.Child.ResearchOnly,
                    OrderEntryAlert = xx.Child.OrderEntryAlert,
                    EnteredManually = false,
                    TestsSingleChilds = xx.Child.Children.Where(xxx=>xxx.Child.Active).Select(xxx =>
                        new SingleTest()
                        {
                            Id = xxx.Child.Id,
                            Code = xxx.Child.Code,
                            ReferenceLab = xxx.Child.ReferenceLab?.Name,
                            TestName = xxx.Child.Name,
                            LimitedCoverage = xxx.Child.FrequencyLimitations || xxx.Child.ResearchOnly,
                            OrderEntryAlert = xxx.Child.OrderEntryAlert,
                            EnteredManually = false,
                            ConfirmatoryMedicationIdOwner = medication.Id
                        }).ToList(),
                    ConfirmatoryMedicationIdOwner = medication.Id
                }).ToList()
            } : test.Type == TestType.Panel ? (TreeTestInfo)new TestPanel2()
            {
                // A Panel turns every active child into a SingleTest whatever its type; any type
                // other than Profile or Panel yields a SingleTest with no children.
                TestsSingleChilds = test.Children.Where(x => x.Child.Active).Select(x => new SingleTest()
                {
                    Id = x.Child.Id,
                    Code = x.Child.Code,
                    TestName = x.Child.Name,
                    ReferenceLab = x.Child.ReferenceLab?.Name,
                    LimitedCoverage = x.Child.FrequencyLimitations || x.Child.ResearchOnly,
                    OrderEntryAlert = x.Child.OrderEntryAlert,
                    EnteredManually = false,
                    ConfirmatoryMedicationIdOwner = medication.Id
                }).ToList()
            } : new SingleTest();

            // The top-level fields are set after the type-based construction so all three kinds
            // share one assignment path. Children get no TestType from this method.
            tstItem.Id = test.Id;
            tstItem.Code = test.Code;
            tstItem.TestName = test.Name;
            tstItem.ReferenceLab = test.ReferenceLab?.Name;
            // True when either frequency limitations or research-only applies, the same rule used
            // for every child.
            tstItem.LimitedCoverage = test.FrequencyLimitations || test.ResearchOnly;
            tstItem.OrderEntryAlert = test.OrderEntryAlert;
            tstItem.EnteredManually = false;
            tstItem.TestType = test.Type;
            tstItem.Cancelled = false;
            tstItem.ConfirmatoryMedicationIdOwner = medication.Id;

            return tstItem;
        }
        
        public bool Equals(object x, object y)
        {
            // Both arguments are cast directly, so each must be a TreeTestInfo.
            var xITm = (TreeTestInfo)x;
            var yITm = (TreeTestInfo)y;

            return xITm.Id == yITm.Id;
        }

        /// <summary>
        /// Uses the entry's Id, so entries equal by Id hash the same.
        /// </summary>
        public int GetHashCode(object obj)
        {
            return ((TreeTestInfo)obj).Id.GetHashCode();
        }
    }
}
