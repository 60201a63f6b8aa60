/*
 * Declares culture quantity data access on the generic IDAO for CultureQuantity. It offers DTO
 * queries (all or active), an entity query, and reads and updates of a record's comment by id.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Services.CultureQuantities
{
	public interface IDAOCultureQuantity : IDAO<CultureQuantity>, IDisposable
	{
		IQueryable<CultureQuantityDTO> GetAllCultureQuantities();

		IQueryable<CultureQuantityDTO> GetActiveCultureQuantities();

		IQueryable<CultureQuantity> GetAllEntities();

		string GetCommentById(int id);

		void UpdateComments(int id, string comment);
	}
}
