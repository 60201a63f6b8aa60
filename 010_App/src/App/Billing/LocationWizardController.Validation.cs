using System.Data.Entity;
using System.Linq;

namespace App.Billing
{
    partial class LocationEditForm : GridForm
    {
        #region Methods

        /// <summary>
        /// Returns true if any active location exists; a null id checks all, otherwise the edited
        /// record is excluded.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> ConfirmActiveLocationAsync(int? locationId)
        {
            // Runs as one database query; with no rows AnyAsync yields false.
            return await this.locationService.GetAllEntities().AnyAsync(x => x.Active && (!locationId.HasValue || x.Id != locationId.Value));
        }

		#endregion
   }
}
