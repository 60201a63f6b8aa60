/*
 * Keeps the destination lists of the first active notification setting in step with a given set of
 * destination ids, and saves that setting's header. Each Set method repeats the same steps on its
 * own collection: it drops destinations whose id is absent from ids, loads destinations for ids
 * not yet present through the Destination repository and adds them, then updates and commits
 * through the shared _context. When no active setting exists, every method returns without
 * touching anything, so nothing is created here.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Settings
{


public class DAONotificationSetting : DAO<NotificationSetting>, IDAONotificationSetting
{
	public DAONotificationSetting(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

	public DAONotificationSetting(EfUnitOfWork context) : base(context)
	{
	}
	#region Notification Setting

	/// <summary>
	/// Syncs StatEmail with ids; for example current {1,2,3} and ids {2,4} keep 2, remove 1 and 3,
	/// and load 4.
	/// </summary>
	public void SetStatNotificationSetting(IEnumerable<int> ids)
	{
			// Only the first active setting is edited; the property pattern binds entity only when
			// it is non-null.
			if (!(GetActives().FirstOrDefault() is { } entity))
			{
				return;
			}

			//dar o clear the atualizar a lista de email handles na tab NotificationSettingEmail

			var retainInDestinations  = entity.StatEmail           .Where(x => ids.Contains(x.Id)).ToList();
			// ToList fixes the removal set before Remove runs, so the collection is not changed
			// while it is being enumerated.
			var deleted = entity.StatEmail          .Except(retainInDestinations).ToList();
			deleted.ForEach(x => entity.StatEmail         .Remove(x));

			var existentIds = retainInDestinations.Select(x => x.Id).ToList();
			// Except has set semantics, so a repeated id in ids such as {4,4} yields a single new
			// id 4.
			var newIds      = ids.Except(existentIds).ToList();

			// Only ids not already attached are fetched, which avoids adding a destination twice.
			var newList = _context.GetRepository<Destination>().GetById(newIds).ToList();
			newList.ForEach(entity.StatEmail.Add);

			// Update marks the setting as modified and Commit persists the removals and additions
			// together.
			_context.Update(entity);
			_context.Commit();
	}
	/// <summary>
	/// Same sync as SetStatNotificationSetting, applied to TimeTestEmail.
	/// </summary>
	public void SetTimeTestDestinationSetting(IEnumerable<int> ids)
	{
		if (!(GetActives().FirstOrDefault() is { } entity))
		{
			return;
		}

			//dar o clear the atualizar a lista de email handles na tab NotificationSettingEmail

			var retainInDestinations  = entity.TimeTestEmail           .Where(x => ids.Contains(x.Id)).ToList();
			var deleted = entity.TimeTestEmail          .Except(retainInDestinations).ToList();
			deleted.ForEach(x => entity.TimeTestEmail         .Remove(x));

			var existentIds = retainInDestinations.Select(x => x.Id).ToList();
			var newIds      = ids.Except(existentIds).ToList();

			var newList = _context.GetRepository<Destination>().GetById(newIds).ToList();
			newList.ForEach(entity.TimeTestEmail.Add);

			_context.Update(entity);
			_context.Commit();

	}
	/// <summary>
	/// Same sync, applied to StandingOrderEmail.
	/// </summary>
	public void SetStandingOrderDestinationSetting(IEnumerable<int> ids)
	{
		if (!(GetActives().FirstOrDefault() is { } entity))
		{
			return;
		}

			//dar o clear the atualizar a lista de email handles na tab NotificationSettingEmail

			var retainInDestinations  = entity.StandingOrderEmail           .Where(x => ids.Contains(x.Id)).ToList();
			var deleted = entity.StandingOrderEmail          .Except(retainInDestinations).ToList();
			deleted.ForEach(x => entity.StandingOrderEmail         .Remove(x));

			var existentIds = retainInDestinations.Select(x => x.Id).ToList();
			var newIds      = ids.Except(existentIds).ToList();

			var newList = _context.GetRepository<Destination>().GetById(newIds).ToList();
			newList.ForEach(entity.StandingOrderEmail.Add);

			_context.Update(entity);
			_context.Commit();

	}
	/// <summary>
	/// Same sync, applied to CollectedRequisitionEmail.
	/// </summary>
	public void SetCollectedRequisitionDestinationSetting(IEnumerable<int> ids)
	{
		if (!(GetActives().FirstOrDefault() is { } entity))
		{
			return;
		}


			//dar o clear the atualizar a lista de email handles na tab NotificationSettingEmail

			var retainInDestinations  = entity.CollectedRequisitionEmail           .Where(x => ids.Contains(x.Id)).ToList();
			var deleted = entity.CollectedRequisitionEmail          .Except(retainInDestinations).ToList();
			deleted.ForEach(x => entity.CollectedRequisitionEmail         .Remove(x));

			var existentIds = retainInDestinations.Select(x => x.Id).ToList();
			var newIds      = ids.Except(existentIds).ToList();

			var newList = _context.GetRepository<Destination>().GetById(newIds).ToList();
			newList.ForEach(entity.CollectedRequisitionEmail.Add);

			_context.Update(entity);
			_context.Commit();
	}

	/// <summary>
	/// Same sync, applied to ContactPortalEmail.
	/// </summary>
	public void SetContactPortalDestinationSetting(IEnumerable<int> ids)
	{
		if (!(GetActives().FirstOrDefault() is { } entity))
		{
			return;
		}


			//dar o clear the atualizar a lista de email handles na tab NotificationSettingEmail

			var retainInDestinations  = entity.ContactPortalEmail           .Where(x => ids.Contains(x.Id)).ToList();
			var deleted = entity.ContactPortalEmail          .Except(retainInDestinations).ToList();
			deleted.ForEach(x => entity.ContactPortalEmail         .Remove(x));

			var existentIds = retainInDestinations.Select(x => x.Id).ToList();
			var newIds      = ids.Except(existentIds).ToList();

			var newList = _context.GetRepository<Destination>().GetById(newIds).ToList();
			newList.ForEach(entity.ContactPortalEmail.Add);

			_context.Update(entity);
			_context.Commit();
	}
	/// <summary>
	/// Overwrites the header of the first active setting with the given value as is, then commits.
	/// </summary>
	public void SaveHeader(string header)
	{
		if (!(GetActives().FirstOrDefault() is { } entity))
		{
			return;
		}
		entity.Header = header;
		_context.Update(entity);
		_context.Commit();

	}

	#endregion
}
}
