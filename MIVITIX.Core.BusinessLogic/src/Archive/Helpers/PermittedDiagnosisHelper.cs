/*
 * Selects and maintains permitted-diagnosis rules, each tying a CPT code and an optional client,
 * bill type and payer to an ordered list of diagnoses. For a filter, the matching active rules are
 * gathered with null rule keys acting as wildcards. PermittedDiagnosisComparer picks the best one,
 * and its active diagnoses for the requested ICD version and gender become view models behind a
 * leading default entry. Other methods test for existing rules by key and pick automatic diagnosis
 * ids from a standing order, a patient or an order. The rest clone a rule or overwrite one
 * together with its diagnosis links.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Utils.Billing;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class PermittedDiagnosisHelper
    {
        /// <summary>
        /// Compares only CPT code, bill type and client; payer is ignored. A null BillTypeId or
        /// ClientId on pd matches only rules whose same key is also null. The predicates are plain
        /// delegates, so the Where calls run as LINQ to Objects over what GetActives returns.
        /// </summary>
        public static bool Exists(this IRepository<PermittedDiagnosis> repository, PermittedDiagnosis pd)
        {
            Func<PermittedDiagnosis, bool> cptCodeCompare = d => d.CptCodeId == pd.CptCodeId;

            Func<PermittedDiagnosis, bool> billTypeCompare = pd.BillTypeId.HasValue ?
                                                              d => d.BillTypeId == pd.BillTypeId :
                                                              (d => d.BillTypeId.HasValue == false);

            Func<PermittedDiagnosis, bool> clientCompare = pd.ClientId.HasValue ?
                                                            d => d.ClientId == pd.ClientId :
                                                            (d => d.ClientId.HasValue == false);

            return repository.GetActives()
                             .Where(cptCodeCompare)
                             .Where(billTypeCompare)
                             .Where(clientCompare)
                             .Any();
        }

        /// <summary>
        /// The CPT code must be equal, while a null client, bill type or payer on the rule stands
        /// for any value. Gender is stored as text, so the filter gender and Gender.Any are first
        /// turned into their string form. A rule passes on gender when its text is empty, equals
        /// the Any text or equals the filter's text, or when the filter itself asks for Any.
        /// </summary>
        private static IEnumerable<PermittedDiagnosis> GetPermittedDiagnoses(this IRepository<PermittedDiagnosis> repository, DiagnosisFilter filter)
        {
            var filterGender = EnumHelper.ValueToString(filter.Gender, true);
            var anyGender = EnumHelper.ValueToString(Gender.Any, true);

            return repository.GetActives().Where(m => ((m.ClientId == null) || (m.ClientId == filter.ClientId)) &&
                                                       (m.CptCodeId == filter.CptCodeId) &&
                                                       ((m.BillTypeId == null) || (m.BillTypeId == filter.BillTypeId)) &&
                                                       ((m.PayerId == null) || (m.PayerId == filter.PayerId)) &&
                                                       ((string.IsNullOrEmpty(m.Gender) || (m.Gender == anyGender) || ((int)filter.Gender == (int)Gender.Any) || (m.Gender == filterGender))));
        }

        /// <summary>
        /// The comparer decides the ranking. Replacement needs a strictly negative result, so on a
        /// tie the earlier rule stays. The method returns null when no rule matches.
        /// </summary>
        private static PermittedDiagnosis GetBestPermittedDiagnosisRule(this IRepository<PermittedDiagnosis> repository, DiagnosisFilter filter)
        {
            var permitedDxs = repository.GetPermittedDiagnoses(filter);
            PermittedDiagnosisComparer comparer = new();

            PermittedDiagnosis bestDx = null;

            foreach (var item in permitedDxs)
            {
                if (bestDx == null)
                {
                    bestDx = item;
                }
                else
                {
                    if (comparer.Compare(item, bestDx) < 0)
                    {
                        bestDx = item;
                    }
                }
            }

            return bestDx;
        }

        /// <summary>
        /// Arguments are checked here, before any query runs, because the null check in
        /// GetDxViewModels is deferred until enumeration.
        /// </summary>
        public static PermittedDiagnosesViewModelResult GetPermittedDiagnosisViewModels(this IRepository<PermittedDiagnosis> repository, DiagnosisFilter filter)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            PermittedDiagnosesResult dxs = repository.GetBestPermittedDiagnoses(filter);

            IEnumerable<DiagnosisViewModel> dxViewModels = GetDxViewModels(dxs);

            return new PermittedDiagnosesViewModelResult() { Diagnoses = dxViewModels, ExistRule = dxs.ExistRule };
        }

        /// <summary>
        /// As an iterator, this body, including its null check, runs only when the caller
        /// enumerates the sequence, not when GetDxViewModels is called.
        /// </summary>
        private static IEnumerable<DiagnosisViewModel> GetDxViewModels(PermittedDiagnosesResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // DiagnosisViewModel.Default is always yielded first, so the sequence holds at least
            // one element even when the rule lists no diagnoses.
            yield return DiagnosisViewModel.Default;

            foreach (var item in result.Diagnoses)
            {
                yield return new DiagnosisViewModel()
                {
                    Id = item.Id,
                    Code = item.Code,
                    Name = item.ShortName,
                    Type = item.IcdVersion,
                    Description = item.Description,
                };
            }
        }

        /// <summary>
        /// Only the single best rule is used; diagnoses from lower-ranked matching rules are not
        /// merged in.
        /// </summary>
        private static PermittedDiagnosesResult GetBestPermittedDiagnoses(this IRepository<PermittedDiagnosis> repository, DiagnosisFilter filter)
        {
            PermittedDiagnosis possiblePermittedDiagnoses = repository.GetBestPermittedDiagnosisRule(filter);

            if (possiblePermittedDiagnoses == null)
            {
                return new PermittedDiagnosesResult() { Diagnoses = Enumerable.Empty<Diagnosis>(), ExistRule = false };
            }

            // Inactive links are dropped and the rest keep their Sort order. A diagnosis survives
            // only if its ICD version equals filter.DxVersion and it applies to the filter gender
            // or to any gender, or the filter gender is Any. ToList makes the Any check below and
            // the returned result share one evaluation.
            var diagnoses = possiblePermittedDiagnoses.M2MDiagnosisPermitedDiagnosis.Where(t => t.Active).OrderBy(t => t.Sort).Select(t => t.Diagnosis).Where(m => m.IcdVersion == filter.DxVersion && (filter.Gender == Gender.Any ||
                                                                                                                                                                                  m.ApplyOnlyToGender == Gender.Any ||
                                                                                                                                                                                  m.ApplyOnlyToGender == filter.Gender)).ToList();

            // A rule whose links are all filtered out is reported the same way as a missing rule,
            // with ExistRule false.
            if (diagnoses.Any())
            {
                return new PermittedDiagnosesResult() { Diagnoses = diagnoses, ExistRule = true };
            }

            return new PermittedDiagnosesResult() { Diagnoses = Enumerable.Empty<Diagnosis>(), ExistRule = false };
        }

        /// <summary>
        /// Returns up to maxResults permitted ids in priority order: first ids on both the standing
        /// order and the patient, then ids only on the standing order, then ids only on the
        /// patient. A null standingOrderId or patientId gives an empty set for that source. For
        /// example, with permitted {1,2,3,4,5}, standing order {1,2,9} and patient {2,3}, the sets
        /// become {1,2} and {2,3}, and the result is 2, 1, 3. The order inside each group follows
        /// HashSet enumeration.
        /// </summary>
        public static IEnumerable<int> GetAutomaticDiagnoses(this IUnitOfWork context, int? standingOrderId, int? patientId, IEnumerable<int> permittedDiagnosesIds, int maxResults = 4)
        {
            var permittedDxList = permittedDiagnosesIds.ToList();

            var standingOrderDxIds = standingOrderId.HasValue ?
                new HashSet<int>(
                    context.GetRepository<StandingOrder>().GetAll(false)
                    .Where(t => t.Id == standingOrderId)
                    .SelectMany(t => t.Diagnostics)
                    .Where(t => t.Active)
                    .Select(t => t.Id).AsParallel()) :
                new HashSet<int>();

            standingOrderDxIds.IntersectWith(permittedDxList);

            var patRepo = context.GetRepository<Patient>();
            var patientDxIds = patientId.HasValue ? new HashSet<int>(patRepo.GetAll(false).Where(t => t.Id == patientId)
                                                                                           .SelectMany(t => t.Diagnoses)
                                                                                           .Where(t => t.Active)
                                                                                           .Select(t => t.Id).AsParallel()) : new HashSet<int>();

            patientDxIds.IntersectWith(permittedDxList);


            List<int> matchingDxIds = new(patientDxIds.Intersect(standingOrderDxIds));

            // Each AddRange adds a whole group, so the list can grow past maxResults; the final
            // Take trims it.
            if (matchingDxIds.Count < maxResults)
            {
                matchingDxIds.AddRange(standingOrderDxIds.Except(matchingDxIds).ToList());
            }

            if (matchingDxIds.Count < maxResults)
            {
                matchingDxIds.AddRange(patientDxIds.Except(matchingDxIds).ToList());
            }

            return matchingDxIds.Take(maxResults);
        }

        /// <summary>
        /// Returns up to maxResults ids of active order diagnoses that are also permitted. The
        /// HashSet merges duplicates, and the ids keep its enumeration order with no further
        /// ranking.
        /// </summary>
        public static IEnumerable<int> GetAutomaticOrderDiagnoses(this IUnitOfWork context, IList<Diagnosis> orderDiagnosis, IEnumerable<int> permittedDiagnosesIds, int maxResults = 4)
        {
            var permittedDxList = permittedDiagnosesIds.ToList();

            var orderDxIds = new HashSet<int>(orderDiagnosis.Where(t => t.Active).Select(t => t.Id));

            orderDxIds.IntersectWith(permittedDxList);

            return orderDxIds.Take(maxResults);
        }

        /// <summary>
        /// Finds a rule whose CPT code, bill type, payer and client exactly equal those of the
        /// given rule. A null key matches only a null key, unlike the wildcard matching used for
        /// filters. The diagnosis links are eagerly loaded, and the method returns the first match
        /// or null.
        /// </summary>
        public static PermittedDiagnosis CheckAndGetRule(this IRepository<PermittedDiagnosis> repository, PermittedDiagnosis permittedDiagnosis)
        {
            return repository.GetAll(false).Where(t => ((!t.BillTypeId.HasValue && !permittedDiagnosis.BillTypeId.HasValue) ||
                                                       (t.BillTypeId.HasValue && permittedDiagnosis.BillTypeId.HasValue && t.BillTypeId.Value == permittedDiagnosis.BillTypeId.Value)) &&
                                                       ((!t.PayerId.HasValue && !permittedDiagnosis.PayerId.HasValue) ||
                                                       (t.PayerId.HasValue && permittedDiagnosis.PayerId.HasValue && t.PayerId.Value == permittedDiagnosis.PayerId.Value)) &&
                                                       ((!t.ClientId.HasValue && !permittedDiagnosis.ClientId.HasValue) ||
                                                       (t.ClientId.HasValue && permittedDiagnosis.ClientId.HasValue && t.ClientId.Value == permittedDiagnosis.ClientId.Value)) &&
                                                       t.CptCodeId == permittedDiagnosis.CptCodeId).Include(t => t.M2MDiagnosisPermitedDiagnosis).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same exact-key test as CheckAndGetRule but only reports whether a match exists.
        /// </summary>
        public static bool CheckRule(this IRepository<PermittedDiagnosis> repository, PermittedDiagnosis permittedDiagnosis)
        {
            return repository.GetAll(false).Any(t => ((!t.BillTypeId.HasValue && !permittedDiagnosis.BillTypeId.HasValue) ||
                                                       (t.BillTypeId.HasValue && permittedDiagnosis.BillTypeId.HasValue && t.BillTypeId.Value == permittedDiagnosis.BillTypeId.Value)) &&
                                                       ((!t.PayerId.HasValue && !permittedDiagnosis.PayerId.HasValue) ||
                                                       (t.PayerId.HasValue && permittedDiagnosis.PayerId.HasValue && t.PayerId.Value == permittedDiagnosis.PayerId.Value)) &&
                                                       ((!t.ClientId.HasValue && !permittedDiagnosis.ClientId.HasValue) ||
                                                       (t.ClientId.HasValue && permittedDiagnosis.ClientId.HasValue && t.ClientId.Value == permittedDiagnosis.ClientId.Value)) &&
                                                       t.CptCodeId == permittedDiagnosis.CptCodeId);
        }

        /// <summary>
        /// Applies the same exact-key test in memory to list instead of to the repository.
        /// </summary>
        public static bool CheckRule(this PermittedDiagnosis permittedDiagnosis, List<PermittedDiagnosis> list)
        {
            return list.Any(t => ((!t.BillTypeId.HasValue && !permittedDiagnosis.BillTypeId.HasValue) ||
                                                       (t.BillTypeId.HasValue && permittedDiagnosis.BillTypeId.HasValue && t.BillTypeId.Value == permittedDiagnosis.BillTypeId.Value)) &&
                                                       ((!t.PayerId.HasValue && !permittedDiagnosis.PayerId.HasValue) ||
                                                       (t.PayerId.HasValue && permittedDiagnosis.PayerId.HasValue && t.PayerId.Value == permittedDiagnosis.PayerId.Value)) &&
                                                       ((!t.ClientId.HasValue && !permittedDiagnosis.ClientId.HasValue) ||
                                                       (t.ClientId.HasValue && permittedDiagnosis.ClientId.HasValue && t.ClientId.Value == permittedDiagnosis.ClientId.Value)) &&
                                                       t.CptCodeId == permittedDiagnosis.CptCodeId);
        }

        /// <summary>
        /// Inserts a new rule built from permittedDiagnoses, where the target's client, bill type
        /// and payer each override the source's value when non-null. For example, a source with
        /// client 5 and no payer, cloned toward a target with payer 8 and no client, gives client 5
        /// and payer 8. CPT code, gender, ages, name and the active flag come from the source;
        /// comments are copied only when includeComments is set.
        /// </summary>
        public static PermittedDiagnosis AddClone(this PermittedDiagnosis permittedDiagnoses, PermittedDiagnosis toPermittedDiagnoses, IRepository<PermittedDiagnosis> repository, IRepository<M2MDiagnosisPermittedDiagnosis> m2MRepo, bool includeComments)
        {
            var newDiagnostic = repository.New();
            repository.Insert(newDiagnostic);

            newDiagnostic.BillTypeId = toPermittedDiagnoses.BillTypeId ?? permittedDiagnoses.BillTypeId;
            newDiagnostic.Active = permittedDiagnoses.Active;
            newDiagnostic.ClientId = toPermittedDiagnoses.ClientId ?? permittedDiagnoses.ClientId;
            if (includeComments)
            {
                newDiagnostic.Comments = permittedDiagnoses.Comments;
            }
            newDiagnostic.CptCodeId = permittedDiagnoses.CptCodeId;
            newDiagnostic.Gender = permittedDiagnoses.Gender;
            newDiagnostic.MaximumAge = permittedDiagnoses.MaximumAge;
            newDiagnostic.MinimumAge = permittedDiagnoses.MinimumAge;
            newDiagnostic.Name = permittedDiagnoses.Name;
            newDiagnostic.PayerId = toPermittedDiagnoses.PayerId ?? permittedDiagnoses.PayerId;
            // A fresh collection keeps the clone from sharing the source's link list.
            newDiagnostic.M2MDiagnosisPermitedDiagnosis = new List<M2MDiagnosisPermittedDiagnosis>();

            // Each link, active or not, is copied with its diagnosis id, active flag and sort
            // order and is pointed at the new rule.
            foreach (var item in permittedDiagnoses.M2MDiagnosisPermitedDiagnosis)
            {
                var m2m = m2MRepo.New();
                m2MRepo.Insert(m2m);
                m2m.PermittedDiagnosis = newDiagnostic;
                m2m.DiagnosisId = item.DiagnosisId;
                m2m.Active = item.Active;
                m2m.Sort = item.Sort;
            }

            return newDiagnostic;
        }

        /// <summary>
        /// Overwrites the target's descriptive fields and diagnosis links from the source, leaving
        /// its client, bill type, payer and CPT code as they were. A null target makes the call do
        /// nothing.
        /// </summary>
        public static void CopyTo(this PermittedDiagnosis sourceDiagnosis, PermittedDiagnosis targetDiagnosis, IUnitOfWork context, IRepository<M2MDiagnosisPermittedDiagnosis> m2MRepo, bool includeComments)
        {
            if (targetDiagnosis == null) return;

            targetDiagnosis.Active = sourceDiagnosis.Active;
            if (includeComments)
            {
                targetDiagnosis.Comments = sourceDiagnosis.Comments;
            }
            targetDiagnosis.Gender = sourceDiagnosis.Gender;
            targetDiagnosis.MaximumAge = sourceDiagnosis.MaximumAge;
            targetDiagnosis.MinimumAge = sourceDiagnosis.MinimumAge;
            targetDiagnosis.Name = sourceDiagnosis.Name;

            // ToArray takes a snapshot, so deleting links cannot change the collection while it is
            // being enumerated.
            foreach (var item in targetDiagnosis.M2MDiagnosisPermitedDiagnosis.ToArray())
            {
                context.Delete(item);
            }

            // The source's links are recreated as new rows for the target rather than reassigned.
            foreach (var item in sourceDiagnosis.M2MDiagnosisPermitedDiagnosis)
            {
                var m2m = m2MRepo.New();
                m2MRepo.Insert(m2m);
                m2m.PermittedDiagnosis = targetDiagnosis;
                m2m.DiagnosisId = item.DiagnosisId;
                m2m.Active = item.Active;
                m2m.Sort = item.Sort;
            }
        }
    }
}
