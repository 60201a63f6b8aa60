/*
 * Adds a comment getter and setter by id to the PickUpDay IDAO, plus a scheduler update whose
 * nullable id accepts null.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Services.PickUpDays
{
    public interface IDAOPickUpDay : IDAO<PickUpDay>
	{
		string GetCommentsById(int id);

		void UpdateComments(int id, string comments);
		void UpdateScheduler(int id, int? schedulerId);
	}
}
