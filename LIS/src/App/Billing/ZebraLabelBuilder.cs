/*
 * Builds Zebra thermal label objects for patients, orders and requisitions, pairing active label
 * formats with a field set of patient and order data. The id-based entry points load entities from
 * the unit of work, skip missing ones and hand off to the per-entity builders. Order and
 * requisition builders first emit one label per matching test group (root tubes), then one label
 * per remaining requested flag whose upper-cased enum name matches an active format. Most methods
 * are deferred iterators or lazy LINQ, so repository reads happen only when the result is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    internal static class ZebraLabelBuilder
    {
        /// <summary>
        /// The patient lookup is deferred until enumeration; an unknown id yields an empty sequence
        /// instead of throwing.
        /// </summary>
        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildPatientLabelsById(
            this IUnitOfWork uow,
            int patientId,
            LabelType labelTypes)
        {
            var patient = uow
                .GetRepository<Patient>()
                .GetById(patientId);

            if (patient is null)
            {
                yield break;
            }

            foreach (var label in uow.BuildPatientLabels(patient, labelTypes))
            {
                yield return label;
            }
        }

        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildOrderLabelsByIds(
            this IUnitOfWork uow,
            IEnumerable<int> ordersId,
            LabelType labelTypes)
        {
            // Nothing runs until the caller enumerates. Ids with no order are dropped silently,
            // and a repeated id yields its labels twice.
            var info = ordersId
                .Select(x => uow.GetRepository<Order>().GetById(x))
                .Where(x => x != null)
                .SelectMany(e => uow.BuildOrderLabels(e, labelTypes));

            return info;
        }

        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildRequisitionLabelsByIds(
            this IUnitOfWork uow,
            IEnumerable<int> requisitionIds,
            LabelType labelTypes)
        {
            var info = requisitionIds
                .Select(x => uow.GetRepository<Requisition>().GetById(x))
                .Where(x => x != null)
                .SelectMany(e => uow.BuildRequisitionLabels(e, labelTypes));

            return info;
        }

        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildOrderLabels(
            this IUnitOfWork uow, Order order, LabelType labelTypes)
        {
            if (order is null)
            {
                yield break;
            }

            // Root tube labels always come before the format-named labels. ToArray builds all of
            // them before the first one is yielded.
            if (labelTypes.HasFlag(LabelType.RootTubes))
            {
                foreach (var l in uow.BuildRootTestLabels(order).ToArray())
                {
                    yield return l;
                }
            }

            // Every defined LabelType value whose flag is set in labelTypes is considered, except
            // RootTubes, which is handled above through test groups rather than by format name.
            var types = Enum.GetValues(typeof(LabelType))
                .OfType<LabelType>()
                .ToList()
                .Where(x => x != LabelType.RootTubes && labelTypes.HasFlag(x))
                .ToList();

            // One field set instance is shared by every label yielded in the loop below.
            var data = order.CreateOrderFieldSet();
            var formats = uow.GetRepository<LabelFormat>();

            foreach (var type in types)
            {
                // The format is matched by name, for example a RootTubes flag would be looked up
                // as "ROOTTUBES". Requested types with no active format of that name produce no
                // label. The active formats are queried again for each type.
                var name = type.ToString().ToUpper();

                var format = formats
                    .GetActives()
                    .FirstOrDefault(x => x.Name == name);

                if (format is null) continue;

                yield return new ZebraLabel<ZebraOrderDataFieldSet>(format.XmlContent, data)
                {
                    Category = order.CodeValue,
                    Name = format.Name,
                    Type = (int)type
                };
            }
        }

        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildRequisitionLabels(
            this IUnitOfWork uow, Requisition requisition, LabelType labelTypes)
        {
            if (requisition is null)
            {
                yield break;
            }

            // This mirrors BuildOrderLabels, but takes the root tests and field data from the
            // requisition.
            if (labelTypes.HasFlag(LabelType.RootTubes))
            {
                foreach (var l in uow.BuildRootTestLabels(requisition).ToArray())
                {
                    yield return l;
                }
            }

            var types = Enum.GetValues(typeof(LabelType))
                .OfType<LabelType>()
                .ToList()
                .Where(x => x != LabelType.RootTubes && labelTypes.HasFlag(x))
                .ToList();

            var data = requisition.CreateRequisitionFieldSet();
            var formats = uow.GetRepository<LabelFormat>();

            foreach (var type in types)
            {
                var name = type.ToString().ToUpper();

                var format = formats
                    .GetActives()
                    .FirstOrDefault(x => x.Name == name);

                if (format is null) continue;

                yield return new ZebraLabel<ZebraOrderDataFieldSet>(format.XmlContent, data)
                {
                    Category = requisition.CodeValue,
                    Name = format.Name,
                    Type = (int)type
                };
            }
        }

        private static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildPatientLabels(
            this IUnitOfWork uow,
            Patient patient, LabelType labelTypes)
        {
            if (patient is null)
            {
                yield break;
            }

            // Unlike the order and requisition builders, RootTubes is not excluded here, so it is
            // matched to a format named "ROOTTUBES" like any other flag.
            var types = Enum.GetValues(typeof(LabelType))
                .OfType<LabelType>()
                .ToList()
                .Where(x => labelTypes.HasFlag(x));

            // The patient field set carries only patient fields, so order-specific placeholders in
            // a format receive no values.
            var patientInfo = CreatePatientFieldSet(patient);
            var formats = uow.GetRepository<LabelFormat>();

            foreach (var type in types)
            {
                var name = type.ToString().ToUpper();

                var format = formats
                    .GetActives()
                    .FirstOrDefault(x => x.Name == name);

                if (format is null) continue;
                
                yield return new ZebraLabel<ZebraOrderDataFieldSet>(format.XmlContent, patientInfo)
                {
                    Category = patient.FullName(),
                    Name = format.Name,
                    Type = (int)type
                };
            }
        }

        /// <summary>
        /// Requires order.Patient to be set, because its name and code are read directly. Dates use
        /// a format string from the resource table. A missing collection date, date of birth, city,
        /// state or zip code becomes an empty string. ForeignIdentifier comes from the first
        /// foreign identifier and stays null when there is none.
        /// </summary>
        internal static ZebraOrderDataFieldSet CreateOrderFieldSet(this Order order)
        {
            var info = new ZebraOrderDataFieldSet
            {
                OrderNumber = order.CodeValue,
                OrderDate = order.OrderDate.ToString(ResourceStrings.GetString2(13975)),
                OrderRun = order.Run,
                CollectionSite = order.CollectionSitesDisplayText(),
                PatientName = order.Patient.FullName(),
                PatientAddress = order.PatientAddress,
                PatientId = order.Patient.Code,
                CollectionDate = order.CollectionDate.HasValue
                    ? order.CollectionDate.Value.ToString(ResourceStrings.GetString2(13975))
                    : string.Empty,
                PatientDob = order.PatientDOB() == null ? string.Empty : order.PatientDOB()?.ToShortDateString(),
                PatientCity = order.PatientCity != null ? $"{order.PatientCity}" : string.Empty,
                PatientStateCode = order.PatientState != null ? order.PatientState.USPCode : string.Empty,
                PatientZipCode = order.PatientZipCode != null ? $"{order.PatientZipCode}" : string.Empty,
                ForeignIdentifier = order.ForeignRequisitionIdentifiers?.FirstOrDefault()?.ForeignIdentifier
            };

            return info;
        }

        /// <summary>
        /// Same mapping as CreateOrderFieldSet, except that OrderRun is not set and CollectionDate
        /// is formatted without a null check. The collection site text is built by the local helper
        /// below.
        /// </summary>
        internal static ZebraOrderDataFieldSet CreateRequisitionFieldSet(this Requisition requisition)
        {
            var info = new ZebraOrderDataFieldSet
            {
                OrderNumber = requisition.CodeValue,
                OrderDate = requisition.OrderDate.ToString(ResourceStrings.GetString2(13975)),
                CollectionSite = CollectionSitesDisplayText(requisition),
                PatientName = requisition.Patient.FullName(),
                PatientAddress = requisition.PatientAddress,
                PatientId = requisition.Patient.Code,
                CollectionDate = requisition.CollectionDate.ToString(ResourceStrings.GetString2(13975)),
                PatientDob = requisition.PatientDOB() == null ? string.Empty : requisition.PatientDOB()?.ToShortDateString(),
                PatientCity = requisition.PatientCity != null ? $"{requisition.PatientCity}" : string.Empty,
                PatientStateCode = requisition.PatientState != null ? requisition.PatientState.USPCode : string.Empty,
                PatientZipCode = requisition.PatientZipCode != null ? $"{requisition.PatientZipCode}" : string.Empty,
                ForeignIdentifier = requisition.ForeignRequisitionIdentifiers?.FirstOrDefault()?.ForeignIdentifier
            };

            return info;
        }

        private static string CollectionSitesDisplayText(Requisition requisition)
        {
            // Returns an empty string when there are no collection sites, so the trimming below
            // only runs on non-empty text.
            if (requisition.CollectionSites == null || requisition.CollectionSites.Count == 0)
            {
                return "";
            }

            var sites = requisition.CollectionSites;

            // Each site name is followed by a separator taken from the resource table, so sites
            // North and South give North, separator, South, separator.
            var index = sites.Aggregate("", (current, t) => current + t.Name + ResourceStrings.GetString2(6584));

            if (index.Length > 1)
            {
                // Cuts the last two characters off the joined text, which is meant to remove the
                // trailing separator.
                index = index.Substring(0, index.Length - 2);
            }

            return index;
        }

        private static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildRootTestLabels(
            this IUnitOfWork uow, Order order)
        {
            // Collects the Test of every root test of the order.
            var rootTestsInfo = order
                .RootTests()
                .Select(x => x.Test)
                .ToArray();

            // For root tests of Client type, this also collects the non-cancelled order tests
            // whose ParentTestId points at that root test. That way their own tests can match
            // label groups.
            var specialRootTestsInfo = order
                .RootTests()
                .Where(x => x.Test != null
                            && x.Test.Type == TestType.Client)
                .SelectMany(x => order.Tests.Where(c => c.ParentTestId == x.TestId && !c.Cancelled))
                .Select(x => x.Test)
                .ToArray();

            // Union drops duplicates, so a test found both ways is counted once.
            var allRootTests = rootTestsInfo.Union(specialRootTestsInfo)
                .ToList();

            // A fresh field set is built for the root tube labels. These labels clone it per
            // group, and the shared instance in BuildOrderLabels is not touched.
            var data = order.CreateOrderFieldSet();

            return uow.BuildTestLabels(data, allRootTests);
        }

        private static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildRootTestLabels(
            this IUnitOfWork uow, Requisition requisition)
        {
            var rootTestsInfo = requisition
                .RootTests()
                .Select(x => x.Test)
                .ToArray();

            var specialRootTestsInfo = requisition
                .RootTests()
                .Where(x => x.Test != null
                            && x.Test.Type == TestType.Client)
                .SelectMany(x => requisition.Tests.Where(c => c.ParentTestId == x.TestId && !c.Cancelled))
                .Select(x => x.Test)
                .ToArray();

            var allRootTests = rootTestsInfo.Union(specialRootTestsInfo)
                .ToList();

            var data = requisition.CreateRequisitionFieldSet();

            return uow.BuildTestLabels(data, allRootTests);
        }

        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildTestLabels(
            this IUnitOfWork uow,
            ZebraOrderDataFieldSet data,
            List<Test> rootTests)
        {
            // Groups are matched by test id. For example, root test ids 5, 7 and 9 match any
            // active group containing 7, but not a group containing only 12.
            var tests = rootTests.Select(x => x.Id).ToList();

            // All active groups are loaded into memory before filtering, because the match checks
            // each group's Tests collection against the local id list.
            var groupDistinct = uow.GetRepository<LabelTestGroup>()
                .GetActives()
                .ToList()
                .Where(o => o.Tests.Any(c => tests.Any(p => p == c.Id)))
                .Distinct()
                .ToList();

            // Filled only when at least one matching group has a specimen type, which avoids a
            // specimen type query otherwise. It maps specimen type id to code.
            Dictionary<int, string>? specimenDictionary = null;

            var groupSpecimens = groupDistinct
                .Where(x => x.SpecimenTypeId != null)
                .Select(x => x.SpecimenTypeId!.Value)
                .ToList();

            if (groupSpecimens.Any())
            {
                specimenDictionary = uow.GetRepository<SpecimenType>()
                    .GetAll(false)
                    .Where(x => groupSpecimens.Contains(x.Id))
                    .ToDictionary(k => k.Id, k => k.Code);
            }

            // Groups without a label format are skipped and emit no label, even though they
            // matched.
            var labelTestGroups = groupDistinct
                .Where(x => x.LabelFormat != null);

            foreach (var labelTestGroup in labelTestGroups)
            {
                // For group tests 7, 9 and 12 against root tests 5, 7 and 9, this gives 7 and 9.
                // The names that follow keep the order of rootTests.
                var testInGroup = labelTestGroup.Tests.Select(x => x.Id).Intersect(tests).ToList();
                var testNameInGroup = rootTests.Where(x => testInGroup.Contains(x.Id)).Select(x => x.AbbreviatedName)
                    .ToList();

                // This writes to the caller's data object before cloning, so after the loop
                // data.SpecimenType holds the last group's value. Groups without a specimen type
                // get an empty string.
                data.SpecimenType = labelTestGroup.SpecimenTypeId == null
                    ? string.Empty
                    : specimenDictionary![labelTestGroup.SpecimenTypeId.Value];

                var testInLabel = string.Join($"{ResourceStrings.GetString2(6584)}", testNameInGroup);

                // The clone gives each yielded label its own Tests text and specimen type. Later
                // iterations change data again, and without the copy they would alter labels
                // already handed out.
                var dataset = (ZebraOrderDataFieldSet)data.Clone();
                dataset.Tests = testInLabel;

                // Replicates carries the group's NumberOfLabels. Category is the order or
                // requisition code from the field set.
                yield return new ZebraLabel<ZebraOrderDataFieldSet>(
                    labelTestGroup.LabelFormat!.XmlContent,
                    dataset)
                {
                    Category = data.OrderNumber,
                    Name = labelTestGroup.Name,
                    Replicates = labelTestGroup.NumberOfLabels,
                    Type = (int)LabelType.RootTubes
                };
            }
        }

        private static ZebraOrderDataFieldSet CreatePatientFieldSet(Patient patient)
        {
            var info = new ZebraOrderDataFieldSet
            {
                PatientId = patient.Code,
                PatientCity = patient.CityName(),
                PatientName = patient.FullName(),
                PatientStateCode = patient.StateCode(),
                PatientZipCode = patient.ZipCodeReal(),
                PatientAddress = patient.Address,
                PatientDob = patient.BirthDate?.ToString(ResourceStrings.GetString2(13978)) ?? string.Empty
            };

            return info;
        }
    }
}
