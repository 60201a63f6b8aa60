/*
 * Pairs the active cancellation reasons with the ids the caller assigned to ListIds. The reasons
 * come from a CancellationReasonService that is created for each call and disposed afterwards.
 * GetForeignIds returns ListIds unchanged.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	internal class CancellationReasonDbRelation : IDtoRepository<CancellationReasonDTO>
	{
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

		public IList<CancellationReasonDTO> GetPrimaryAllElements()
		{
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationReasonService>())
            {
                // The list is built before disposal, so callers never hold a query that depends on
                // the closed service.
                return service.GetActives().ToList();
            }
		}

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }
    }
}
