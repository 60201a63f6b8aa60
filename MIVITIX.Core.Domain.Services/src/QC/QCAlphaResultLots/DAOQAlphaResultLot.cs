/*
 * Data access for alpha result lots: it projects entities into DTOs for a full view or a grid,
 * reads and changes one record's comment, and copies alpha results between QC lots. Queries stay
 * IQueryable so projections and filters run in the database; the copy method inserts through the
 * shared unit of work and commits once.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.QC.QCAlphaResultLots
{
	public class DAOQAlphaResultLot : DAO<AlphaResultLot>, IDAOQAlphaResultLot
	{
		public DAOQAlphaResultLot(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
		public DAOQAlphaResultLot(EfUnitOfWork context) : base(context)
		{
		}

		public IQueryable<AlphaResultLotDTO> GetActiveDto()
		{
			return Projection()(GetActives());
		}

		/// <summary>
		/// retorna los registros en Project partir de una colleccion de AlphaResultLot
		/// </summary>
		public static Func<IQueryable<AlphaResultLot>, IQueryable<AlphaResultLotDTO>> Projection()
		{
			// Static so it can be applied to any AlphaResultLot query; unlike GridProjection it
			// carries ReferenceRange and Comment but not Flag.
			return (q => q.Select(l => new AlphaResultLotDTO
			{
				Id = l.Id,
				Active = l.Active,
				Result = l.Result,
				ReferenceRange = l.ReferenceRange,
				Comment = l.Comment,
				EffectiveDate = l.EffectiveDate,
				IsExpected = l.IsExpected
			}));
		}
		/// <summary>
		/// Retorna el comentario del AlphaResultLot
		/// </summary>
		public string GetCommentById(int id)
		{
			// Searches all rows, not only actives; SingleOrDefault yields null when no row has
			// this id.
			return GetAll().Where(t => t.Id == id).Select(t => t.Comment).SingleOrDefault();
		}
		/// <summary>
		/// Actualiza el comentario de un alpha especifico
		/// </summary>
		public void UpdateComments(int id, string comment)
		{
			// Loads the whole entity, changes only Comment, then saves it through the base Update.
			AlphaResultLot alphaResult = GetById(id);
			alphaResult.Comment = comment;
			Update(alphaResult);
		}

		/// <summary>
		/// Return a AlphaResultLotDTO only the grid required property
		/// </summary>
		public Func<IQueryable<AlphaResultLot>, IQueryable<AlphaResultLotDTO>> GridProjection()
		{
			return (q => q.Select(l => new AlphaResultLotDTO
			{
				Id = l.Id,
				Active = l.Active,
				Result = l.Result,
				EffectiveDate = l.EffectiveDate,
				IsExpected = l.IsExpected,
				Flag = l.Flag,
				IsExpectedFormatted = (l.IsExpected ? "Yes" : "No")
			}));
		}
		public void CopyAlphaResultLot(int sourceId, int targetId)
		{
			// Results already on the target lot; it is not run here but composed into the source
			// query, so a source row with a matching Result is skipped and repeated copies add no
			// duplicates.
			var excludeTestIds = _context.GetRepository<QCLot>().GetAll().Where(t => t.Id == targetId).SelectMany(t => t.AlphaResults).Select(t => t.Result).Distinct();

			foreach (var alphaResultLot in _context.GetRepository<QCLot>().GetAll().Where(t => t.Id == sourceId).SelectMany(t => t.AlphaResults).Where(t => !excludeTestIds.Contains(t.Result)).ToList())
			{
				var entity = new AlphaResultLot
				{
					Result = alphaResultLot.Result,
					Flag = alphaResultLot.Flag,
					EffectiveDate = DateTime.Today,
					Comment = alphaResultLot.Comment,
					IsExpected = alphaResultLot.IsExpected,
					QCLotId = targetId
				};
				_context.Insert(entity);
			}
			// One commit after all inserts, reached even when nothing was copied.
			_context.Commit();
		}
	}
}
