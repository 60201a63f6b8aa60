/*
 * Creates, edits and lists web portal announcements. Add and both Edit overloads validate first
 * (text required, start not after end) and return false instead of throwing on invalid input.
 * Valid DTOs are copied onto entities by UpdateFromDto, which converts both dates to UTC, and then
 * committed. Add writes the generated id back into the caller's DTO. Duplicate checking is
 * switched off, since both Validate methods hand back an expression that matches nothing.
 */
using System;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.BusinessLogic.Services.Settings
{
    public class WebPortalAnnouncementServices : IBasicOperationService<WebPortalAnnouncementDTO>
    {
        private readonly IUnitOfWork _context;

        public WebPortalAnnouncementServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(WebPortalAnnouncementDTO instance)
        {
            // The messages are discarded here, so callers who need the reasons must call Validate
            // themselves.
            if (!Validate(instance, out _, out _))
            {
                return false;
            }

            var entity = new WebPortalAnnouncement();
            UpdateFromDto(instance, ref entity);
            _context.Insert(entity);
            _context.Commit();

            // The id is read after Commit, once the store has assigned it, so the caller's DTO
            // carries the new key.
            instance.Id = entity.Id;

            return true;
        }

        public bool Edit(WebPortalAnnouncementDTO instance)
        {
            if (!Validate(instance, out _, out _))
            {
                return false;
            }
            var entity = _context.GetRepository<WebPortalAnnouncement>().GetById(instance.Id);
            UpdateFromDto(instance, ref entity);
            // The entity was loaded through the repository and changed in place, so this Commit
            // saves it without a separate update call.
            _context.Commit();

            return true;
        }

        /// <summary>
        /// Invalid DTOs are dropped silently, and false comes back only when none is valid. For
        /// example, with three DTOs of which one has blank text, the other two are updated and the
        /// method returns true.
        /// </summary>
        public bool Edit(IEnumerable<WebPortalAnnouncementDTO> instances)
        {
            // It only gets instances with a valid object.
            var validInstances = instances.Where(x => Validate(x, out _, out _)).ToList();

            if (!validInstances.Any())
            {
                return false;
            }

            var ids = validInstances.Select(x => x.Id).ToList();

            // All entities for the valid ids are loaded in one query; an id with no matching row
            // is simply absent from the result.
            var entities = _context.GetRepository<WebPortalAnnouncement>().GetById(ids).ToList();
            foreach (var entity in entities)
            {
                // A foreach variable cannot be passed by ref, so it is copied to a local first.
                var current = entity;
                // SingleOrDefault throws if two valid DTOs share the same id.
                var dtoEntity = validInstances.SingleOrDefault(x => x.Id == entity.Id);
                if (dtoEntity == null)
                {
                    continue;
                }
                UpdateFromDto(dtoEntity, ref current);
                // Committing inside the loop saves each entity on its own, so earlier updates stay
                // saved if a later one fails.
                _context.Commit();
            }
            return true;
        }

        public IQueryable<WebPortalAnnouncementDTO> GetAll()
        {
            return _context
                .GetRepository<WebPortalAnnouncement>()
                .GetAll(true)
                .ProjectTo<WebPortalAnnouncementDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// We validate the insert/update operations.
        /// </summary>
        /// <param name="duplicateExpression">This is an expression to check for duplicates before trying to insert the result.</param>
        public bool Validate(WebPortalAnnouncementDTO entity, out List<string> messages, out Expression<Func<WebPortalAnnouncementDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            // We ignore the duplicate filter since we don't care about that
            duplicateExpression = x => false;

            // Whitespace-only text counts as missing.
            if (string.IsNullOrWhiteSpace(entity.AnnouncementText))
            {
                messages.Add("Announcement is required.");
            }

            // Equal dates pass, and the check compares the DTO values before any UTC conversion.
            if (entity.StartDate > entity.EndDate)
            {
                messages.Add("Start Date cannot be greater than End Date.");
            }

            // Both checks always run, so one call can collect both messages; the DTO is valid only
            // when none was added.
            return messages.Any() == false;
        }

        public bool Validate<TProperty>(Expression<Func<WebPortalAnnouncementDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<WebPortalAnnouncementDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            // We ignore the duplicate filter since we don't care about that
            duplicateExpression = x => false;
            // Returns true for any field and value, with no messages.
            return true;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// We should re-use this for all UPDATES and INSERTS
        /// </summary>
        private void UpdateFromDto(WebPortalAnnouncementDTO dto, ref WebPortalAnnouncement entity)
        {
            entity.AnnouncementText = dto.AnnouncementText;
            // Dates are stored as UTC, so the stored values can differ from the DTO's by the local
            // offset.
            entity.StartDate = dto.StartDate.ToUniversalTime();
            entity.EndDate = dto.EndDate.ToUniversalTime();
            entity.ShowToLoggedUsersOnly = dto.ShowToLoggedUsersOnly;
            // Active is copied as sent, with no validation.
            entity.Active = dto.Active;
        }
    }
}
