using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Environment;

// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable once CheckNamespace
namespace App.Billing
{/// <summary>
    ///     "Worksheet Access Relations"
    /// </summary>
    internal class WorksheetRelation : IDtoRepository<WorksheetDTO>
    {
        /// <summary>
        ///     "Worksheet Identifier"
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     "Worksheet List Identifier"
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     "Get Primary All Elements"
        /// </summary>
        /// <returns>Return Primary All Elements</returns>
        public IList<WorksheetDTO> GetPrimaryAllElements()
        {
            // The service lives only inside this block, so the result must be materialised before
            // it is disposed.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<WorksheetService>())
            {
                // There is no filter property, so this always returns every active worksheet.
                return sv.GetActives().ToList();
            }
        }

        /// <summary>
        ///     "Get Foreign Ids"
        /// </summary>
        /// <returns>Return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // Returns ListIds as assigned, including null, with no empty-list substitution.
            return ListIds;
        }
    }
}
