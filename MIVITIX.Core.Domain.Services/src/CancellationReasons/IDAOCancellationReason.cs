/*
 * Declares cancellation reason data access on the generic IDAO for CancellationReason. It offers
 * composable queries over entities and DTOs (all or active only), a DTO lookup by id, and an
 * update of comments by id.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace MIVITIX.Core.Domain.Services.CancellationReasons
{
	public interface IDAOCancellationReason : IDAO<CancellationReason>, IDisposable
	{
		IQueryable<CancellationReason> GetAllCancellationReasonEntities();

		IQueryable<CancellationReasonDTO> GetCancellationReason();

		IQueryable<CancellationReasonDTO> GetActiveCancellationReason();

		void UpdateComments(int id, string comments);

		CancellationReasonDTO GetByIdDto(int id);
	}
}
