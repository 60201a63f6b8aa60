/*
 * Loads the active additional fees from the billing service and maps each one into an
 * AdditionalFeeVM, copying the record id into both Id and AdditionalFeeId. GetForeignIds hands
 * back ListIds unchanged, and nothing in this class fills it, so a caller sets it first.
 */
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class AdditionalFeeMapper : IDtoRepository<AdditionalFeeVM>
    {
        #region Public Properties
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }
        #endregion

        public IList<AdditionalFeeVM> GetPrimaryAllElements()
        {
            // ToList runs inside the using block, so every row is read before the service is
            // disposed.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            {
                var query = service.GetActives();

                return query.Select(
                        item => new AdditionalFeeVM
                        {
                            Id = item.Id,
                            AdditionalFeeId = item.Id,
                            Code = item.Code,
                            Name = item.Name,
                            Active = item.Active
                        }
                    ).ToList();
            }
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }
    }
}
