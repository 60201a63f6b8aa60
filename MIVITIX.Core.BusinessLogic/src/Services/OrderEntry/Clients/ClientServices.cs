/*
 * Reads client data through an EF unit of work. It projects Client entities into DTOs with
 * AutoMapper's ProjectTo, so the mapping becomes part of the database query instead of running in
 * memory. Each call fetches the Client repository from the shared unit of work. The multi-id
 * lookups run one query per chunk of ids. UpdateResultEntryTests writes: it brings a client's
 * result-entry tests in line with a given id list and commits through the same unit of work.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients
{
	public class ClientServices : IClientServices, IDisposable, IBasicOperationService<ClientDTO>
	{
		/// <summary>
		/// Unit of work owned by this instance; Dispose releases it.
		/// </summary>
		private readonly IUnitOfWork _context;

		public ClientServices(string connectionString, SqlConfiguration configuration)
		{
			this._context = new EfUnitOfWork(connectionString);
		}
		public bool Add(ClientDTO instance)
		{
			throw new NotImplementedException();
		}

		public bool Edit(ClientDTO instance)
		{
			throw new NotImplementedException();
		}

		public bool Edit(IEnumerable<ClientDTO> instance)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// ProjectTo builds the DTO shape inside the query, so only the members ClientDTO maps are
		/// selected.
		/// </summary>
		public IQueryable<ClientDTO> GetAll()
		{
			return this._context.GetRepository<Client>().GetAll(true)
				.ProjectTo<ClientDTO>(DataAccessMapper.Instance.ConfigurationProvider);
		}

		public bool Validate(ClientDTO entity, out List<string> messages, out Expression<global::System.Func<ClientDTO, bool>> duplicateExpression)
		{
			throw new NotImplementedException();
		}

		public bool Validate<TProperty>(Expression<global::System.Func<ClientDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
			out Expression<global::System.Func<ClientDTO, bool>> duplicateExpression)
		{
			throw new NotImplementedException();
		}

		public IQueryable<ClientBaseInfoDTO> GetActiveClientsBaseInfo()
		{
			return this._context.GetRepository<Client>().GetActives()
				.ProjectTo<ClientBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider);
		}

		/// <summary>
		/// Ids are grouped by Split(1000), and each group becomes its own Contains query against
		/// GetActives(). SelectMany is deferred, so nothing runs until the caller enumerates, and
		/// that must happen before Dispose.
		/// </summary>
		public IEnumerable<ClientConfidentialTestDTO> GetConfidentialTest(IEnumerable<int> clientIds)
		{
			return clientIds.Split(1000).SelectMany(chunkIds =>
			{
				return
					this._context.GetRepository<Client>().GetActives()
						.Where(t => chunkIds.Contains(t.Id)).ProjectTo<ClientConfidentialTestDTO>(DataAccessMapper.Instance.ConfigurationProvider);
			});
		}

		/// <summary>
		/// Same chunked pattern, but it draws from GetAll(false) instead of GetActives(); it is
		/// likewise deferred until enumeration.
		/// </summary>
		public IEnumerable<ClientAdditionalInfoDTO> GetAdditionalInfo(IReadOnlyCollection<int> clientIds)
		{
			return clientIds.Split(1000).SelectMany(chunk =>
				this._context.GetRepository<Client>().GetAll(false)
					.Where(x => chunk.Contains(x.Id))
					.ProjectTo<ClientAdditionalInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider));
		}

		/// <summary>
		/// FirstOrDefault returns null when no client has this id.
		/// </summary>
		public ClientCommentDTO GetClientComments(int clientId)
		{
			return this._context.GetRepository<Client>().GetAll(true)
				.Where(x => x.Id == clientId)
				.ProjectTo<ClientCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
		}

		public void Dispose()
		{
			_context?.Dispose();
		}

		/// <summary>
		/// Flattens the matched client's tests to their ids; an id that matches no client gives an
		/// empty list.
		/// </summary>
		public IList<int> GetResultEntryTests(int id)
		{
			return this._context.GetRepository<Client>().GetAll(false).Where(t => t.Id ==id)
				.SelectMany(t => t.ResultEntryTests).Select(t=>t.Id).ToList();
		}
		/// <summary>
		/// The count is computed by the query, without loading the tests.
		/// </summary>
		public int GetResultEntryTestsCount(int id)
		{
			return this._context.GetRepository<Client>().GetAll(false).Where(t => t.Id == id)
				.SelectMany(t => t.ResultEntryTests).Count();
		}
		/// <summary>
		/// Brings the client's tests in line with the requested ids. For example, with current
		/// tests {1,2,3} and requested {2,3,5}, 2 and 3 are kept, 1 is removed and 5 is added. An
		/// empty request removes every test.
		/// </summary>
		public void UpdateResultEntryTests(int id, IEnumerable<int> dtoResultEntryTestsIds)
		{
			var clientDb = this._context.GetRepository<Client>().GetById(id);
			// Current tests whose id is in the requested list; these stay linked.
			var resultEntryTestRemoved = clientDb.ResultEntryTests.Where(x =>
				dtoResultEntryTestsIds.Contains(x.Id)).ToList();

			// The ToList snapshot lets the loop remove items from ResultEntryTests without
			// changing the sequence being enumerated.
			foreach (var doctorToRemove in clientDb.ResultEntryTests.Except(resultEntryTestRemoved).ToList())
			{
				clientDb.ResultEntryTests.Remove(doctorToRemove);
			}

			// Requested ids that are not already linked; Except also collapses duplicate ids.
			var dtoDoctorIdsToInsert = dtoResultEntryTestsIds.Except(resultEntryTestRemoved.Select(x => x.Id))
				.ToList();
			// Loads the Test entities for the new ids so they can be added to the client's
			// collection.
			var doctorsToInsert = this._context.GetRepository<Test>().GetById(dtoDoctorIdsToInsert).ToList();
			if (dtoDoctorIdsToInsert.Any())
			{
				foreach (var doctorToInsert in doctorsToInsert)
				{
					clientDb.ResultEntryTests.Add(doctorToInsert);
				}
			}
			// One commit persists both the removals and the additions.
			this._context.BulkCommit();
		}

	}
}
