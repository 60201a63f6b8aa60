/*
 * Reads and writes report rules in the database, returning them as ReportRuleDTO objects built by
 * one shared projection. The three read methods build on base-class queries (GetAll or GetActives)
 * and pass them through Projection. This keeps the result an IQueryable until it is enumerated, or
 * until GetByCode calls FirstOrDefault. Update copies scalar fields onto the loaded entity and
 * then calls four relation helpers. Each helper compares the rule's current related ids with the
 * requested ids, adds or removes the difference, and commits. LastNotificationDate, SchedulerId
 * and MissingInformationSettingsId are changed instead through set-based updates on the context,
 * without loading the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Services.ReportRules
{
    /// <summary>
    /// Gets its context, GetById, GetAll and GetActives from the generic DAO base, and works with
    /// the `_context` field that base provides.
    /// </summary>
    public class DAOReportRule : DAO<ReportRule>, IDAOReportRule
    {
        public DAOReportRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }

        /// <summary>
        /// Uses an existing unit of work, so this DAO's changes go through that shared context.
        /// </summary>
        public DAOReportRule(EfUnitOfWork context) : base(context)
        {

        }

        /// <summary>
        /// Returns a deferred query; nothing runs until the caller enumerates it.
        /// </summary>
        public IQueryable<ReportRuleDTO> GetAllReportRules()
        {
            return Projection(GetAll(false));
        }

        public IQueryable<ReportRuleDTO> GetActiveReportRules()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Returns null when no rule has the code; if several match, FirstOrDefault takes the first
        /// row the database returns.
        /// </summary>
        public ReportRuleDTO GetByCode(string code)
        {
            return Projection(GetAll(true).Where(x => x.Code == code)).FirstOrDefault();
        }

        /// <summary>
        /// Sets the same date on every listed rule with one set-based update per batch, without
        /// loading entities.
        /// </summary>
        public void UpdateLastNotificationDate(IEnumerable<int> reportRuleIds, DateTime lastNotificationDate)
        {
            // Batching keeps each Contains filter to at most 1000 ids; if Split yields groups of
            // that size, 2500 ids produce three updates of 1000, 1000 and 500.
            foreach (var chunk in reportRuleIds.Split(1000))
            {
                _context.Update<ReportRule>(x => chunk.Contains(x.Id), rule => new ReportRule { LastNotificationDate = lastNotificationDate });
            }
        }

        /// <summary>
        /// Static, so any ReportRule query, filtered or not, can be shaped into DTOs the same way.
        /// Scheduler becomes null when the rule has none, and SchedulerId.Value is read only inside
        /// the non-null branch. Tests, Units and Physicians are reduced to id lists. Destinations
        /// become small DestinationDTO objects.
        /// </summary>
        public static IQueryable<ReportRuleDTO> Projection(IQueryable<ReportRule> query)
        {
            // The whole Select is an expression, so it must stay translatable to the provider's
            // query language; method calls added here may fail at query time.
            return query.Select(x => new ReportRuleDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                ClientId = x.ClientId,
                ClientName = x.Client.Name,
                ReportType = x.ReportType,
                CustomReportId = x.CustomReportId,
                CustomReportName = x.CustomReport.Name,
                SendInAdvance = x.SendInAdvance,
                Scheduler = x.Scheduler != null ? new SchedulerDTO
                {
                    Id = x.SchedulerId.Value,
                    Active = x.Scheduler.Active,
                    Type = x.Scheduler.Type,
                    StartDate = x.Scheduler.StartDate,
                    EndType = x.Scheduler.EndType,
                    Repeat = x.Scheduler.Repeat,
                    BeforeNotificationValue = x.Scheduler.BeforeNotificationValue,
                    EndDate = x.Scheduler.EndDate,
                    After = x.Scheduler.After,
                    IsMinute = x.Scheduler.IsMinute,
                    Sunday = x.Scheduler.Sunday,
                    Monday = x.Scheduler.Monday,
                    Tuesday = x.Scheduler.Tuesday,
                    Wednesday = x.Scheduler.Wednesday,
                    Thursday = x.Scheduler.Thursday,
                    Friday = x.Scheduler.Friday,
                    Saturday = x.Scheduler.Saturday,
                    First = x.Scheduler.First,
                    Second = x.Scheduler.Second,
                    Third = x.Scheduler.Third,
                    Fourth = x.Scheduler.Fourth,
                    Last = x.Scheduler.Last,
                    C1 = x.Scheduler.C1,
                    C2 = x.Scheduler.C2,
                    C3 = x.Scheduler.C3,
                    C4 = x.Scheduler.C4,
                    C5 = x.Scheduler.C5,
                    C6 = x.Scheduler.C6,
                    C7 = x.Scheduler.C7,
                    C8 = x.Scheduler.C8,
                    C9 = x.Scheduler.C9,
                    C10 = x.Scheduler.C10,
                    C11 = x.Scheduler.C11,
                    C12 = x.Scheduler.C12,
                    C13 = x.Scheduler.C13,
                    C14 = x.Scheduler.C14,
                    C15 = x.Scheduler.C15,
                    C16 = x.Scheduler.C16,
                    C17 = x.Scheduler.C17,
                    C18 = x.Scheduler.C18,
                    C19 = x.Scheduler.C19,
                    C20 = x.Scheduler.C20,
                    C21 = x.Scheduler.C21,
                    C22 = x.Scheduler.C22,
                    C23 = x.Scheduler.C23,
                    C24 = x.Scheduler.C24,
                    C25 = x.Scheduler.C25,
                    C26 = x.Scheduler.C26,
                    C27 = x.Scheduler.C27,
                    C28 = x.Scheduler.C28,
                    C29 = x.Scheduler.C29,
                    C30 = x.Scheduler.C30,
                    C31 = x.Scheduler.C31
                } : null,
                Tests = x.Tests.Select(t => t.Id).ToList(),
                Units = x.Units.Select(t => t.Id).ToList(),
                Physicians = x.Physicians.Select(t => t.Id).ToList(),
                Destinations = x.Destinations.Select(d => new DestinationDTO
                {
                    Id = d.Id,
                    DestinationType = d.Type,
                    Fax = d.Fax,
                    Email = d.Email,
                    Active = d.Active
                }).ToList(),
                Active = x.Active
            });
        }

        /// <summary>
        /// Only the fields assigned below are changed; Id, Code, Name, ClientId and Active stay as
        /// they are. This method never calls Commit itself. Writes happen in the four relation
        /// helpers, each of which commits on its own, so the four collections are not saved as one
        /// step.
        /// </summary>
        public void Update(ReportRuleDTO reportRule)
        {
            var entity = GetById(reportRule.Id);

            entity.SendInAdvance = reportRule.SendInAdvance;
            entity.Attention = reportRule.Attention;
            entity.AttentionComment = reportRule.AttentionComment;
            entity.CustomReportId = reportRule.CustomReportId;
            entity.ReportType = reportRule.ReportType;
            entity.IsFinalOnly = reportRule.IsFinalOnly;
            entity.IsIncludePending = reportRule.IsIncludePending;
            entity.IncludeStandardTests = reportRule.IncludeStandardTests;
            entity.IncludeToxicologyTests = reportRule.IncludeToxicologyTests;
            entity.IncludeMicrobiologyTests = reportRule.IncludeMicrobiologyTests;
            entity.IncludePathologyTests = reportRule.IncludePathologyTests;
            entity.MissingInformationSettingsId = reportRule.MissingInformationSettingsId;
            // A DTO with no Scheduler clears the rule's scheduler link.
            entity.SchedulerId = reportRule.Scheduler?.Id;
            entity.UseTestsSelectedJustForFilteringOrders = reportRule.UseTestsSelectedJustForFilteringOrders;

            this.UpdateTests(reportRule.Id, reportRule.Tests);
            this.UpdateUnits(reportRule.Id, reportRule.Units);
            this.UpdatePhysicians(reportRule.Id, reportRule.Physicians);
            // Destinations are matched by Id only; the other DestinationDTO fields are ignored
            // here.
            this.UpdateDestinations(reportRule.Id, reportRule.Destinations.Select(x => x.Id));
        }

        /// <summary>
        /// Syncs the rule's Tests with the given ids. For example, old {1,2,3} and new {2,3,4} give
        /// toAdd {4} and toRemove {1}. An empty list removes every test, and duplicate ids collapse
        /// because Except works as a set.
        /// </summary>
        public void UpdateTests(int id, IEnumerable<int> testIds)
        {
            // Materialized once so the input sequence is not enumerated twice by the two Except
            // calls.
            var newList = testIds.ToList();
            var reportRule = GetById(id);
            var oldList = reportRule.Tests.Select(x => x.Id).ToList();

            var toAdd = newList.Except(oldList).ToList();
            var toRemove = oldList.Except(newList).ToList();

            // Loads only the missing tests, so only new links are added.
            foreach (var element in _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(toAdd, false, 1000))
            {
                reportRule.Tests.Add(element);
            }

            foreach (var itemId in toRemove)
            {
                // Each id in toRemove was read from this same collection, so Single finds a match.
                var tmp = reportRule.Tests.Single(x => x.Id == itemId);
                reportRule.Tests.Remove(tmp);
            }

            // Marks the rule updated and saves it; any scalar edits already made on this entity
            // are saved here as well.
            _context.Update(reportRule);
            _context.Commit(true);
        }

        /// <summary>
        /// Same add/remove diff as UpdateTests, applied to Units.
        /// </summary>
        public void UpdateUnits(int id, IEnumerable<int> unitIds)
        {
            var newList = unitIds.ToList();
            var reportRule = GetById(id);
            var oldList = reportRule.Units.Select(x => x.Id).ToList();

            var toAdd = newList.Except(oldList).ToList();
            var toRemove = oldList.Except(newList).ToList();

            foreach (var element in _context.GetRepository<Domain.Data.Entities.OrderEntry.Clients.Unit>().GetById(toAdd, false, 1000))
            {
                reportRule.Units.Add(element);
            }

            foreach (var itemId in toRemove)
            {
                var tmp = reportRule.Units.Single(x => x.Id == itemId);
                reportRule.Units.Remove(tmp);
            }

            _context.Update(reportRule);
            _context.Commit(true);
        }

        /// <summary>
        /// Same diff as UpdateTests, applied to Destinations; Update passes only destination ids
        /// here.
        /// </summary>
        public void UpdateDestinations(int id, IEnumerable<int> destinationIds)
        {
            var newList = destinationIds.ToList();
            var reportRule = GetById(id);
            var oldList = reportRule.Destinations.Select(x => x.Id).ToList();

            var toAdd = newList.Except(oldList).ToList();
            var toRemove = oldList.Except(newList).ToList();

            foreach (var element in _context.GetRepository<Destination>().GetById(toAdd, false, 1000))
            {
                reportRule.Destinations.Add(element);
            }

            foreach (var itemId in toRemove)
            {
                var tmp = reportRule.Destinations.Single(x => x.Id == itemId);
                reportRule.Destinations.Remove(tmp);
            }

            _context.Update(reportRule);
            _context.Commit(true);
        }

        /// <summary>
        /// Same diff as UpdateTests, applied to Physicians.
        /// </summary>
        public void UpdatePhysicians(int id, IEnumerable<int> physicianIds)
        {
            var newList = physicianIds.ToList();
            var reportRule = GetById(id);
            var oldList = reportRule.Physicians.Select(x => x.Id).ToList();

            var toAdd = newList.Except(oldList).ToList();
            var toRemove = oldList.Except(newList).ToList();

            foreach (var element in _context.GetRepository<Domain.Data.Entities.OrderEntry.Physician>().GetById(toAdd, false, 1000))
            {
                reportRule.Physicians.Add(element);
            }

            foreach (var itemId in toRemove)
            {
                var tmp = reportRule.Physicians.Single(x => x.Id == itemId);
                reportRule.Physicians.Remove(tmp);
            }

            _context.Update(reportRule);
            _context.Commit(true);
        }

        //to insert or update the relation between report rule and schedule
        public void UpdateSchedule(int id, int schedulerId)
        {
            // Set-based update: only SchedulerId appears in the initializer, so it is the only
            // column written, and the entity is not loaded first.
            _context.Update<ReportRule>(x => x.Id == id, reportRule => new ReportRule { SchedulerId = schedulerId });
        }

        //to insert or update the relation between report rule and setting
        public void UpdateSetting(int id, int settingId)
        {
            // Writes only MissingInformationSettingsId, through the same set-based update as
            // UpdateSchedule.
            _context.Update<ReportRule>(x => x.Id == id, reportRule => new ReportRule { MissingInformationSettingsId = settingId });
        }
    }
}
